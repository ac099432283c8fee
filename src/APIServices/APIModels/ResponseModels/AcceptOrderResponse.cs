/*
 * Newtonsoft.Json mappings for a response made of a code, a message and untyped data, and for a
 * request that carries one order id under the key orderId.
 */
using Newtonsoft.Json;

namespace BELVEVAN.APIServices.APIModels.ResponseModels
{

    public class AcceptOrderResponse
    {


        [JsonProperty("code")]
        public int Code { get; set; }

        [JsonProperty("message")]
        public string Message { get; set; }

        [JsonProperty("data")]
        public object Data { get; set; }
    }

    public class AcceptOrDeclineRequest
    {       
        [JsonProperty("orderId")]
        public int OrderId { get; set; }

    }
}
