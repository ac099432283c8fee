/*
 * Client calls to the backend API for sign-in, password reset, token refresh, sign-out, load-outs,
 * order assignment, dispatch reports, companies, branches and mail. Each method builds a JSON
 * body, a query string or an image upload and sends it through the ServiceHelpers singleton. Where
 * the endpoint needs it, the stored access token goes along as a bearer header. When the result
 * reports success with data, most methods deserialize the body text into their response type.
 * Exceptions are reported to App Center Crashes and swallowed, so callers see null or false
 * instead.
 */
using BELVEVAN.APIServices.APIModels.RequestModels;
using BELVEVAN.APIServices.APIModels.ResponseModels;
using BELVEVAN.APIServices.Interface;
using System;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using Microsoft.Maui.Storage;
using System.Collections.Generic;
using BELVEVAN.Models;
using BELVEVAN.Helper;
namespace BELVEVAN.APIServices.Services
{
    public class LoginServices :ILoginServices
    {
        /// <summary>
        /// Every LoginServices object uses this same singleton, and with it the same configured
        /// base URL.
        /// </summary>
        ServiceHelpers serviceHelper;

        public LoginServices()
        {
            serviceHelper = ServiceHelpers.Instance;
        }

        public async Task<LoginResponse> UserLogin(LoginModel loginRequest)
        {
            // Stays null unless the call succeeds and returns data, so null is what callers see on
            // any failure; the other methods use the same rule.
            LoginResponse loginResponse = null;
            try
            {

                var serializedobj = JsonConvert.SerializeObject(loginRequest);
                // Login is sent without a bearer header, since isHeader is false and the token
                // argument is empty.
                var response = await serviceHelper.PostRequest(serializedobj, "/api/Login",false,string.Empty).ConfigureAwait(true);
                if (response.IsSuccess )
                {

                    if (response.Data is not null)
                    {
                        // PostRequest sets IsSuccess for any HTTP status, so an error body is
                        // deserialized here too; a body that is not valid JSON throws and lands in
                        // the catch.
                        var responseData = JsonConvert.DeserializeObject<LoginResponse>(response.Data);
                        
                            loginResponse = responseData;


                    }


                   

                }

            }
            catch (Exception ex)
            {
                // The exception is reported to App Center without rethrowing, so the method falls
                // through and returns null.
                Crashes.TrackError(ex);
            }

            return loginResponse;

        }
        public async Task<ForgotPasswordResponse> ForgotPassword(string email)
        {
            ForgotPasswordResponse forgotPasswordResponse = null;
            try
            {
                // The single email string is wrapped in the request model so it serializes as a
                // JSON object rather than a bare string.
                var forgotPasswordRequest = new ForgotPasswordRequest
                {
                    Email = email
                };
                var serializedobj = JsonConvert.SerializeObject(forgotPasswordRequest);
                var response = await serviceHelper.PostRequest(serializedobj, "/api/ForgotPassword", false, string.Empty);
                if (response.IsSuccess)
                {

                    if (response.Data is not null)
                    {
                       var responseData = JsonConvert.DeserializeObject<ForgotPasswordResponse>(response.Data);
                        forgotPasswordResponse = responseData;
                    }
                }

            }
            catch (Exception ex)
            {
               
                Crashes.TrackError(ex);
            }

            return forgotPasswordResponse;

        }
        public async Task<ForgotPasswordResponse> ResetPassword(ResetPassworRequest resetPassworRequest)
        {
            ForgotPasswordResponse forgotPasswordResponse = null;
            try
            {
                var serializedobj = JsonConvert.SerializeObject(resetPassworRequest);
                // The reset result is read into the same ForgotPasswordResponse shape that
                // ForgotPassword uses.
                var response = await serviceHelper.PostRequest(serializedobj, "/api/PasswordReset", false, string.Empty);
                if (response.IsSuccess)
                {

                    if (response.Data is not null)
                    {
                        var responseData = JsonConvert.DeserializeObject<ForgotPasswordResponse>(response.Data);
                        forgotPasswordResponse = responseData;
                    }
                }

            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }

            return forgotPasswordResponse;

        }
        public async Task<LoginResponse> RefreshToken( )
        {
            LoginResponse refreshToken = null;
            try
            {
                // The request body carries the current access token and client id from Utility,
                // and the same access token is also sent as the bearer header below.
                var refreshTokensRequest = new RefreshTokenRequest
                {
                    AccessToken = Utility.GetAccessToken(),
                    ClientID = Utility.GetClientId()
                };
                string accessToken = Utility.GetAccessToken();
                var serializedobj = JsonConvert.SerializeObject(refreshTokensRequest);
                var response = await serviceHelper.PostRequest(serializedobj, "/api/RefreshToken", true, accessToken);
                if (response.IsSuccess)
                {

                    if (response.Data is not null)
                    {
                        var responseData = JsonConvert.DeserializeObject<LoginResponse>(response.Data);
                        refreshToken = responseData; 
                        // Stores the new access token in Preferences under AccessToken. If the
                        // parsed response or its Data is null, this dereference throws and the
                        // catch reports it. The method then returns refreshToken as already
                        // assigned (null when the body parsed to null), and the stored token is
                        // left unchanged.
                        Preferences.Set("AccessToken", refreshToken.Data.AccessToken);

                    }
                }

            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }

            return refreshToken;

        }
        public async Task<DeleteCustomerOrderResponse> Logout()
        {
            DeleteCustomerOrderResponse logoutResponse = null;
            try
            {
                string accessToken = Utility.GetAccessToken();
                // SerializeObject(null) yields the JSON literal null, so Revoke receives a body of
                // null and gets only the bearer token.
                var serializedobj = JsonConvert.SerializeObject(null);
                var response = await serviceHelper.PostRequest(serializedobj, "/api/Revoke", true, accessToken);
                if (response.IsSuccess)
                {

                    if (response.Data is not null)
                    {
                        // The revoke result is read as a DeleteCustomerOrderResponse.
                        var cignOutresponse = JsonConvert.DeserializeObject<DeleteCustomerOrderResponse>(response.Data);
                        logoutResponse = cignOutresponse;
                    }
                }

            }
            catch (Exception ex)
            {
               Crashes.TrackError(ex);
            }

            return logoutResponse;

        }


