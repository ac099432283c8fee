/*
 * Applicant email verification reply with an untyped payload.
 */
namespace BELVEVAN.APIServices.APIModels.ResponseModels
{
    public class VerifyApplicantEmailResponseModel
    {
        public int code { get; set; }
        public string message { get; set; }
        public object data { get; set; }
    }
}
