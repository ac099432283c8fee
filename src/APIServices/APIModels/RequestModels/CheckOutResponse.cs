/*
 * Check-out reply envelope whose payload is a single integer.
 */
namespace BELVEVAN.APIServices.APIModels.RequestModels
{
    public class CheckOutResponse
    {
        public int Code { get; set; }
        public string Message { get; set; }
        public int Data { get; set; }
    }
}
