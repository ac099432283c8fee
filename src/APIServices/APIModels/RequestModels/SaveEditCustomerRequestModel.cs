/*
 * Carries a customer company's full profile for saving: identity, active and approved flags, an
 * EditAddress whose state and country IDs are repeated at top level, contact numbers, web and
 * office details, a start date, employee count, mail recipients and a site ID. Location and type
 * each come as a chosen value and an option list.
 */
using System;
using System.Collections.Generic;

namespace BELVEVAN.APIServices.APIModels.RequestModels
{
    public class SaveEditCustomerRequestModel
    {
        public int companyID { get; set; }
        public string  name { get; set; }
        public bool  isActive { get; set; }
        public string  modifiedId { get; set; }
        public EditAddress address { get; set; }
        public int  stateID { get; set; }
        public int  countryID { get; set; }
        public string  email { get; set; }
        public string  phoneNumber { get; set; }
        public string  fax { get; set; }
        public string  website { get; set; }
        public string  serviceOffice { get; set; }
        public string  profileNote { get; set; }
        /// <summary>
        /// DateTime is a value type, so an unset startDate stays DateTime.MinValue rather than
        /// null.
        /// </summary>
        public DateTime startDate { get; set; }
        public int  totalEmployees { get; set; }
        public string  headOffice { get; set; }
        public string  heardAboutUs { get; set; }
        public string  companyDescription { get; set; }
        public bool  isEmail { get; set; }
        public int  locationID { get; set; }
        public List<EditLocation> locations { get; set; }
        public string  telePhoneNumber { get; set; }
        public string  type { get; set; }
        public List<EditTypeList> typeList { get; set; }
        public bool  isApproved { get; set; }
        public string  customerNumber { get; set; }
        public string  emailTo { get; set; }
        public string  emailCC { get; set; }
        public string  siteID { get; set; }
    }
}
