/*
 * Maps a JSON response envelope whose code, message and data keys fill these properties, with the
 * payload nested in CheckinDetailsData.
 */
using BELVEVAN.APIServices.APIModels.ResponseModels;
using Newtonsoft.Json;
using System.Runtime.CompilerServices;

namespace BELVEVAN.Model.EmployeeModel
{
    public class CheckInDetailsModel
    {
        [JsonProperty("code")]
        public int Code { get; set; }

        [JsonProperty("message")]
        public string Message { get; set; }

        [JsonProperty("data")]
        public CheckinDetailsData Data { get; set; }
    }
}
