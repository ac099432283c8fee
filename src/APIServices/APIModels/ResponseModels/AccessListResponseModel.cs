/*
 * Newtonsoft.Json mapping for a response whose data key holds a list of Userpermissiondetails,
 * alongside a numeric code and a message.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace BELVEVAN.APIServices.APIModels.ResponseModels
{
    public class AccessListResponseModel
    {

        [JsonProperty("code")]
        public int Code { get; set; }

        [JsonProperty("message")]
        public string Message { get; set; }

        [JsonProperty("data")]
        public List<Userpermissiondetails> Data { get; set; }
    }
}
