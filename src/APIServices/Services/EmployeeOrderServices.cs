/*
 * Sends the app's order and container requests to a web API and turns each reply into a typed
 * model. Each method builds a relative URI, or serializes a request object to JSON. It reads an
 * access token from Helper.Utility and sends the call through the shared ServiceHelpers object. It
 * then deserializes the reply's Data string with Newtonsoft.Json. Methods share no state except
 * the helper reference and do not depend on each other, so callers can use them in any order.
 * Every method returns null when the call is not successful, when Data is null, or when any
 * exception is thrown, so callers must handle a null result.
 */
using BELVEVAN.APIServices.APIModels.RequestModels;
using BELVEVAN.APIServices.APIModels.ResponseModels;
using BELVEVAN.APIServices.Interface;
using BELVEVAN.Helper;
using BELVEVAN.Models;
using BELVEVAN.Model.EmployeeModel;
using Microsoft.Maui.Controls;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Microsoft.AppCenter.Crashes;
using Microsoft.Maui.Storage;

namespace BELVEVAN.APIServices.Services
{
	/// <summary>
	/// EmployeeOrderServices services for sending api requests
	/// </summary>
	public class EmployeeOrderServices : IEmployeeOrderServices
	{
		/// <summary>
		/// Helper that does the actual GET, POST and photo upload calls; it is set once in the
		/// constructor and used by every method below.
		/// </summary>
		ServiceHelpers serviceHelper;
		public EmployeeOrderServices()
		{
			// Takes whatever object the static Instance property returns when this service is
			// constructed, so each later request goes through that same helper.
			serviceHelper = ServiceHelpers.Instance;
		}

        /// <summary>
        /// This method is used to get data for Container Driver check in the order
        /// </summary>
        /// <param name="containerId"></param>
        /// <param name="orderId"></param>
        /// <returns></returns>
        public async Task<CheckInDetailsModel> GetCheckInDetails(string containerId, string orderId, int employeeID)
		{
			// Starts as null and is replaced only after a successful response with non-null Data,
			// so a null return covers failed requests, empty data and caught exceptions alike.
			CheckInDetailsModel getOrderPIResponse = null;
			try
			{
				// The query is built by plain concatenation and values go in exactly as passed,
				// with employeeID formatted as an int; for example containerId "12", orderId "34"
				// and employeeID 5 give
				// "/api/GetContainerCheckInDetailsUpdated?orderContainerId=12&orderId=34&employeeId=5".
				string requestUri = "/api/GetContainerCheckInDetailsUpdated?orderContainerId=" + containerId + "&orderId=" + orderId + "&employeeId=" + employeeID;
				// The token is read on every call rather than kept in a field.
				string accessToken = Helper.Utility.GetAccessToken();
				ResponseModel response = await serviceHelper.GetRequest(requestUri, true, accessToken);
				// A response marked unsuccessful is not inspected further and the method falls
				// through to return null.
				if (response.IsSuccess)
				{
					if (response.Data != null)
					{
						// If Data holds JSON that does not fit the model, Newtonsoft throws and
						// the catch below turns that into a null result.
						CheckInDetailsModel loadResponse = JsonConvert.DeserializeObject<CheckInDetailsModel>(response.Data);
						getOrderPIResponse = loadResponse;
					}
				}
			}
			catch (Exception ex)
			{
				// Network, helper and deserialization exceptions are reported to App Center and
				// then swallowed, so the caller never sees the exception, only the null return.
				Crashes.TrackError(ex);
			}
			return getOrderPIResponse;
		}

        /// <summary>
        /// This method is used to driver checked in
        /// </summary>
        /// <param name="checkedInRequest"></param>
        /// <returns></returns>
        public async Task<CheckedInResponse> ContainerCheckIn(CheckedInRequest checkedInRequest)
		{
			// Stays null unless the check-in POST succeeds and returns data.
			CheckedInResponse checkedInResponse = null;
			try
			{
				string accessToken = Helper.Utility.GetAccessToken();
				// The whole request object is serialized with default Newtonsoft settings and sent
				// as the POST body.
				string strData = JsonConvert.SerializeObject(checkedInRequest);
				// PostRequest takes the JSON body first and the endpoint second, which is the
				// reverse of the URI-first order used by GetRequest.
				var response = await serviceHelper.PostRequest(strData, "/api/ContainerCheckInUpdated", true, accessToken);

				if (response.IsSuccess)
				{
					if (response.Data != null)
					{
						CheckedInResponse responseData = JsonConvert.DeserializeObject<CheckedInResponse>(response.Data);
						checkedInResponse = responseData;
					}
				}
			}
			catch (Exception ex)
			{
				Crashes.TrackError(ex);
			}
			return checkedInResponse;
		}

