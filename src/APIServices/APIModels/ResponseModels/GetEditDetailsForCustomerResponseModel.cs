/*
 * Describes the response used to edit a customer company: the Customerdetails record with its
 * address, its locations and its type options. Unlike the other edit models, Customeraddress
 * carries typed state and country lists rather than lists of object. Several fields are typed
 * object, so their values stay untyped.
 */
using System;
using System.Collections.Generic;

namespace BELVEVAN.APIServices.APIModels.ResponseModels
{
    public class EditDetailsForCustomerResponseModel
    {
        public int code { get; set; }
        public string message { get; set; }
        public Customerdetails data { get; set; }
    }

    public class Customeraddress
    {
        public string address1 { get; set; }
        public string address2 { get; set; }
        public string address3 { get; set; }
        public string city { get; set; }
        public int stateID { get; set; }
        public int countryID { get; set; }
        public string postalCode { get; set; }
        public object stateName { get; set; }
        public object countryName { get; set; }
        /// <summary>
        /// The state and country lists use typed item classes here.
        /// </summary>
        public List<Customerstate> states { get; set; }
        public List<Customercountry> countries { get; set; }
    }

    public class Customerdetails
    {
        public int companyID { get; set; }
        public string name { get; set; }
        public bool isActive { get; set; }
        public object modifiedId { get; set; }
        public Customeraddress address { get; set; }
        /// <summary>
        /// These ids repeat those in address, and nothing in the model keeps them equal.
        /// </summary>
        public int stateID { get; set; }
        public int countryID { get; set; }
        public string email { get; set; }
        public string phoneNumber { get; set; }
        public object fax { get; set; }
        public string website { get; set; }
        public object serviceOffice { get; set; }
        public string profileNote { get; set; }
        /// <summary>
        /// startDate is a non-nullable DateTime, so it stays DateTime.MinValue when the key is
        /// absent.
        /// </summary>
        public DateTime startDate { get; set; }
        public int totalEmployees { get; set; }
        public string headOffice { get; set; }
        public string heardAboutUs { get; set; }
        public string companyDescription { get; set; }
        public bool isEmail { get; set; }
        /// <summary>
        /// locationID holds a single selected location, while locations holds the options it is
        /// chosen from.
        /// </summary>
        public int locationID { get; set; }
        public List<Customerlocation> locations { get; set; }
        public object telePhoneNumber { get; set; }
        /// <summary>
        /// type holds the chosen value, and typeList holds the options.
        /// </summary>
        public string type { get; set; }
        public List<CustomertypeList> typeList { get; set; }
        public bool isApproved { get; set; }
        public string customerNumber { get; set; }
        /// <summary>
        /// emailTo and emailCC are single strings and are not split into separate addresses here.
        /// </summary>
        public string emailTo { get; set; }
        public string emailCC { get; set; }
        public string siteID { get; set; }
    }
}
