/*
 * Declares the asynchronous calls behind applicant sign-up and self-service: building a user name
 * from first and last name, looking up states by country, registering, verifying email and phone
 * codes, saving preferences and experience, loading a dashboard for a date range, and listing,
 * viewing and uploading documents. Each method returns a Task of its own response model, and files
 * travel as byte arrays. An applicant is a string ApplicantId in some calls, an int ApplicantID in
 * GetDocumentForSign and a string ApplicantCode in GetAdditonalDocumnetList.
 */
using BELVEVAN.APIServices.APIModels.RequestModels;
using BELVEVAN.APIServices.APIModels.ResponseModels;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace BELVEVAN.APIServices.Interface
{
    public interface IApplicantServices
    {

        Task<UserNameResponseModel> GetCreateUserName(string FirstName, string LastName);
        Task<StateForApplicanrResponseModel> GetStateNameByCountryId(int countryId);
        Task<ApplicantRegistrationResponseModel> ApplicantRegistration(ApplicantRegistrationRequestModel Registrationrequest);
        Task<GetPrefrencesResponseModel> GetPreferences();
        Task<SavePreferncesResponseModel> SavePrefernces(string TimeId, string ShiftId, string ApplicantId, List<string> shifttimings);
        Task<VerifyEmailOtpResponseModel> ApplicantVerifyEmailCode(string EmailId, string VerificationEmailCode);
        Task<SaveExperienceResponseModel> ApplicantFullyRegistered(byte[] UploadResume, int ExperienceId, string VechileId, string TransportationId, string LicensedId, string WeightId, int UnloadingExperienceId, string ApplicantId);
        Task<ApplicantDashboardResponseModel> GetApplicantDashbaord(string StartDate, string EndDate);
        Task<DocumentListForSignResponseModel> GetDocumentForSign(int ApplicantID);
        Task<ViewDocumentForSignResponseModel> ViewDocumentForSign(int SelectedIdOfDocumentforSign);
        Task<ViewSignedDocumentResponseModel> ViewDocument(int DocumentId);
        Task<RecieveAddAdditionalDocumentResponseModel> GetAdditonalDocumnetList(string ApplicantCode);
        Task<GetDocumentResponseModel> GetDocuments();
        Task<SaveAdditionaldocumentresponsemodel> SaveAdditionalDocument(byte[] UploadFile, int EmployeeId, string Name, string Note, int DocId);

        Task<VerifyApplicantPhoneNumberResponseModel> ApplicantVerifyPhoneNumber(string PhoneNumber, string ApplicantId);
        Task<VerifyApplicantEmailResponseModel> ApplicantVerifyEmail(string EmailId);
        /// <summary>
        /// Takes both phone and email with their codes in one call, unlike the single-channel
        /// ApplicantVerifyPhoneCode and ApplicantVerifyEmailCode.
        /// </summary>
        Task<VerifyEmailandPhoneNumberResponseModel> ApplicantVerifyBothCode(string PhoneNumber, string VerificationPhoneNumberCode, string EmailId, string VerificationEmailCode);
        Task<VerifyPhoneNumberOtpResponseModel> ApplicantVerifyPhoneCode(string PhoneNumber, string VerificationPhoneNumberCode);


    }
}
