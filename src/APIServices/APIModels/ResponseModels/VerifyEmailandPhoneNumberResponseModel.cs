/*
 * Combined email and phone verification reply with an untyped payload.
 */
namespace BELVEVAN.APIServices.APIModels.ResponseModels
{
    public class VerifyEmailandPhoneNumberResponseModel
    {
        public int code { get; set; }
        public string message { get; set; }
        public object data { get; set; }
    }
}
