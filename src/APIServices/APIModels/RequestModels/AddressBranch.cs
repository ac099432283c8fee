/*
 * Carries one postal address for a branch edit: three address lines, city and postal code, with
 * state and country given both as numeric IDs and as names, plus lists of selectable states and
 * countries.
 */
using System.Collections.Generic;

namespace BELVEVAN.APIServices.APIModels.RequestModels
{ 
    public class AddressBranch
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
        public List<StateBranch> states { get; set; }
        public List<CountryBranch> countries { get; set; }
    }
}
