/*
 * Applicant registration payload that also carries later hiring-stage fields: interview details,
 * hiring status, identity data and payroll data. Selections appear both as single values and as
 * option lists, such as workPermission with workList and communicationMethod with
 * communicationList.
 */
using BELVEVAN.APIServices.APIModels.ResponseModels;
using System;
using System.Collections.Generic;

namespace BELVEVAN.APIServices.APIModels.RequestModels
{
    public class ApplicantRegistrationRequestModel
    {
        public string salutation { get; set; }
        public string workPermission { get; set; }
        public string communicationMethod { get; set; }
        public string firstName { get; set; }
        public string lastName { get; set; }
        public string email { get; set; }
        public string contact1 { get; set; }
        public int stateID { get; set; }
        public int countryID { get; set; }
        public List<Location> locations { get; set; }
        public List<WorkList> workList { get; set; }
        public List<CommunicationList> communicationList { get; set; }
        public string address1 {  get; set; }

        public string city { get; set; }

        public string postalCode { get; set; }

        public string appID { get; set; }

        /// <summary>
        /// An int, unlike the list-typed selections above, so it holds one chosen value.
        /// </summary>
        public int socialList { get; set; }

        public string specify { get; set; }

        public string applicationCode { get; set; }

        public int applicationID { get; set; }

        public string userName { get; set; }

        public string reason { get; set; }

        /// <summary>
        /// Interview date and time are free strings, whereas dob, activeDate and sinExpiryDate
        /// below are DateTime.
        /// </summary>
        public string date { get; set; }

        public string time { get; set; }

        public string interviewername { get; set; }

        public string grade { get; set; }

        public string interviewStatus { get; set; }

        public string remark { get; set; }

        public string interviewRemark { get; set; }

        public string hiringStatus { get; set; }

        public string ssn { get; set; }

        /// <summary>
        /// These three are value types, so when not set they go out as DateTime.MinValue, never
        /// null.
        /// </summary>
        public DateTime dob { get; set; }

        public DateTime activeDate { get; set; }

        public DateTime sinExpiryDate { get; set; }

        public string onSiteManager { get; set; }

        /// <summary>
        /// Payment details are plain strings, and no format is checked here.
        /// </summary>
        public string paytype { get; set; }

        public string institution { get; set; }

        public string account { get; set; }

    }
}
