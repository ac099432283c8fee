/*
 * Delete reply whose Data is typed object, so any JSON value under data deserializes.
 */
using Newtonsoft.Json;

namespace BELVEVAN.APIServices.APIModels.ResponseModels
{
    public class DeleteLoadOutOrderResponse
    {
        [JsonProperty("code")]
        public int Code { get; set; }

        [JsonProperty("message")]
        public string Message { get; set; }

        [JsonProperty("data")]
        public object Data { get; set; }
    }
}
