/*
 * Carries a new password together with a code and an OTP.
 */
namespace BELVEVAN.APIServices.APIModels.RequestModels
{
    public class ResetPassworRequest
    {
        public string Password {  get; set; }
        public string Code { get; set; }
        public string Otp { get; set; }
    }
}
