/*
 * Reply for the dispatch sheet email step: Getemailondispatchsheetresponsemodel wraps a code and
 * message around one Emaildetails record. That record holds a company's address, contact, profile
 * and audit fields plus separate emailto and emailcc strings.
 */
namespace BELVEVAN.APIServices.APIModels.ResponseModels
{
    public class Getemailondispatchsheetresponsemodel
    {
        public int code { get; set; }
        public string message { get; set; }
        public Emaildetails data { get; set; }
    }
    public class Emaildetails
    {
        public int companyID { get; set; }
        public int locationID { get; set; }
        public string name { get; set; }
        public string address1 { get; set; }
        /// <summary>
        /// Fields typed object, such as address2, fax and website, hold whatever the deserializer
        /// produces for them, so callers must check or convert before use.
        /// </summary>
        public object address2 { get; set; }
        public object address3 { get; set; }
        public string postalCode { get; set; }
        public string city { get; set; }
        public int stateID { get; set; }
        public int countryID { get; set; }
        public string phone { get; set; }
        public object telePhoneNumber { get; set; }
        public string type { get; set; }
        public string email { get; set; }
        public object fax { get; set; }
        public object website { get; set; }
        public object serviceOffice { get; set; }
        public object profileNote { get; set; }
        /// <summary>
        /// startDate, createdDate and modifiedDate are non-nullable, so a value absent from the
        /// reply stays DateTime.MinValue.
        /// </summary>
        public DateTime startDate { get; set; }
        public int totalEmployees { get; set; }
        public object headOffice { get; set; }
        public object heardAboutUs { get; set; }
        public object companyDescription { get; set; }
        public bool isEmail { get; set; }
        public bool isApproved { get; set; }
        public object customerNumber { get; set; }
        public bool isActive { get; set; }
        public DateTime createdDate { get; set; }
        public string createdID { get; set; }
        public DateTime modifiedDate { get; set; }
        public string modifiedID { get; set; }
        public object createdBy { get; set; }
        public object modifiedBy { get; set; }
        public object location { get; set; }
        public object state { get; set; }
        public object country { get; set; }
        /// <summary>
        /// Plain strings rather than lists; this model neither splits nor checks them.
        /// </summary>
        public string emailto { get; set; }
        public string emailcc { get; set; }
    }
}
