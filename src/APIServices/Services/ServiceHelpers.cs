/*
 * Shared HTTP layer for the backend API. A lazily created singleton reads the base URL from
 * configuration once. Each call builds a new HttpClient with a 100 second timeout and targets the
 * base URL plus a relative path, adding a bearer header that is optional for plain POST and GET.
 * PostRequest and GetRequest wrap any response body as successful text, while the two multipart
 * upload methods report success only for a 2xx status. Every exception is reported to App Center
 * Crashes and turned into a failed result instead of being thrown.
 */
using BELVEVAN.APIServices.APIModels.RequestModels; 
using BELVEVAN.APIServices.APIModels.ResponseModels; 

using BELVEVAN.Models;
using Microsoft.AppCenter.Crashes;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui;
using Microsoft.Maui.Storage;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace BELVEVAN.APIServices.Services
{
    public class ServiceHelpers
    {
        #region Base Url
        /// <summary>
        /// Lock object guarding the first creation of the singleton.
        /// </summary>
        private static readonly object LockInstance = new object();
        private static ServiceHelpers instance = null;
        /// <summary>
        /// The last success model built. As an instance field on a singleton it is shared by all
        /// callers, and each success path overwrites it before returning it.
        /// </summary>
        private BELVEVAN.APIServices.APIModels.ResponseModels.ResponseModel responseModel;
        private readonly IConfiguration _configuration;
        /// <summary>
        /// Holds the last PostRequest HTTP response, also shared across callers; GetRequest and the
        /// upload methods use locals instead.
        /// </summary>
        private HttpResponseMessage response;
        #endregion
        /// <summary>
        /// Set once in the constructor; stays null when the LiveURL key is missing, which leaves
        /// each request URL as the bare path.
        /// </summary>
        readonly string BaseUrl = string.Empty;
        public ServiceHelpers()
        {
            // Resolves IConfiguration from the running MAUI app's services, so the app must be
            // built before Instance is first read. The value comes from the LiveURL key of the
            // BaseUrl section.
            var configuration = IPlatformApplication.Current.Services.GetService<IConfiguration>();
            BaseUrl = configuration["BaseUrl:LiveURL"]?.ToString();
        }
        #region "Singleton Class Instance"
        public static ServiceHelpers Instance
        {
            get
            {
                // Double-checked locking: the outer test skips the lock once the instance exists.
                // The inner test stops two threads that both saw null from building two instances.
                if (instance == null)
                {
                    lock (LockInstance)
                    {
                        if (instance == null)
                        {
                            instance = new ServiceHelpers();
                        }
                    }

                }
                return instance;
            }
        }
        #endregion

        /// <summary>
        /// The model a failed request returns: IsSuccess false and no data, never the shared
        /// responseModel of an earlier call.
        /// </summary>
        private static BELVEVAN.APIServices.APIModels.ResponseModels.ResponseModel Failed() =>
            new BELVEVAN.APIServices.APIModels.ResponseModels.ResponseModel() { IsSuccess = false };

        public async Task<BELVEVAN.APIServices.APIModels.ResponseModels.ResponseModel> PostRequest(string strSerializedData, string strMethod, bool isHeader, string token)
        {
            try
            {
                
                string strResult=string.Empty;
                // A new client for each call, disposed when the using block ends.
                using (var httpClient = new HttpClient())
                {

                    if (isHeader)
                    {
                        // The bearer header is added only when isHeader is true; otherwise token
                        // is ignored.
                        httpClient.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", token);
                    }                    
                    string StrUrl = BaseUrl + strMethod;
                    httpClient.Timeout = TimeSpan.FromSeconds(100);
                    // The path is appended directly, so strMethod must begin with the separator,
                    // as the /api/ paths in LoginServices do. An invalid result throws
                    // UriFormatException, which the catch handles.
                    Uri requestUri = new Uri(StrUrl);
                    var serializeobj1 = new StringContent(strSerializedData, Encoding.UTF8, "application/json");
                    response = await httpClient.PostAsync(requestUri, serializeobj1);
                    // Reads the body by blocking on .Result after the awaited send. The status
                    // code is not checked, so an error response still comes back with IsSuccess
                    // true and the error body as Data.
                    strResult = response.Content.ReadAsStringAsync().Result;                    
                    responseModel = new BELVEVAN.APIServices.APIModels.ResponseModels.ResponseModel()
                    {
                        IsSuccess = true,
                        Data = strResult
                    };

                    return responseModel;
                 
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
                // On failure this returns a model with IsSuccess set to false.
                return Failed();
            }
        }
        

		public async Task<BELVEVAN.APIServices.APIModels.ResponseModels.ResponseModel> GetRequest(string strMethod, bool isHeader, string token)
		{
			try
			{
				string strResult = string.Empty;
				using (var httpClient = new HttpClient())
				{

					if (isHeader)
					{
						httpClient.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", token);
					}
					string StrUrl = BaseUrl + strMethod;
					httpClient.Timeout = TimeSpan.FromSeconds(100);
					Uri requestUri = new Uri(StrUrl);
					// Same flow as PostRequest but through GET with no body; the status code is
					// likewise not checked.
					HttpResponseMessage response1 = await httpClient.GetAsync(requestUri);
					strResult = response1.Content.ReadAsStringAsync().Result;
					responseModel = new BELVEVAN.APIServices.APIModels.ResponseModels.ResponseModel()
					{
						IsSuccess = true,
						Data = strResult
					};

					return responseModel;

				}
			}
			catch (Exception ex)
			{
				Crashes.TrackError(ex);
				return Failed();
			}
		}
		public async Task<BELVEVAN.APIServices.APIModels.ResponseModels.ResponseModel> UploadPhotos(string orderCheckInId, string tokenHeader, List<ImageModel> listPhotoData, string methodName,int type,string note)
        {


            try
            {

                string strResult = string.Empty;
                string StrUrl = string.Empty;
			    StrUrl = this.BaseUrl + (methodName);
                // Fixed multipart boundary passed to MultipartFormDataContent.
                String boundary = "----WebKitFormBoundary7MA4YWxkTrZu0gW";


                HttpClient httpClient = new HttpClient();

                httpClient.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", tokenHeader);

                MultipartFormDataContent multiPartDataContent = new MultipartFormDataContent(boundary);
                // Type 0 names the id field OrderCheckInId; any other value names it
                // LoadOutAssignedEmployeeID.
                multiPartDataContent.Add(new StringContent(orderCheckInId), type == 0 ? "OrderCheckInId": "LoadOutAssignedEmployeeID");
                // A null note makes StringContent throw, which the catch turns into a failed
                // result.
                multiPartDataContent.Add(new StringContent(note), "note");

				// One part for each image, all under the form name Image. With Id 3, id text 42
				// and extension jpg, the file name is 3_42.jpg. An empty list sends only the two
				// text fields.
				foreach (ImageModel item in listPhotoData)
				{
					ByteArrayContent fileContent = new ByteArrayContent(item.ImageData);
					fileContent.Headers.ContentDisposition = new System.Net.Http.Headers.ContentDispositionHeaderValue("form-data")
					{
						Name = "Image",
						FileName = item.Id.ToString() + "_" + orderCheckInId + "." + item.ImageExtn
					};
					multiPartDataContent.Add(fileContent);
				}
				strResult = string.Empty;
				HttpResponseMessage response = null;

				response = await httpClient.PostAsync(new Uri(StrUrl), multiPartDataContent);
				// Unlike PostRequest, a non-success status here returns a model with IsSuccess
				// set to false.
				if (response.IsSuccessStatusCode)
				{
					strResult = response.Content.ReadAsStringAsync().Result;
					responseModel = new BELVEVAN.APIServices.APIModels.ResponseModels.ResponseModel()
					{
						IsSuccess = true,
						Data = strResult
					};
					return responseModel;

				}

				return Failed();
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
                return Failed();
            }

        }

        public async Task<BELVEVAN.APIServices.APIModels.ResponseModels.ResponseModel> AddDocumentEmployee(AddDocumenteVM addDoc, string tokenHeader, string methodName)
		{
			try
			{
				string strResult = string.Empty;
				string StrUrl = string.Empty;
				StrUrl = this.BaseUrl + (methodName);
				String boundary = "----WebKitFormBoundary7MA4YWxkTrZu0gW";


				HttpClient httpClient = new HttpClient();

				httpClient.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", tokenHeader);

				MultipartFormDataContent multiPartDataContent = new MultipartFormDataContent(boundary);
				// Seven text fields from the model come first, then one file part. A null
				// companyID, name or note makes StringContent throw, which yields a failed result.
				multiPartDataContent.Add(new StringContent(addDoc.documentID.ToString()), "DocumentId");
                multiPartDataContent.Add(new StringContent(addDoc.companyID), "CompanyId");
                multiPartDataContent.Add(new StringContent(addDoc.employeeID.ToString() ), "EmployeeId");
                multiPartDataContent.Add(new StringContent(addDoc.name ), "Name");
                multiPartDataContent.Add(new StringContent(addDoc.note), "Note");
                multiPartDataContent.Add(new StringContent(addDoc.documentTypeID.ToString() ), "DocumentTypeId");
                multiPartDataContent.Add(new StringContent(addDoc.isActive.ToString() ), "IsActive");

					// The image bytes go under the form name file, named from the employee id with
					// a png extension, for example 15.png for employee 15.
					ByteArrayContent fileContent = new ByteArrayContent(addDoc.ImageByte);
					fileContent.Headers.ContentDisposition = new System.Net.Http.Headers.ContentDispositionHeaderValue("form-data")
					{
						Name = "file",
						FileName = addDoc.employeeID.ToString() + "." + "png"
					};
					multiPartDataContent.Add(fileContent);
				strResult = string.Empty;
				HttpResponseMessage response = null;

				response = await httpClient.PostAsync(new Uri(StrUrl), multiPartDataContent);
				// As in UploadPhotos, only a 2xx status produces a successful model carrying the
				// body text.
				if (response.IsSuccessStatusCode)
				{
					strResult = response.Content.ReadAsStringAsync().Result;
					responseModel = new BELVEVAN.APIServices.APIModels.ResponseModels.ResponseModel()
					{
						IsSuccess = true,
						Data = strResult
					};
					return responseModel;

				}

				return Failed();
			
			}
			catch (Exception ex)
			{
				Crashes.TrackError(ex);
				return Failed();
			}

		}
	}
    
}
