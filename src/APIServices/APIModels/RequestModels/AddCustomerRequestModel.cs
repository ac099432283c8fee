/*
 * Request shape for adding a customer company. It holds contact and profile fields, a nested
 * AddressDetails, locations and a type list. The alias makes TypeList resolve to the
 * ResponseModels version. GroupDetails is a two-field companion shape.
 */
using System;
using System.Collections.Generic;
using TypeList = BELVEVAN.APIServices.APIModels.ResponseModels.TypeList;

namespace BELVEVAN.APIServices.APIModels.RequestModels
{
    public class AddCustomerRequestModel
    {
        public int companyID { get; set; }
        public string name { get; set; }
        public bool isActive { get; set; }
        public string modifiedId { get; set; }
        /// <summary>
        /// stateID and countryID also appear on AddressDetails. The two pairs are independent
        /// properties, so a caller must fill both if the receiver reads both.
        /// </summary>
        public AddressDetails address { get; set; }
        public int stateID { get; set; }
        public int countryID { get; set; }
        public string email { get; set; }
        public string phoneNumber { get; set; }
        public string fax { get; set; }
        public string website { get; set; }
        public string serviceOffice { get; set; }
        public string profileNote { get; set; }
        /// <summary>
        /// DateTime is a value type, so an unset startDate goes out as DateTime.MinValue rather
        /// than null.
        /// </summary>
        public DateTime startDate { get; set; }
        public int totalEmployees { get; set; }
        public string headOffice { get; set; }
        public string heardAboutUs { get; set; }
        public string companyDescription { get; set; }
        public bool isEmail { get; set; }
        public int locationID { get; set; }
        public List<Location> locations { get; set; }
        public string telePhoneNumber { get; set; }
        public string type { get; set; }
        public List<TypeList> typeList { get; set; }
        public bool isApproved { get; set; }
        public string customerNumber { get; set; }
        public string emailTo { get; set; }
        public string emailCC { get; set; }
        public string siteID { get; set; }
    }
    public class AddressDetails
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
        /// <summary>
        /// These option lists sit beside the chosen stateID and countryID and the stateName and
        /// countryName text. Nothing here checks that the chosen ids appear in the lists.
        /// </summary>
        public List<Statedetails> states { get; set; }
        public List<Countrydetails> countries { get; set; }
    }
    public class GroupDetails
    {
        public bool disabled { get; set; }
        public string name { get; set; }
    }

}
