/*
 * Reply envelope for order saves: a code, a message and an untyped payload.
 */
namespace BELVEVAN.APIServices.APIModels.RequestModels
{
    public class AddUpdateOrderResponse
    {
        public int Code { get; set; }
        public string Message { get; set; }
        public object Data { get; set; }
    }
}