        /// <summary>
        /// This method is used to get get Container Check-In data in order details screen
        /// </summary>
        /// <param name="containerId"></param>
        /// <param name="orderId"></param>
        /// <returns></returns>
        public async Task<CheckInDataResponse> GetCheckedInData(string containerId, string orderId, int employeeID)
		{
			CheckInDataResponse getOrderPIResponse = null;
			try
			{
				// Same three query values as the check-in details call, sent to a different
				// endpoint that supplies data for the order details screen.
				string requestUri = "/api/CheckedInDataUpdated?orderContainerId=" + containerId + "&orderId=" + orderId + "&employeeId=" + employeeID;
				string accessToken = Helper.Utility.GetAccessToken();
				ResponseModel response = await serviceHelper.GetRequest(requestUri, true, accessToken);
				if (response.IsSuccess)
				{
					if (response.Data != null)
					{
						CheckInDataResponse loadResponse = JsonConvert.DeserializeObject<CheckInDataResponse>(response.Data);
						getOrderPIResponse = loadResponse;
					}
				}
			}
			catch (Exception ex)
			{
				Crashes.TrackError(ex);
			}
			return getOrderPIResponse;
		}

        /// <summary>
        /// This method is used to get data for container check - out screen
        /// </summary>
        /// <param name="containerId"></param>
        /// <param name="orderId"></param>
        /// <param name="count"></param>
        /// <param name="containerNumber"></param>
        /// <param name="orderContainerItemId"></param>
        /// <param name="orderCheckInId"></param>
        /// <param name="checkInTime"></param>
        /// <returns></returns>
        public async Task<CheckOutDataResponse> GetCheckOutData(string containerId, string orderId, string count, string containerNumber, string orderContainerItemId, string orderCheckInId, string checkInTime, int employeeID)
		{
			CheckOutDataResponse getOrderPIResponse = null;
			try
			{
				// Query keys here start with capitals (OrderContainerId, EmployeeId), unlike the
				// lower-case keys in the other GET calls. Each value, including checkInTime, is
				// appended exactly as the caller formatted it.
				string requestUri = "/api/GetCheckOutDataUpdated?OrderContainerId=" + containerId + "&OrderId=" + orderId + "&ContainerNumber=" + containerNumber + "&OrderContainerItemId=" + orderContainerItemId + "&OrderCheckInId=" + orderCheckInId + "&CheckInTime=" + checkInTime + "&EmployeeId=" + employeeID;
				string accessToken = Helper.Utility.GetAccessToken();
				ResponseModel response = await serviceHelper.GetRequest(requestUri, true, accessToken);
				if (response.IsSuccess)
				{
					if (response.Data != null)
					{
						CheckOutDataResponse loadResponse = JsonConvert.DeserializeObject<CheckOutDataResponse>(response.Data);
						getOrderPIResponse = loadResponse;
					}
				}
			}
			catch (Exception ex)
			{
				Crashes.TrackError(ex);
			}
			return getOrderPIResponse;
		}

