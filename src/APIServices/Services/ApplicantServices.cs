/*
 * Wraps the applicant-facing HTTP endpoints: username creation, registration, shift preferences,
 * state lookup, phone and e-mail one-time-code sending and checking, document lists and views, the
 * dashboard, and two multipart file uploads. Sixteen methods hand a relative "/api/..." path to
 * the shared ServiceHelpers instance, parse the returned Data string with Newtonsoft.Json into
 * their response model, and return null when the call fails, Data is null, or an exception is
 * thrown and reported to App Center Crashes. The two upload methods instead build their own
 * HttpClient against BaseUrl with a bearer token, and always return a non-null model that is
 * filled only on a success status. The constructor needs the MAUI application to be running,
 * because it reads configuration from IPlatformApplication.Current.
 */
using BELVEVAN.APIServices.APIModels.RequestModels;
using BELVEVAN.APIServices.APIModels.ResponseModels;
using BELVEVAN.APIServices.Interface;
using BELVEVAN.Helper;
using Microsoft.AppCenter.Crashes;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui;
using Newtonsoft.Json;
using System.Net;
using System.Net.Http.Headers;

namespace BELVEVAN.APIServices.Services
{
    /// <summary>
    /// Implements IApplicantServices; apart from the two last-upload-result fields, every method
    /// works only from its arguments, the shared helper and the access token fetched at call time.
    /// </summary>
    public class ApplicantServices : IApplicantServices
    {
        /// <summary>
        /// Taken from ServiceHelpers.Instance in the constructor, so every instance of this class
        /// goes through the same helper object; methods give it only a path that starts with
        /// "/api", never a full URL.
        /// </summary>
        ServiceHelpers serviceHelper;
        /// <summary>
        /// Set once from configuration in the constructor and read only by ApplicantFullyRegistered
        /// and SaveAdditionalDocument, which append "/api/..." to it to build an absolute address;
        /// if the key is absent this is null, the concatenation leaves a relative string, and the
        /// Uri constructor throws, which those methods catch and turn into an empty model.
        /// </summary>
        private readonly string BaseUrl = string.Empty;
        /// <summary>
        /// Overwritten by every call of ApplicantFullyRegistered; the object returned to the caller
        /// is the one stored here, so a later call replaces it.
        /// </summary>
        private SaveExperienceResponseModel experienceResponseModel;
        /// <summary>
        /// Overwritten by every call of SaveAdditionalDocument, which returns the same object it
        /// stores here.
        /// </summary>
        SaveAdditionaldocumentresponsemodel responseModel;
        /// <summary>
        /// Resolves IConfiguration from the MAUI service provider, so this must not be constructed
        /// before IPlatformApplication.Current is set.
        /// </summary>
        public ApplicantServices()
        {
            serviceHelper = ServiceHelpers.Instance; 
            var _Configuration = IPlatformApplication.Current.Services.GetService<IConfiguration>();
            // The colon selects the LiveURL entry nested under a BaseUrl section, as
            // IConfiguration addresses nested keys.
            BaseUrl = _Configuration["BaseUrl:LiveURL"]?.ToString();
        }

        /// <summary>
        /// Sends both names in the query string of an authenticated GET and returns the parsed
        /// model, or null when the helper reports failure, returns no data, or something throws.
        /// </summary>
        public async Task<UserNameResponseModel> GetCreateUserName(string FirstName, string LastName)
        {
            UserNameResponseModel UserNameResponse = null;
            try
            {
                string accessToken = Utility.GetAccessToken();
                var _response = await serviceHelper.GetRequest($"/api/CreateUserName?firstName={FirstName}&lastName={LastName}", true, accessToken);
                if (_response.IsSuccess && _response.Data != null)
                {
                    var Response = JsonConvert.DeserializeObject<UserNameResponseModel>(_response.Data);
                    UserNameResponse = Response;
                }
            }
            catch (Exception ex)
            {
                // After reporting, control falls through to the return, so the caller gets null
                // and cannot tell an exception from an unsuccessful response.
                Crashes.TrackError(ex);
            }
            return UserNameResponse;
        }

