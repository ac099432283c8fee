/*
 * Holds one address for a customer edit request, with state and country as both IDs and names,
 * alongside EditState and EditCountry option lists for choosing them.
 */
using System.Collections.Generic;

namespace BELVEVAN.APIServices.APIModels.RequestModels
{
    public class EditAddress
    {
        public string address1 { get; set; }
        public string address2 { get; set; }
        public string address3 { get; set; }
        public string city { get; set; }
        public int stateID { get; set; }
        public int countryID { get; set; }
        public string postalCode { get; set; }
        public string stateName { get; set; }
        public string countryName { get; set; }
        public List<EditState> states { get; set; }
        public List<EditCountry> countries { get; set; }
    }
}