        /// <summary>
        /// This method is used to updated container check- out images
        /// </summary>
        /// <param name="photoDatas"></param>
        /// <param name="note"></param>
        /// <returns></returns>
        public async Task<UploadImageResponse> UploadImage(string orderCheckInId, List<ImageModel> photoDatas, string note) 
        {
            // Null unless the upload succeeds and the server returns data.
            UploadImageResponse getOrderPIResponse = null;
            try
            {
                var token = Helper.Utility.GetAccessToken();
                // The upload goes through UploadPhotos, which receives the check-in id, a freshly
                // read token, the photo list, the endpoint, the literal 0 and the note in that
                // order. The reply is handled like the other calls.
                ResponseModel response = await serviceHelper.UploadPhotos(orderCheckInId, Helper.Utility.GetAccessToken(), photoDatas, "/api/UploadCheckOutImages", 0, note);
                if (response.IsSuccess)
                {
                    if (response.Data != null)
                    {
                        // The upload reply is expected to hold UploadImageResponse JSON; anything
                        // else ends in the catch and a null return.
                        UploadImageResponse loadResponse = JsonConvert.DeserializeObject<UploadImageResponse>(response.Data);
                        getOrderPIResponse = loadResponse;
                    }
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            return getOrderPIResponse;
        }

        /// <summary>
        /// This method is used to completed Container Check - out
        /// </summary>
        /// <param name="checkOutRequest"></param>
        /// <returns></returns>
        public async Task<CheckOutResponse> FinalCheckOutItem(CheckOutRequest checkOutRequest)
        {
            // Null unless the final check-out POST succeeds with data.
            CheckOutResponse checkOutResponse = null;
            try
            {
                var token = Helper.Utility.GetAccessToken();
                string strData = JsonConvert.SerializeObject(checkOutRequest);
                // Posts the serialized CheckOutRequest to CheckOutItem, using the token read just
                // above.
                ResponseModel response = await serviceHelper.PostRequest(strData, "/api/CheckOutItem", true, token);
                if (response.IsSuccess)
                {
                    if (response.Data != null)
                    {
                        CheckOutResponse loadResponse = JsonConvert.DeserializeObject<CheckOutResponse>(response.Data);
                        checkOutResponse = loadResponse;
                    }
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            return checkOutResponse;
        }

        /// <summary>
        /// This method is used to join the previous checked in container
        /// </summary>
        /// <param name="checkedInRequest"></param>
        /// <returns></returns>
        public async Task<JoinContainerResponse> JoinContainerCheckIn(JoinContainerRequest checkedInRequest)
        {
            // Null unless the join request succeeds and returns data.
            JoinContainerResponse joinContainerResponse = null;
            try
            {
                string accessToken = Helper.Utility.GetAccessToken();
                string strData = JsonConvert.SerializeObject(checkedInRequest);
                // Despite the parameter name, the body is a JoinContainerRequest, posted to the
                // join endpoint.
                var response = await serviceHelper.PostRequest(strData, "/api/JoinCheckedInOrderItemNew", true, accessToken);

                if (response.IsSuccess)
                {
                    if (response.Data != null)
                    {
                        JoinContainerResponse responseData = JsonConvert.DeserializeObject<JoinContainerResponse>(response.Data);
                        joinContainerResponse = responseData;
                    }
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            return joinContainerResponse;
        }

        /// <summary>
        /// This method is used to get Branch list for superAdmin
        /// </summary>
        /// <returns></returns>
        public async Task<GetAllBranchModel> GetBranchForSuperAdmin()
        {
            // Null unless the branch list call succeeds with data.
            GetAllBranchModel getBranchResponse = null;
            try
            {
                string accessToken = Helper.Utility.GetAccessToken();
                // This GET carries no query parameters; only the token scopes the result.
                var response = await serviceHelper.GetRequest("/api/GetAllBranch", true, accessToken);

                if (response.IsSuccess)
                {
                    if (response.Data != null)
                    {
                        // The whole branch list is deserialized in one step into
                        // GetAllBranchModel.
                        GetAllBranchModel responseData = Newtonsoft.Json.JsonConvert.DeserializeObject<GetAllBranchModel>(response.Data);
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

        /// <summary>
        /// This method is used to get Companies based of Branch Id 
        /// </summary>
        /// <param name="LocationId"></param>
        /// <returns></returns>
        public async Task<GetAllCompanyDetailsResponsemodel> GetCompanyListByBranchId(int LocationId)
        {
            // Null unless the company lookup succeeds with data.
            GetAllCompanyDetailsResponsemodel getcompanyResponse = null;
            try
            {
                string accessToken = Helper.Utility.GetAccessToken();
                // LocationId is appended as an int under the LocationID key, for example 7 gives
                // "/api/GetCompaniesByLocationId?LocationID=7".
                var response = await serviceHelper.GetRequest("/api/GetCompaniesByLocationId?LocationID=" + LocationId, true, accessToken);

                if (response.IsSuccess)
                {
                    if (response.Data != null)
                    {
                        GetAllCompanyDetailsResponsemodel responseData = Newtonsoft.Json.JsonConvert.DeserializeObject<GetAllCompanyDetailsResponsemodel>(response.Data);
                        getcompanyResponse = responseData;
                    }
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            return getcompanyResponse;
        }

        /// <summary>
        /// This method is used to get EditOrder details
        /// </summary>
        /// <param name="orderId"></param>
        /// <param name="pageType"></param>
        /// <returns></returns>
        public async Task<EditOrderResponse> GetEditOrderData(string orderId, int pageType)
        {
            EditOrderResponse getEditOrder = null;
            try
            {
                // Filled by the branch below. Every path assigns it, so the empty default is never
                // sent.
                string request = string.Empty;
                //check the order of container is edit order or add order
                if (pageType == 0)
                {
                    // pageType 0 selects the edit form and is the only case that uses orderId, for
                    // example "/api/EditOrder?orderId=34".
                    request = "/api/EditOrder?orderId=" + orderId;
                }
                else
                {
                    // Any pageType other than 0 (1, 2, -1 and so on) requests the add-order data
                    // and ignores orderId.
                    request = "/api/AddOrder";
                }
                string accessToken = Helper.Utility.GetAccessToken();

                //call the Get api
                var response = await serviceHelper.GetRequest(request, true, accessToken);

                if (response.IsSuccess)
                {
                    if (response.Data != null)
                    {
                        // Both the edit and the add endpoints are read into the same
                        // EditOrderResponse model.
                        EditOrderResponse loadResponse = Newtonsoft.Json.JsonConvert.DeserializeObject<EditOrderResponse>(response.Data);
                        getEditOrder = loadResponse;
                    }
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            return getEditOrder;
        }

        /// <summary>
        /// This method is used to get EditOrder details based of Branch
        /// </summary>
        /// <param name="orderId"></param>
        /// <param name="LocationId"></param>
        /// <param name="pageType"></param>
        /// <returns></returns>
        public async Task<EditOrderResponse> GetEditOrderDataByBranchId(string orderId, int LocationId, int pageType)
        {
            // Null unless the selected endpoint succeeds with data.
            EditOrderResponse getEditOrder = null;
            try
            {
                string request = string.Empty;
                //check the order of container is edit order or add order
                if (pageType == 0)
                {
                    // The edit case matches GetEditOrderData exactly and does not use LocationId.
                    request = "/api/EditOrder?orderId=" + orderId;
                }
                else
                {
                    // In the add case the branch is passed as locationID, so pageType 1 with
                    // LocationId 3 requests "/api/AddOrder?locationID=3". This differs from
                    // GetEditOrderData, which sends AddOrder with no query.
                    request = "/api/AddOrder?locationID=" + LocationId;
                }
                string accessToken = Helper.Utility.GetAccessToken();

                //call the Get api
                var response = await serviceHelper.GetRequest(request, true, accessToken);

                if (response.IsSuccess)
                {
                    if (response.Data != null)
                    {
                        EditOrderResponse loadResponse = Newtonsoft.Json.JsonConvert.DeserializeObject<EditOrderResponse>(response.Data);
                        getEditOrder = loadResponse;
                    }
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            return getEditOrder;
        }

		#region NEW ORDER SERVICES

		/// <summary>
		/// Saves an order by posting the serialized AddOrderRequest and returns the parsed reply,
		/// or null on any failure.
		/// </summary>
		public async Task<AddUpdateOrderResponse> AddUpdateOrder(AddOrderRequest addOrderRequest, int requestType)
		{
			AddUpdateOrderResponse addEditOrderResponse = null;
			try
			{
				// Only requestType 1 selects the save endpoint; any other value (0, 2 and so on)
				// posts to the edit endpoint. The edit endpoint has the same path that
				// GetEditOrderData reads with GET.
				string saveEndpoint = requestType == 1 ? "/api/SaveOrder" : "/api/EditOrder";
				string accessToken = Helper.Utility.GetAccessToken();
				// The request object is sent whole as the JSON body, so all of its serialized
				// properties go to the server.
				string json = JsonConvert.SerializeObject(addOrderRequest);
				var response = await serviceHelper.PostRequest(json, saveEndpoint, true, accessToken);
				if (response.IsSuccess)
				{
					if (response.Data != null)
					{
						AddUpdateOrderResponse loadResponse = JsonConvert.DeserializeObject<AddUpdateOrderResponse>(response.Data);
						addEditOrderResponse = loadResponse;
					}
				}
			}
			catch (Exception ex)
			{
				Crashes.TrackError(ex);
			}
			return addEditOrderResponse;
		}

		public async Task<CompanyContainerListResponse> GetCompanyContainerList(int customerID)
		{
			// Null unless the container list call succeeds with data.
			CompanyContainerListResponse addEditOrderResponse = null;

			try
			{
				string accessToken = Helper.Utility.GetAccessToken();
				// The customerID argument is sent under the companyId key, for example 9 gives
				// "/api/GetCompanyContainers?companyId=9".
				var response = await serviceHelper.GetRequest("/api/GetCompanyContainers?companyId=" + customerID, true, accessToken);

				if (response.IsSuccess)
				{
					if (response.Data != null)
					{
						CompanyContainerListResponse loadResponse = JsonConvert.DeserializeObject<CompanyContainerListResponse>(response.Data);
						addEditOrderResponse = loadResponse;
					}
				}
			}
			catch (Exception ex)
			{
				Crashes.TrackError(ex);
			}
			return addEditOrderResponse;
		}

		public async Task<CompanyDepartmentListResponse> GetCompanyDepartmentList(int customerID)
		{
			// Null unless the department list call succeeds with data.
			CompanyDepartmentListResponse addEditOrderResponse = null;

			try
			{
				string accessToken = Helper.Utility.GetAccessToken();
				// The endpoint path is used exactly as spelled, with customerID again sent as
				// companyId.
				var response = await serviceHelper.GetRequest("/api/GetCompanyDepartmentes?companyId=" + customerID, true, accessToken);

				if (response.IsSuccess)
				{
					if (response.Data != null)
					{
						CompanyDepartmentListResponse loadResponse = JsonConvert.DeserializeObject<CompanyDepartmentListResponse>(response.Data);
						addEditOrderResponse = loadResponse;
					}
				}
			}
			catch (Exception ex)
			{
				Crashes.TrackError(ex);
			}

			// Returns the parsed department list, or null if the call failed, returned no data or
			// threw.
			return addEditOrderResponse;
		}

		#endregion
	}
}
