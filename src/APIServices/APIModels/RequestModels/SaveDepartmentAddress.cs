/*
 * Holds a department's address, with state and country as both IDs and names, plus
 * SaveDepartmentState and SaveDepartmentCountry option lists; it matches AddressBranch and
 * EditAddress in shape but uses its own option types.
 */
using System.Collections.Generic;

namespace BELVEVAN.APIServices.APIModels.RequestModels
{
    public class SaveDepartmentAddress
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
        public List<SaveDepartmentState> states { get; set; }
        public List<SaveDepartmentCountry> countries { get; set; }
    }
}