        public async Task<JoinLoadOutResponse> JoinLoadOutOrder(int loadOutOrderId,string note)
        {
            JoinLoadOutResponse joinLoadOutResponse = null;
            try
            {                
                // Holds the id plus a second parameter, the escaped note appended as employeeNote.
                // With id 12, the final path is
                // /api/JoinLoadOutOrder?loadOutOrderId=12&employeeNote= followed by the escaped
                // note.
                string resourceName = loadOutOrderId.ToString()+"&employeeNote=" +CustomerServices.EscapeQueryValue(note);
                string accessToken = Utility.GetAccessToken();

                // The body is the JSON literal null; the data travels in the query string.
                var serializedobj = JsonConvert.SerializeObject(null);
                var response = await serviceHelper.PostRequest(serializedobj, "/api/JoinLoadOutOrder?loadOutOrderId=" + resourceName, true, accessToken);
                if (response.IsSuccess)
                {

                    if (response.Data is not null)
                    {
                        var cignOutresponse = JsonConvert.DeserializeObject<JoinLoadOutResponse>(response.Data);
                        joinLoadOutResponse = cignOutresponse;
                    }
                }

            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            return joinLoadOutResponse;
        }
		public async Task<UploadImageResponse> UploadLoadOutImage(string loadOutId, List<ImageModel> photoDatas)
		{
            UploadImageResponse uploadImageResponse = null;
            try
            {
                var token = Utility.GetAccessToken();
                // Type 1 makes UploadPhotos name the id field LoadOutAssignedEmployeeID, and the
                // note is sent as an empty string. UploadPhotos reports failure on a non-success
                // status, unlike PostRequest, so such a response leaves the result null.
                var response = await serviceHelper.UploadPhotos(loadOutId, Utility.GetAccessToken(), photoDatas, "/api/UploadLoadOutImages",1, string.Empty);
                if (response.IsSuccess)
                {

                    if (response.Data is not null)
                    {
                        var responseData = JsonConvert.DeserializeObject<UploadImageResponse>(response.Data);
                        uploadImageResponse = responseData;

                    }


                }

            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }

            return uploadImageResponse;
        }
		public async Task<bool> AssignOrderToEmployees(int orderId, int locationId, List<AssignOrderEmployeeModel> assignOrderEmployees)
        {
            // Stays false unless the post succeeds with data; the response body is never parsed,
            // so its contents do not affect the result.
            bool IsSuccessful = false;
            try
            {
                var accessToken = Utility.GetAccessToken();
                // The employee list becomes the JSON body, while the order and location ids go in
                // the query string. For order 7 and location 3, the path is
                // /api/SendOrderRequestToEmployee?orderId=7&locationId=3.
                var serializedObj = JsonConvert.SerializeObject(assignOrderEmployees);
                var response = await this.serviceHelper.PostRequest(
                    serializedObj, 
                    "/api/SendOrderRequestToEmployee" + "?orderId=" + orderId.ToString() + "&locationId=" + locationId.ToString(), 
                    isHeader: true, 
                    token: accessToken);
                if (response.IsSuccess)
                {

                    if (response.Data is not null)
                    {
                        IsSuccessful = true;

                    }


                }

            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }

            return IsSuccessful;
        }
		public async Task<Getemailondispatchsheetresponsemodel> GetEmaildeatils(int OrderIdForAssignedEmployee)
		{
			Getemailondispatchsheetresponsemodel getemaildetails = null;
			try
			{
				var accessToken = Utility.GetAccessToken();
				// A GET with the order id in the query, for example /api/GetOrderedMail?orderId=7,
				// authorized by the bearer token.
				var response = await this.serviceHelper.GetRequest(
                    "/api/GetOrderedMail" + "?orderId=" + OrderIdForAssignedEmployee.ToString(), 
                    isHeader: true, 
                    token: accessToken);
				if (response.IsSuccess)
				{

					if (response.Data is not null)
					{
						var responseData = JsonConvert.DeserializeObject<Getemailondispatchsheetresponsemodel>(response.Data);
						getemaildetails = responseData;

					}


				}

			}
			catch (Exception ex)
			{
				Crashes.TrackError(ex);
			}

			return getemaildetails;
		}
		public async Task<GetCompanyListByLocationIdResponseModel> GetAllCompanyByBranchId(int LocationId)
		{
			GetCompanyListByLocationIdResponseModel companylistbylocationid = null;
			try
			{
				var accessToken = Utility.GetAccessToken();
				// The query key is spelled LocationID here; ConfigureAwait(true) resumes on the
				// captured context, as the default would.
				var response = await this.serviceHelper.GetRequest(
					"/api/GetCompaniesByLocationId" + "?LocationID=" + LocationId.ToString(),
					isHeader: true,
					token: accessToken)
					.ConfigureAwait(true);
				if (response.IsSuccess)
				{

					if (response.Data is not null)
					{
                        var responseData = JsonConvert.DeserializeObject<GetCompanyListByLocationIdResponseModel>(response.Data);
                        companylistbylocationid = responseData;

					}


				}

			}
			catch (Exception ex)
			{
				Crashes.TrackError(ex);
			}

			return companylistbylocationid;
		}
		public async Task<GetAllBranchModel> GetBranchForSuperAdmin()
		{
			GetAllBranchModel getBranchResponse = null;
			try
			{
				var accessToken = Utility.GetAccessToken();
				// Fetches the full branch list with no query parameters, only the bearer token.
				var response = await this.serviceHelper.GetRequest(
                    "/api/GetAllBranch",
                    isHeader: true,
                    token: accessToken);
				if (response.IsSuccess)
				{

					if (response.Data is not null)
					{ 
						var responseData = JsonConvert.DeserializeObject<GetAllBranchModel>(response.Data);
						getBranchResponse = responseData;

					}


				}

			}
			catch (Exception ex)
			{
				Crashes.TrackError(ex);
			}

			return getBranchResponse;
		}
		public async Task<DispatchSheetDetailsResponseModel> GetdispatchSheetDetails(int CompanyID, int LocationId, string StartDate, string EndDate)
		{
            DispatchSheetDetailsResponseModel getdispatchResponse = null;
			try
			{
				var accessToken = Utility.GetAccessToken();
				// The body is the JSON literal null; all four filters travel in the query string.
				var serializedObj = JsonConvert.SerializeObject(null);
				// StartDate and EndDate are concatenated exactly as given, so they must already be
				// in a query-safe form the server accepts. Company 5 and location 2 give
				// ?companyId=5&locationId=2&startDate=...&enddate=....
				var response = await this.serviceHelper.PostRequest(
					serializedObj,
					"/api/DispatchReportData" + "?companyId=" + CompanyID.ToString() + "&locationId=" + LocationId.ToString()+"&startDate="+StartDate+"&enddate="+EndDate  ,
					isHeader: true,
					token: accessToken);
				if (response.IsSuccess)
				{

					if (response.Data is not null)
					{
						var responseData = JsonConvert.DeserializeObject<DispatchSheetDetailsResponseModel>(response.Data);
						getdispatchResponse = responseData;

					}


				}

			}
			catch (Exception ex)
			{
				Crashes.TrackError(ex);
			}

			return getdispatchResponse;
		}
		public async Task<AssignedEmployeeResponseMode> GetassignedEmployeeByOrderId(int OrderIdForAssignedEmployee)
		{
			AssignedEmployeeResponseMode getassignedemployee = null;
			try
			{
				var accessToken = Utility.GetAccessToken();
				// A GET of the assignments for one order, for example
				// /api/GetAssignEmployeesByOrderId?orderId=7.
				var response = await this.serviceHelper.GetRequest(
				   "/api/GetAssignEmployeesByOrderId" + "?orderId=" + OrderIdForAssignedEmployee.ToString(),
				   isHeader: true,
				   token: accessToken);
				if (response.IsSuccess)
				{

					if (response.Data is not null)
					{
						var responseData = JsonConvert.DeserializeObject<AssignedEmployeeResponseMode>(response.Data);
						getassignedemployee = responseData;

					}


				}

			}
			catch (Exception ex)
			{
				Crashes.TrackError(ex);
			}

			return getassignedemployee;
		}
		public async Task<DeleteEmployeeNameReponseModel> DeleteEmployeeName(int OrderAssignmentRequestId,int OrderIdForAssignedEmployee,int EmployeeId)
		{
            DeleteEmployeeNameReponseModel deleteemployeeResponse = null;
			try
			{
				var accessToken = Utility.GetAccessToken();
				var serializedObj = JsonConvert.SerializeObject(null);
				// Three ids go in the query: request 40, order 7 and employee 9 give
				// /api/DeleteOrderAssignmentRequest?orderAssignmentRequestId=40&orderId=7&employeeId=9.
				// The two later ints become text through string concatenation.
				var response = await this.serviceHelper.PostRequest(
					serializedObj,
					"/api/DeleteOrderAssignmentRequest" + "?orderAssignmentRequestId=" + OrderAssignmentRequestId.ToString() + "&orderId=" + OrderIdForAssignedEmployee + "&employeeId=" +EmployeeId,
					isHeader: true,
					token: accessToken);
				if (response.IsSuccess)
				{

					if (response.Data is not null)
					{
						var responseData = JsonConvert.DeserializeObject<DeleteEmployeeNameReponseModel>(response.Data);
						 deleteemployeeResponse = responseData;

					}


				}

			}
			catch (Exception ex)
			{
				Crashes.TrackError(ex);
			}

			return deleteemployeeResponse;
		}
		public async Task<SendMailResponseModel >SendMailToEmployee(SendMailRequestModel sendmailrequest )
		{
            SendMailResponseModel editResponse = null;
            try
            {
                var accessToken = Utility.GetAccessToken();
                var serializedobj = JsonConvert.SerializeObject(sendmailrequest);
                var response = await this.serviceHelper.PostRequest(serializedobj, "/api/SendCustomerMail", true, accessToken).ConfigureAwait(true);
                if (response.IsSuccess)
                {
                    // There is no Data null check here, unlike the other methods; a null Data
                    // makes DeserializeObject throw, and the catch still leaves the result null.
                    var responseData = JsonConvert.DeserializeObject<SendMailResponseModel>(response.Data);
                    editResponse = responseData;
                }

            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            return editResponse;
        }



    }
}
