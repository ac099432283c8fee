/*
 * ForgotPasswordRequest carries the Email to send, and ForgotPasswordResponse returns a status
 * Code, Message and a plain string Data.
 */
namespace BELVEVAN.APIServices.APIModels.ResponseModels
{
    public class ForgotPasswordResponse
    {
        public int Code { get; set; }
        public string Message { get; set; }
        public string Data { get; set; }
    }
    public class ForgotPasswordRequest
    {
        public string Email { get; set; }
    }
}
