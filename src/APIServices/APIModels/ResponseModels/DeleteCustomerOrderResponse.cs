/*
 * Replies for deleting and approving customer orders, plus ApprovedContReq, which pairs an order
 * id with a container item id, both as strings.
 */
using Newtonsoft.Json;

namespace BELVEVAN.APIServices.APIModels.ResponseModels
{
    public class DeleteCustomerOrderResponse
    {
        [JsonProperty("code")]
        public int Code { get; set; }

        [JsonProperty("message")]
        public string Message { get; set; }

        [JsonProperty("data")]
        public object Data { get; set; }
    }    
    public class ApprovedCustomerOrderResponse
    {
        [JsonProperty("code")]
        public int Code { get; set; }

        [JsonProperty("message")]
        public string Message { get; set; }

        /// <summary>
        /// Data is an int here, so a non-numeric data value fails to deserialize.
        /// </summary>
        [JsonProperty("data")]
        public int Data { get; set; }
    }

    public class ApprovedContReq
    {
        [JsonProperty("orderId")]
        public string OrderId { get; set; }

        [JsonProperty("orderContainerItemId")]
        public string OrderContainerItemId { get; set; }
    }
}
