/*
 * Reply to validating an email during a password change. Its data holds a success flag and a list
 * of errors, each with a code and a description.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace BELVEVAN.APIServices.APIModels.ResponseModels
{
    // Main response model
    public class ValidateEmailThroughChangePasswordResponseModel
    {
        [JsonProperty("code")]
        public int Code { get; set; }

        [JsonProperty("message")]
        public string Message { get; set; }

        [JsonProperty("data")]
        public ValidateEmailData Data { get; set; }
    }

    public class ValidateEmailData
    {
        [JsonProperty("succeeded")]
        public bool Succeeded { get; set; }

        /// <summary>
        /// Null when the reply omits errors, so check it before iterating.
        /// </summary>
        [JsonProperty("errors")]
        public List<Error> Errors { get; set; }
    }

    public class Error
    {
        public string code { get; set; }

        public string description { get; set; }
    }
}
