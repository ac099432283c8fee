/*
 * Customer-creation reply envelope with an integer payload.
 */
namespace BELVEVAN.APIServices.APIModels.RequestModels
{
    public class CreateCustomerResponse
    {
        public int Code { get; set; }
        public string Message { get; set; }
        public int Data { get; set; }
    }
}
