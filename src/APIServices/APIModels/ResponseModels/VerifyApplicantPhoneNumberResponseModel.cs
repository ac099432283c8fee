/*
 * Applicant phone verification reply with an untyped payload.
 */
namespace BELVEVAN.APIServices.APIModels.ResponseModels
{
    public class VerifyApplicantPhoneNumberResponseModel
    {
        public int code { get; set; }
        public string message { get; set; }
        public object data { get; set; }
    }
}
