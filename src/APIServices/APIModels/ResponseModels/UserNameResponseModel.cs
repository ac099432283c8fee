/*
 * User name reply; the attributes pin the keys to lowercase and the payload is a string.
 */
using Newtonsoft.Json;

namespace BELVEVAN.APIServices.APIModels.ResponseModels
{
    public class UserNameResponseModel
    {
        [JsonProperty("code")]
        public int Code { get; set; }

        [JsonProperty("message")]
        public string Message { get; set; }
        
        [JsonProperty("data")]
        public string Data { get; set; }
    }
}