        /// <summary>
        /// Sends the whole request object as a JSON body with the current access token; returns
        /// null on failure or exception, like the GET methods.
        /// </summary>
        public async Task<ApplicantRegistrationResponseModel> ApplicantRegistration(ApplicantRegistrationRequestModel Registrationrequest)
        {
            ApplicantRegistrationResponseModel registrationresponse = null;
            try
            {
                string accessToken = Utility.GetAccessToken();

                // Newtonsoft serializes the public properties of the request model, so the body's
                // field names follow that model.
                var jsonRequest = JsonConvert.SerializeObject(Registrationrequest);

                var _response = await serviceHelper.PostRequest(jsonRequest, $"/api/RegisterApplicant", false, accessToken);

                // As in the other calls, the caller decides on the code inside the body.
                if (_response.IsSuccess && _response.Data != null)
                {
                    var Response = JsonConvert.DeserializeObject<ApplicantRegistrationResponseModel>(_response.Data);
                    registrationresponse = Response;
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            return registrationresponse;

        }

        /// <summary>
        /// Posts the shift timings as a JSON array body, for example ["09:00","17:00"], while
        /// TimeId, ShiftId and ApplicantId travel in the query as Shiftday, Shiftduration and AppID
        /// respectively.
        /// </summary>
        public async Task<SavePreferncesResponseModel> SavePrefernces(string TimeId, string ShiftId, string ApplicantId, List<string> shifttimings)
        {
            SavePreferncesResponseModel SavepreferncesOfApplicant = null;
            try
            {
                var jsonRequest = JsonConvert.SerializeObject(shifttimings);
                // Passes string.Empty as the token, so this call never reads
                // Utility.GetAccessToken; the same holds for the code-sending and code-checking
                // methods below.
                var _response = await serviceHelper.PostRequest(jsonRequest, $"/api/SavePrefrence?Shiftday={TimeId}&Shiftduration={ShiftId}&AppID={ApplicantId}", false,string.Empty);
                if (_response.IsSuccess && _response.Data != null)
                {
                    var Response = JsonConvert.DeserializeObject<SavePreferncesResponseModel>(_response.Data);
                    SavepreferncesOfApplicant = Response;
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            return SavepreferncesOfApplicant;
        }

        /// <summary>
        /// The int country id is appended by plain concatenation, so 91 becomes
        /// "/api/GetStatesByCountryId?countryId=91"; the result is null on any failure.
        /// </summary>
        public async Task<StateForApplicanrResponseModel> GetStateNameByCountryId(int countryId)
        {
            // default of a reference type is null, so this is the value returned when the request
            // fails.
            var getStateResponse = default(StateForApplicanrResponseModel);
            try
            {
                var accessToken = Utility.GetAccessToken();
                var _response = await serviceHelper.GetRequest("/api/GetStatesByCountryId?countryId=" + countryId, true, accessToken);
                if (_response.IsSuccess && _response.Data != null)
                {
                    var result = JsonConvert.DeserializeObject<StateForApplicanrResponseModel>(_response.Data);
                    getStateResponse = result;
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            return getStateResponse;
        }

        /// <summary>
        /// Takes no input; fetches the preference options with the current token and returns them
        /// parsed, or null on failure.
        /// </summary>
        public async Task<GetPrefrencesResponseModel> GetPreferences()
        {
            var getpreferencesResponse = default(GetPrefrencesResponseModel);
            try
            {
                var accessToken = Utility.GetAccessToken();
                var _response = await serviceHelper.GetRequest("/api/GetPrefrence", true, accessToken);
                if (_response.IsSuccess && _response.Data != null)
                {
                    var result = JsonConvert.DeserializeObject<GetPrefrencesResponseModel>(_response.Data);
                    getpreferencesResponse = result;
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            return getpreferencesResponse;
        }

        /// <summary>
        /// Checks an e-mail code: the code goes both as the JSON body and as the Otp query value,
        /// next to the address as Email; no access token is sent.
        /// </summary>
        public async Task<VerifyEmailOtpResponseModel> ApplicantVerifyEmailCode(string EmailId, string VerificationEmailCode)
        {
            VerifyEmailOtpResponseModel VerifyApplicantEmailCodeResponse = null;
            try
            {
                // Serializing a bare string yields a quoted JSON string, so code 1234 becomes the
                // body "1234" with its quotes.
                var jsonRequest = JsonConvert.SerializeObject(VerificationEmailCode);
                var _response = await serviceHelper.PostRequest(jsonRequest, $"/api/ValidateEmailOTP?Email={EmailId}&Otp={VerificationEmailCode}", false, string.Empty);
                if (_response.IsSuccess && _response.Data != null)
                {
                    var Response = JsonConvert.DeserializeObject<VerifyEmailOtpResponseModel>(_response.Data);
                    VerifyApplicantEmailCodeResponse = Response;
                }

            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            return VerifyApplicantEmailCodeResponse;
        }

        /// <summary>
        /// Uploads the resume bytes together with seven experience values as multipart form data,
        /// repeating the same values in the query string; returns Code 200 with the raw response
        /// text on success and an empty model in every other case.
        /// </summary>
        public async Task<SaveExperienceResponseModel> ApplicantFullyRegistered(byte[] UploadResume, int ExperienceId, string VechileId, string TransportationId, string LicensedId, string WeightId, int UnloadingExperienceId, string ApplicantId)
        {
            try
            {
                // The boundary is passed explicitly instead of being generated; each StringContent
                // entry becomes one form field named by the second value, such as "Experience" or
                // "AppID".
                var multipartFormDataContent = new MultipartFormDataContent("----WebKitFormBoundary7MA4YWxkTrZu0gW")
                        {
                        { new StringContent(ExperienceId.ToString()), "Experience" },
                        { new StringContent(VechileId), "Vehicle" },
                        { new StringContent(TransportationId), "Transportation" },
                        { new StringContent(LicensedId), "Licensed" },
                        { new StringContent(WeightId), "Lbs" },
                        { new StringContent(UnloadingExperienceId.ToString()), "UnloadingExperience" },
                        { new StringContent(ApplicantId), "AppID" }
                        };

                // The resume bytes become the part named "file" with a file name built from
                // ApplicantId, so ApplicantId "57" gives "57.png"; a null array makes
                // ByteArrayContent throw, which lands in the catch below.
                var fileContent = new ByteArrayContent(UploadResume);
                fileContent.Headers.ContentDisposition = new ContentDispositionHeaderValue("form-data")
                {
                    Name = "file",
                    FileName = ApplicantId + ".png"
                };
                // Added without a name argument, so the part's name and file name come only from
                // the ContentDisposition set just above.
                multipartFormDataContent.Add(fileContent);
                var accessToken = Utility.GetAccessToken();
                var JsonResult = JsonConvert.SerializeObject(ApplicantId);
                // A fresh HttpClient is created for this call, with the bearer token set on its
                // default headers so it is sent with the POST.
                var handler = new HttpClient();
                handler.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", accessToken);
                string result = string.Empty;
                // For example ExperienceId 2, VechileId "1" and ApplicantId "57" produce
                // ".../api/SaveExperience?Experience=2&Vehicle=1&...&AppID=57" after BaseUrl.
                string MyResourceUrl = BaseUrl + $"/api/SaveExperience?Experience={ExperienceId}&Vehicle={VechileId}&Transportation={TransportationId}&Licensed={LicensedId}&Lbs={WeightId}&UnloadingExperience={UnloadingExperienceId}&AppID={ApplicantId}";
                // If the server takes longer than 100 seconds, PostAsync throws, and the catch
                // returns an empty model.
                handler.Timeout = TimeSpan.FromSeconds(100);
                var _request = new Uri(MyResourceUrl);
                var response = await handler.PostAsync(_request, multipartFormDataContent);
                // The body is not parsed; its raw text is stored as Data beside Code 200 and
                // Message "Success", which is what callers can test for success.
                if (response.IsSuccessStatusCode)
                {
                    result = response.Content.ReadAsStringAsync().Result;
                    experienceResponseModel = new SaveExperienceResponseModel
                    {
                        Code = 200,
                        Message = "Success",
                        Data = result
                    };
                    return experienceResponseModel;
                }
                else if (response.StatusCode == HttpStatusCode.NotAcceptable)
                {
                    // For 406, 400 and 401 the body is read into the local result only; the caller
                    // gets a model with default fields, the same as for any other status.
                    result = response.Content.ReadAsStringAsync().Result;
                    experienceResponseModel = new SaveExperienceResponseModel();
                    return experienceResponseModel;

                }
                else if (response.StatusCode == HttpStatusCode.BadRequest)
                {
                    result = response.Content.ReadAsStringAsync().Result;
                    experienceResponseModel = new SaveExperienceResponseModel();
                    return experienceResponseModel;

                }
                else if (response.StatusCode == HttpStatusCode.Unauthorized)
                {
                    result = response.Content.ReadAsStringAsync().Result;
                    experienceResponseModel = new SaveExperienceResponseModel();
                    return experienceResponseModel;
                }
                else
                {
                    // Any status not matched above also yields a model with default fields, with
                    // no body read.
                    experienceResponseModel = new SaveExperienceResponseModel();
                    return experienceResponseModel;
                }
            }
            catch (Exception ex)
            {
                // Unlike the helper-based methods, an exception here yields an empty model rather
                // than null.
                Crashes.TrackError(ex);
                experienceResponseModel = new SaveExperienceResponseModel();
                return experienceResponseModel;
            }
        }

        /// <summary>
        /// Looks up the documents awaiting signature for the given applicant id, sent as
        /// ApplicantID in the query; null on failure.
        /// </summary>
        public async Task<DocumentListForSignResponseModel> GetDocumentForSign(int ApplicantID)
        {
            var getdocumentforsign = default(DocumentListForSignResponseModel);
            try
            {
                var accessToken = Utility.GetAccessToken();
                var _response = await serviceHelper.GetRequest("/api/GetDocumentListForSign?ApplicantID=" + ApplicantID, true, accessToken);
                if (_response.IsSuccess && _response.Data != null)
                {
                    var result = JsonConvert.DeserializeObject<DocumentListForSignResponseModel>(_response.Data);
                    getdocumentforsign = result;
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            return getdocumentforsign;
        }

        /// <summary>
        /// Calls the dashboard endpoint with the current token and an empty query after the "?";
        /// returns the parsed model or null.
        /// </summary>
        public async Task<ApplicantDashboardResponseModel> GetApplicantDashbaord(string StartDate, string EndDate)
        {
            var getapplicantDetails = default(ApplicantDashboardResponseModel);
            try
            {
                var accessToken = Utility.GetAccessToken();
                var _response = await serviceHelper.GetRequest($"/api/GetDashboardData?", true, accessToken);
                if (_response.IsSuccess && _response.Data != null)
                {
                    var result = JsonConvert.DeserializeObject<ApplicantDashboardResponseModel>(_response.Data);
                    getapplicantDetails = result;
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            return getapplicantDetails;
        }

        /// <summary>
        /// Loads one document to be signed by its id, sent as DocumentID to GetDocumentForSign;
        /// null on failure.
        /// </summary>
        public async Task<ViewDocumentForSignResponseModel> ViewDocumentForSign(int SelectedIdOfDocumentforSign)
        {
            ViewDocumentForSignResponseModel DocumentForSign = null;
            try
            {
                var accessToken = Utility.GetAccessToken();
                var _response = await serviceHelper.GetRequest("/api/GetDocumentForSign?DocumentID=" + SelectedIdOfDocumentforSign, true, accessToken);
                if (_response.IsSuccess && _response.Data != null)
                {
                    var result = JsonConvert.DeserializeObject<ViewDocumentForSignResponseModel>(_response.Data);
                    DocumentForSign = result;
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            return DocumentForSign;
        }

        /// <summary>
        /// Loads an already signed document: the id travels as SendDocumentID to a different
        /// endpoint from ViewDocumentForSign, and the result is parsed into a different model.
        /// </summary>
        public async Task<ViewSignedDocumentResponseModel> ViewDocument(int DocumentId)
        {
            ViewSignedDocumentResponseModel DocumentForSign = null;
            try
            {
                var accessToken = Utility.GetAccessToken();
                var _response = await serviceHelper.GetRequest("/api/GetApplicantSignedDocument?SendDocumentID=" + DocumentId, true, accessToken);
                if (_response.IsSuccess && _response.Data != null)
                {
                    var result = JsonConvert.DeserializeObject<ViewSignedDocumentResponseModel>(_response.Data);
                    DocumentForSign = result;
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            return DocumentForSign;
        }

        /// <summary>
        /// Fetches the additional documents for an applicant code, appended as applicantCode by
        /// plain concatenation; null on failure.
        /// </summary>
        public async Task<RecieveAddAdditionalDocumentResponseModel> GetAdditonalDocumnetList(string ApplicantCode)
        {
            var saveadditionaldocument = default(RecieveAddAdditionalDocumentResponseModel);
            try
            {
                var accessToken = Utility.GetAccessToken();
                var _response = await serviceHelper.GetRequest("/api/GetAdditionalDocuments?applicantCode=" + ApplicantCode, true, accessToken);
                if (_response.IsSuccess && _response.Data != null)
                {
                    var result = JsonConvert.DeserializeObject<RecieveAddAdditionalDocumentResponseModel>(_response.Data);
                    saveadditionaldocument = result;
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            return saveadditionaldocument;
        }

        /// <summary>
        /// Fetches the document type list; its endpoint name matches the DocumentTypeId form field
        /// that SaveAdditionalDocument sends.
        /// </summary>
        public async Task<GetDocumentResponseModel> GetDocuments()
        {
            var getdodumentsresponse = default(GetDocumentResponseModel);
            try
            {
                var accessToken = Utility.GetAccessToken();
                var _response = await serviceHelper.GetRequest("/api/GetDocumentTypeList", true, accessToken);
                if (_response.IsSuccess && _response.Data != null)
                {
                    var result = JsonConvert.DeserializeObject<GetDocumentResponseModel>(_response.Data);
                    getdodumentsresponse = result;
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            return getdodumentsresponse;
        }

        /// <summary>
        /// Uploads one extra document as multipart form data with four text fields and the file;
        /// returns code 200 with the raw response text on success, otherwise an empty model.
        /// </summary>
        public async Task<SaveAdditionaldocumentresponsemodel> SaveAdditionalDocument(byte[] UploadFile, int EmployeeId, string Name, string Note, int DocId)
        {
            try
            {
                var multipartFormDataContent = new MultipartFormDataContent("----WebKitFormBoundary7MA4YWxkTrZu0gW")
                        {
                        { new StringContent(EmployeeId.ToString()), "EmployeeId" },
                        { new StringContent(Name), "Name" },
                        { new StringContent(Note), "Note" },
                        { new StringContent(DocId.ToString()), "DocumentTypeId" }
                        };
                // The file part is named "file" and its file name comes from EmployeeId, so
                // EmployeeId 12 gives "12.png".
                var fileContent = new ByteArrayContent(UploadFile);
                fileContent.Headers.ContentDisposition = new ContentDispositionHeaderValue("form-data")
                {
                    Name = "file",
                    FileName = EmployeeId + ".png"
                };
                multipartFormDataContent.Add(fileContent);
                 var client = new HttpClient();
                 var accessToken = Utility.GetAccessToken();
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", accessToken);
                client.Timeout = TimeSpan.FromSeconds(100);
               
                var JsonResult = JsonConvert.SerializeObject(EmployeeId);
                // Unlike ApplicantFullyRegistered, every value travels only in the form body; the
                // address carries no query string.
                string FMRPath =BaseUrl + $"/api/SaveAdditionalDocument";
                var _request = new Uri(FMRPath);
               var response = await client.PostAsync(_request, multipartFormDataContent);
                string result = string.Empty;
                // On success, the lower-case code, message and data properties of this model hold
                // 200, "Success" and the raw response text.
                if (response.IsSuccessStatusCode)
                {
                    result = response.Content.ReadAsStringAsync().Result;
                    responseModel = new SaveAdditionaldocumentresponsemodel
                    {
                        code = 200,
                        message = "Success",
                        data = result
                    };
                    return responseModel;
                }
                else
                {
                    // Every non-success status, whatever its code, gives a model with default
                    // fields and no body is read.
                    responseModel = new SaveAdditionaldocumentresponsemodel();
                    return responseModel;
                }
                   
            }
            catch (Exception ex)
            {
                // Exceptions, including a timeout past 100 seconds, are reported and also produce
                // an empty model rather than null.
                Crashes.TrackError(ex);
                responseModel = new SaveAdditionaldocumentresponsemodel();
                return responseModel;
            }
        }
        #region Phone-Email Verification Implementation 
        /// <summary>
        /// Asks the server to send a code to the phone number: the number goes as the JSON body and
        /// as Phone in the query, with ApplicantID beside it; null on failure.
        /// </summary>
        public async Task<VerifyApplicantPhoneNumberResponseModel> ApplicantVerifyPhoneNumber(string PhoneNumber, string ApplicantId)
        {
            VerifyApplicantPhoneNumberResponseModel VerifyApplicantPhoneResponse = null;
            try
            {
                var jsonRequest = JsonConvert.SerializeObject(PhoneNumber);
                var _response = await serviceHelper.PostRequest(jsonRequest, $"/api/SendMobileOTP?Phone={PhoneNumber}&ApplicantID={ApplicantId}", false, string.Empty);
                if (_response.IsSuccess && _response.Data != null)
                {
                    var Response = JsonConvert.DeserializeObject<VerifyApplicantPhoneNumberResponseModel>(_response.Data);
                    VerifyApplicantPhoneResponse = Response;
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            return VerifyApplicantPhoneResponse;
        }

        /// <summary>
        /// Asks the server to send a code to the e-mail address, given both as the JSON body and as
        /// the email query value; null on failure.
        /// </summary>
        public async Task<VerifyApplicantEmailResponseModel> ApplicantVerifyEmail(string EmailId)
        {
            VerifyApplicantEmailResponseModel VerifyApplicantResponse = null;
            try
            {
                var jsonRequest = JsonConvert.SerializeObject(EmailId);
                var _response = await serviceHelper.PostRequest(jsonRequest, $"/api/SendEmailOtp?email={EmailId}", false, string.Empty);
                if (_response.IsSuccess && _response.Data != null)
                {
                    var Response = JsonConvert.DeserializeObject<VerifyApplicantEmailResponseModel>(_response.Data);
                    VerifyApplicantResponse = Response;
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            return VerifyApplicantResponse;
        }

        /// <summary>
        /// Returns the server's verdict on both codes in one model, or null when the request fails
        /// or throws.
        /// </summary>
        public async Task<VerifyEmailandPhoneNumberResponseModel> ApplicantVerifyBothCode(string PhoneNumber, string VerificationPhoneNumberCode, string EmailId, string VerificationEmailCode)
        {
            VerifyEmailandPhoneNumberResponseModel VerifyApplicantPhoneNumberCodeResponse = null;
            try
            {
                // One request checks both codes: the phone code as Otp, the e-mail code as EmailOtp.
                var jsonRequest = JsonConvert.SerializeObject(VerificationPhoneNumberCode);
                // Only the phone code is in the body; the e-mail address and both codes are also
                // in the query string.
                var _response = await serviceHelper.PostRequest(jsonRequest, $"/api/ValidateBothOTP?Phone={PhoneNumber}&&Otp={VerificationPhoneNumberCode}&Email={EmailId}&EmailOtp={VerificationEmailCode}", false, string.Empty);
                if (_response.IsSuccess && _response.Data != null)
                {
                    var Response = JsonConvert.DeserializeObject<VerifyEmailandPhoneNumberResponseModel>(_response.Data);
                    VerifyApplicantPhoneNumberCodeResponse = Response;
                }

            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            return VerifyApplicantPhoneNumberCodeResponse;
        }

        /// <summary>
        /// Checks a phone code alone: the code is the JSON body and the Otp query value, next to
        /// Phone; null on failure.
        /// </summary>
        public async Task<VerifyPhoneNumberOtpResponseModel> ApplicantVerifyPhoneCode(string PhoneNumber, string VerificationPhoneNumberCode)
        {
            VerifyPhoneNumberOtpResponseModel VerifyApplicantPhoneNumberCodeResponse = null;
            try
            {
                var jsonRequest = JsonConvert.SerializeObject(VerificationPhoneNumberCode);
                var _response = await serviceHelper.PostRequest(jsonRequest, $"/api/ValidatePhoneOTP?Phone={PhoneNumber}&Otp={VerificationPhoneNumberCode}", false, string.Empty);
                if (_response.IsSuccess && _response.Data != null)
                {
                    var Response = JsonConvert.DeserializeObject<VerifyPhoneNumberOtpResponseModel>(_response.Data);
                    VerifyApplicantPhoneNumberCodeResponse = Response;
                }

            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            return VerifyApplicantPhoneNumberCodeResponse;
        }
        #endregion
    }
}
