/*
 * Reply envelope for forcing an order to complete; its data is a bare int rather than an object.
 */
namespace BELVEVAN.APIServices.APIModels.ResponseModels
{
    public class ForcefullyCompleteOrderModel
    {
        public int code { get; set; }
        public string message { get; set; }
        public int data { get; set; }
    }
}
