/*
 * Models the applicant dashboard response: a code, a message and a nullable list of applicant
 * rows. Each row holds contact details, job type and time, status, experience, comments, location,
 * city and creation date. Most values stay strings, so dates and statuses are kept exactly as
 * sent.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace BELVEVAN.APIServices.APIModels.ResponseModels
{
    public class ApplicantDashboardResponseModel
    {
        [JsonProperty("code")]
        public int Code { get; set; }
        [JsonProperty("message")]
        public string Message { get; set; }
        /// <summary>
        /// Nullable, so a missing or null data key leaves Data null, and callers must check before
        /// iterating.
        /// </summary>
        [JsonProperty("data")]
        public List<ApplicantDashboard>? Data { get; set; }


    }
    public class ApplicantDashboard
    {
        [JsonProperty("applicantID")]
        public int ApplicantID { get; set; }
        [JsonProperty("applicantName")]
        public string ApplicantName { get; set; }
        [JsonProperty("phoneNumber")]
        public string PhoneNumber { get; set; }
        [JsonProperty("email")]
        public string Email { get; set; }
        [JsonProperty("jobType")]
        public string JobType { get; set; }
        [JsonProperty("applicantStatus")]  
        public string ApplicantStatus { get; set; }
        [JsonProperty("jobTime")]
        public string JobTime { get; set; }
        /// <summary>
        /// Typed object, so Newtonsoft stores a JObject or JArray for structured values, a plain
        /// value for primitives, or null.
        /// </summary>
        [JsonProperty("resume")]
        public object Resume { get; set; }
        [JsonProperty("applicantCode")]
        public string ApplicantCode {  get; set; }
        [JsonProperty("warehouseExperience")]
        public int WarehouseExperience { get; set; }
        [JsonProperty("comments")]
        public string Comments { get; set; }
        [JsonProperty("locationName")]
        public string LocationName { get; set; }
        /// <summary>
        /// The creation date is a string, so sorting or comparing by date needs parsing first.
        /// </summary>
        [JsonProperty("createdDate")]
        public string CreatedDate { get; set; }
        [JsonProperty("city")]
        public string City { get; set; }
    }
}
