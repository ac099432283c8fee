/*
 * Wraps the branch-admin dashboard's REST endpoints as async calls. Each method reads the current
 * access token from Utility, builds a path with query parameters and sends a GET or POST through
 * the ServiceHelpers object held since construction. It then deserializes the string payload with
 * Newtonsoft.Json into a response model. No state besides that helper is shared, so the methods
 * can be called in any order. Exceptions thrown inside each method are reported through
 * Crashes.TrackError and swallowed, so callers learn of failure only from the return value: null
 * for most methods, a default-constructed model for some, and false for the two bool methods.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using BELVEVAN.APIServices.APIModels;
using BELVEVAN.APIServices.APIModels.RequestModels;
using BELVEVAN.APIServices.APIModels.ResponseModels;
using BELVEVAN.APIServices.Interface;
using BELVEVAN.Helper;
using BELVEVAN.Model;
using BELVEVAN.Model.EmployeeModel;
using Newtonsoft.Json;
using BELVEVAN.Models;
using Microsoft.AppCenter.Crashes;

namespace BELVEVAN.APIServices.Services
{
    /// <summary>
    /// Most public methods follow the same steps (token, request, check, deserialize, catch) and
    /// differ only in endpoint, verb, body and the fallback value; UploadDocImage instead goes
    /// through AddDocumentEmployee.
    /// </summary>
    public class BranchAdminDashboardServices : IBranchAdminDashboardServices
    {
        /// <summary>
        /// Assigned once in the constructor and used by every request; no method reassigns it.
        /// </summary>
        private ServiceHelpers serviceHelper;
        public BranchAdminDashboardServices()
        {
            // ServiceHelpers.Instance is read only here, so an existing object keeps the helper it
            // got at construction.
            serviceHelper = ServiceHelpers.Instance;
        }

        /// <summary>
        /// Sends a cancellation reason for an order. The order, reason and sub-reason ids travel in
        /// the query string, and the body carries an AcceptOrDeclineRequest with only OrderId set.
        /// Returns the parsed DeleteCustomerOrderResponse, or null when the call fails, the payload
        /// is null or anything throws.
        /// </summary>
        public async Task<DeleteCustomerOrderResponse> UpdateCancelledReason(int orderId, int reasonId, int subReasonId)
        {
            // Stays null unless a successful reply with a payload is parsed, so null is the
            // caller's only failure signal.
            DeleteCustomerOrderResponse cancelledReasonResponse = null;

            try
            {
                var acceptedOrRejectedRequest = new AcceptOrDeclineRequest();
                acceptedOrRejectedRequest.OrderId = Convert.ToInt32(orderId);

                var accessToken = Utility.GetAccessToken();

                string jsonString = JsonConvert.SerializeObject(acceptedOrRejectedRequest);
                // The sub-reason key is spelled subreasonId. Example: orderId 15, reasonId 2,
                // subReasonId 7 gives
                // /api/UpdateCancelledReason?orderId=15&reasonId=2&subreasonId=7.
                var response = await serviceHelper.PostRequest(jsonString, $"/api/UpdateCancelledReason?orderId={orderId}&reasonId={reasonId}&subreasonId={subReasonId}", true, accessToken);

                // Both conditions are needed: a successful status with a null payload counts as
                // failure and leaves the result null, and it keeps a null string away from
                // DeserializeObject, which throws on null input.
                if (response.IsSuccess && response.Data != null)
                {
                    var details = JsonConvert.DeserializeObject<DeleteCustomerOrderResponse>(response.Data);
                    cancelledReasonResponse = details;
                }
            }
            catch (Exception ex)
            {
                // Reports the handled exception to App Center, then falls through to return
                // whatever was assigned before the throw, here null.
                Crashes.TrackError(ex);
            }

            return cancelledReasonResponse;
        }

        /// <summary>
        /// Fetches the sub-reasons under one reason id. It returns the same
        /// ReasonAndSubReasonResponse model as GetReason, or null on failure.
        /// </summary>
        public async Task<ReasonAndSubReasonResponse> GetSubReason(int reasonId)
        {
            ReasonAndSubReasonResponse getReason = null;
            try
            {
                var url = $"/api/GetSubReason?reasonId={reasonId}";
                var accessToken = Utility.GetAccessToken();

                // Data is the raw JSON string from the helper and is parsed only when IsSuccess is
                // set and it is non-null.
                var response = await serviceHelper.GetRequest(url, true, accessToken);
                if (response.IsSuccess && response.Data != null)
                {
                    var details = JsonConvert.DeserializeObject<ReasonAndSubReasonResponse>(response.Data);
                    getReason = details;
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            return getReason;
        }

        /// <summary>
        /// Posts the employee list as the JSON body, with the order and location ids in the query.
        /// Returns true only when the status is success and some payload came back; the payload's
        /// content is not inspected.
        /// </summary>
        public async Task<bool> AssignOrderToEmployees(int orderId, int locationId, List<BELVEVAN.APIServices.APIModels.ResponseModels.AssignOrderEmployeeModel> assignOrderEmployees)
        {
            bool IsSuccessful = false;

            try
            {
                var accessToken = Utility.GetAccessToken();

                // An empty list serializes to [] and a null list to the JSON literal null; either
                // is sent as is.
                string jsonString = JsonConvert.SerializeObject(assignOrderEmployees);
                // Example: orderId 10 and locationId 3 post the list to
                // /api/SendOrderRequestToEmployee?orderId=10&locationId=3.
                var response = await serviceHelper.PostRequest(jsonString, $"/api/SendOrderRequestToEmployee?orderId={orderId}&locationId={locationId}", true, accessToken);

                if (response.IsSuccess && response.Data != null)
                {
                    IsSuccessful = true;
                }

            }
            catch (Exception ex)
            {
                // A throw from any step, including token lookup or serialization, leaves
                // IsSuccessful false.
                Crashes.TrackError(ex);
            }

            return IsSuccessful;
        }

        /// <summary>
        /// Stores an order's minimum and required employee counts; all three values go in the query
        /// string.
        /// </summary>
        public async Task<bool> SetOrderMinAndReqCount(int orderID, int minimumCount, int requiredCount)
        {
            bool IsSuccessful = false;

            try
            {
                var accessToken = Utility.GetAccessToken();

                // SerializeObject(null) yields the text null, so the POST body is the JSON null
                // literal.
                string jsonString = JsonConvert.SerializeObject(null);
                var response = await serviceHelper.PostRequest(jsonString, $"/api/UpdateOrderCounts?orderId={orderID}&minEmployeeCount={minimumCount}&reqEmployeeCount={requiredCount}", true, accessToken);

                // Unlike most methods here, only the status is checked, so an empty or null
                // payload still returns true.
                if (response.IsSuccess)
                {
                    IsSuccessful = true;
                }

            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }

            return IsSuccessful;
        }

        /// <summary>
        /// Reads back the counts set by SetOrderMinAndReqCount. When the request fails or throws,
        /// the caller gets the default-constructed model rather than null.
        /// </summary>
        public async Task<OrderMinAndReqCountResponse> GetOrderMinAndReqCount(int orderID)
        {
            OrderMinAndReqCountResponse countResponse = new OrderMinAndReqCountResponse();
            try
            {
                var accessToken = Utility.GetAccessToken();

                var response = await serviceHelper.GetRequest($"/api/GetOrderMinAndReqCount?orderId={orderID}", true, accessToken);
                if (response.IsSuccess && response.Data != null)
                {
                    // A payload of the JSON literal null deserializes to null and replaces the
                    // default object.
                    countResponse = JsonConvert.DeserializeObject<OrderMinAndReqCountResponse>(response.Data);
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }

            return countResponse;
        }

        /// <summary>
        /// Fetches the branch for the admin; no parameters go with the request, so the result
        /// depends only on the token and server state. Returns null on failure.
        /// </summary>
        public async Task<AssignedBranchForBranchAdminResponseModel> GetBranchForAdmin()
        {
            AssignedBranchForBranchAdminResponseModel getBranchResponse = null;
            try
            {
                var accessToken = Utility.GetAccessToken();

                var response = await serviceHelper.GetRequest($"/api/GetBranchByAdmin", true, accessToken);
                if (response.IsSuccess && response.Data != null)
                {
                    var details = JsonConvert.DeserializeObject<AssignedBranchForBranchAdminResponseModel>(response.Data);
                    getBranchResponse = details;
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            return getBranchResponse;
        }

        /// <summary>
        /// Follows the same pattern as GetBranchForAdmin but calls /api/GetBranch and returns a
        /// default-constructed GetBranchResponseModel instead of null when the call fails.
        /// </summary>
        public async Task<GetBranchResponseModel> GetBranchList()
        {
            GetBranchResponseModel data = new GetBranchResponseModel();
            try
            {
                var accessToken = Utility.GetAccessToken();

                var response = await serviceHelper.GetRequest($"/api/GetBranch", true, accessToken);
                if (response.IsSuccess && response.Data != null)
                {
                    data = JsonConvert.DeserializeObject<GetBranchResponseModel>(response.Data);
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }

            return data;
        }

        /// <summary>
        /// Lists unassigned orders filtered by date range, search text and company. Only
        /// searchValue passes through CustomerServices.EscapeQueryValue; the date strings are
        /// inserted as given, so they must already be query-safe.
        /// </summary>
        public async Task<UnassignedAndUnacceptedResponse> GetUnassignedOrders(string searchValue, string startDate, string endDate, int companyID)
        {
            UnassignedAndUnacceptedResponse unassignedResponse = new UnassignedAndUnacceptedResponse();
            try
            {
                var accessToken = Utility.GetAccessToken();

                // The offset from Utility.GetTimeZone is joined by concatenation after the
                // interpolated part, so timeZoneOffset is always the last parameter, e.g.
                // ...&CompanyID=3&timeZoneOffset=<offset>.
                var response = await serviceHelper.GetRequest($"/api/GetUnassignedOrders?StartDate={startDate}&EndDate={endDate}&SearchValue={CustomerServices.EscapeQueryValue(searchValue)}&CompanyID={companyID}&timeZoneOffset=" + Utility.GetTimeZone(), true, accessToken);
                if (response.IsSuccess && response.Data != null)
                {
                    unassignedResponse = JsonConvert.DeserializeObject<UnassignedAndUnacceptedResponse>(response.Data);
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }

            return unassignedResponse;
        }

        /// <summary>
        /// Calls the GetCancelledAndMissedOrders endpoint and returns a default-constructed
        /// CancelledResponse on failure. LocationId is a string, so a null or empty value produces
        /// LocationID= with nothing after it.
        /// </summary>
        public async Task<CancelledResponse> GetCancelledOrders(string searchValue, string startDate, string endDate, int companyID, string LocationId)
        {
            CancelledResponse cancelledResponse = new CancelledResponse();
            try
            {
                var accessToken = Utility.GetAccessToken();

                // Unlike GetUnassignedOrders, this query adds LocationID, placed before CompanyID.
                var response = await serviceHelper.GetRequest($"/api/GetCancelledAndMissedOrders?StartDate={startDate}&EndDate={endDate}&SearchValue={CustomerServices.EscapeQueryValue(searchValue)}&LocationID={LocationId}&CompanyID={companyID}&timeZoneOffset=" + Utility.GetTimeZone(), true, accessToken);
                if (response.IsSuccess && response.Data != null)
                {
                    cancelledResponse = JsonConvert.DeserializeObject<CancelledResponse>(response.Data);
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }

            return cancelledResponse;
        }

        /// <summary>
        /// Shares the UnassignedAndUnacceptedResponse model with GetUnassignedOrders but takes
        /// companyID as a string and adds LocationID. A null companyID or LocationId becomes an
        /// empty value in the query, since null interpolates as empty text.
        /// </summary>
        public async Task<UnassignedAndUnacceptedResponse> GetUnacceptedOrders(string searchValue, string startDate, string endDate, string companyID, string LocationId)
        {
            UnassignedAndUnacceptedResponse unacceptedOrdersResponse = new UnassignedAndUnacceptedResponse();
            try
            {
                var accessToken = Utility.GetAccessToken();

                var response = await serviceHelper.GetRequest($"/api/GetUnacceptedOrders?StartDate={startDate}&EndDate={endDate}&SearchValue={CustomerServices.EscapeQueryValue(searchValue)}&CompanyID={companyID}&LocationID={LocationId}&timeZoneOffset=" + Utility.GetTimeZone(), true, accessToken);
                if (response.IsSuccess && response.Data != null)
                {
                    unacceptedOrdersResponse = JsonConvert.DeserializeObject<UnassignedAndUnacceptedResponse>(response.Data);
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }

            return unacceptedOrdersResponse;
        }

        /// <summary>
        /// Builds the query in two steps. url holds everything after StartDate=, beginning with the
        /// bare startDate value, and the request line adds the /api/GetInprocessOrders?StartDate=
        /// prefix. Any reordering inside url must keep the start date first, or the prefix would
        /// attach to the wrong value.
        /// </summary>
        public async Task<InProcAndCompOrderResponse> GetInProcessOrder(string startDate, string endDate, string searchKey, int companyID, string LocationId)
        {
            InProcAndCompOrderResponse inProcAndCompOrderResponse = null;
            try
            {
                // Example: startDate a, endDate b, searchKey x, company 4 and location 9 give
                // a&EndDate=b&SearchValue=<escaped
                // x>&CompanyID=4&LocationID=9&timeZoneOffset=<offset>, so the final path is
                // /api/GetInprocessOrders?StartDate=a&EndDate=b&....
                var url = $"{startDate}&EndDate={endDate}&SearchValue={CustomerServices.EscapeQueryValue(searchKey)}&CompanyID={companyID}&LocationID={LocationId}&timeZoneOffset=" + Utility.GetTimeZone();

                var accessToken = Utility.GetAccessToken();

                var response = await serviceHelper.GetRequest($"/api/GetInprocessOrders?StartDate={url}", true, accessToken);
                if (response.IsSuccess && response.Data != null)
                {
                    var details = JsonConvert.DeserializeObject<InProcAndCompOrderResponse>(response.Data);
                    inProcAndCompOrderResponse = details;
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            return inProcAndCompOrderResponse;
        }

        /// <summary>
        /// Matches GetInProcessOrder except for the GetCompletedOrders endpoint, including the
        /// split where url starts with the bare startDate. Both return InProcAndCompOrderResponse,
        /// or null on failure.
        /// </summary>
        public async Task<InProcAndCompOrderResponse> GetCompletedOrder(string startDate, string endDate, string searchKey, int companyID, string LocationId)
        {
            InProcAndCompOrderResponse inProcAndCompOrderResponse = null;
            try
            {
                var url = $"{startDate}&EndDate={endDate}&SearchValue={CustomerServices.EscapeQueryValue(searchKey)}&CompanyID={companyID}&LocationID={LocationId}&timeZoneOffset=" + Utility.GetTimeZone();

                var accessToken = Utility.GetAccessToken();

                var response = await serviceHelper.GetRequest($"/api/GetCompletedOrders?StartDate={url}", true, accessToken);
                if (response.IsSuccess && response.Data != null)
                {
                    var details = JsonConvert.DeserializeObject<InProcAndCompOrderResponse>(response.Data);
                    inProcAndCompOrderResponse = details;
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            return inProcAndCompOrderResponse;
        }

        /// <summary>
        /// Here url is a complete query string starting with searchValue, so the request line only
        /// adds a question mark. The first three keys start lower case while CompanyID and
        /// LocationID do not.
        /// </summary>
        public async Task<ApprovedOrderResponse> GetApprovedOrdersUpdated(string searchKey, string startDate, string endDate, int companyID, string LocationId)
        {
            ApprovedOrderResponse approvedOrderResponse = null;
            try
            {
                // Example: searchKey x, dates a and b, company 2 and location 5 give
                // /api/GetApprovedOrdersUpdated?searchValue=<escaped
                // x>&startDate=a&endDate=b&CompanyID=2&LocationID=5&timeZoneOffset=<offset>.
                var url = $"searchValue={CustomerServices.EscapeQueryValue(searchKey)}&startDate={startDate}&endDate={endDate}&CompanyID={companyID}&LocationID={LocationId}&timeZoneOffset=" + Utility.GetTimeZone();

                var accessToken = Utility.GetAccessToken();

                var response = await serviceHelper.GetRequest($"/api/GetApprovedOrdersUpdated?{url}", true, accessToken);
                if (response.IsSuccess && response.Data != null)
                {
                    var details = JsonConvert.DeserializeObject<ApprovedOrderResponse>(response.Data);
                    approvedOrderResponse = details;
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            return approvedOrderResponse;
        }

        /// <summary>
        /// Fetches details of one completed order for a container item and container number. All
        /// three arguments are strings inserted as given, so each must already be query-safe.
        /// Returns null on failure.
        /// </summary>
        public async Task<CompletedOrder> GetCompletedOrderDetails(string orderId, string orderContainerItemId, string containerNumber)
        {
            CompletedOrder completedOrder = null;
            try
            {
                var url = $"/api/GetCompletedOrderDetails?orderId={orderId}&orderContainerItemId={orderContainerItemId}&containerNumber={containerNumber}";

                var accessToken = Utility.GetAccessToken();

                var response = await serviceHelper.GetRequest($"{url}", true, accessToken);
                if (response.IsSuccess && response.Data != null)
                {
                    var details = JsonConvert.DeserializeObject<CompletedOrder>(response.Data);
                    completedOrder = details;
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            return completedOrder;
        }

        /// <summary>
        /// Loads the access list from GetAdminAccessList, where the token is the only input.
        /// Returns null when the request fails, the payload is null or parsing throws.
        /// </summary>
        public async Task<AccessListResponseModel> GetUserPermissions()
        {
            AccessListResponseModel accesspermissions = null;
            try
            {
                var accessToken = Utility.GetAccessToken();

                var response = await serviceHelper.GetRequest($"/api/GetAdminAccessList", true, accessToken);
                if (response.IsSuccess && response.Data != null)
                {
                    var details = JsonConvert.DeserializeObject<AccessListResponseModel>(response.Data);
                    accesspermissions = details;
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            return accesspermissions;
        }

        /// <summary>
        /// Queries check-in state for one order; orderId is a string placed in the query as given,
        /// and null on failure.
        /// </summary>
        public async Task<IsCheckInResponse> IsCheckIn(string orderId)
        {
            IsCheckInResponse isCheckInResponse = null;
            try
            {
                var url = $"/api/IsCheckIn?orderId={orderId}";

                var accessToken = Utility.GetAccessToken();

                var response = await serviceHelper.GetRequest(url, true, accessToken);
                if (response.IsSuccess && response.Data != null)
                {
                    var details = JsonConvert.DeserializeObject<IsCheckInResponse>(response.Data);
                    isCheckInResponse = details;
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            return isCheckInResponse;
        }


        /// <summary>
        /// Loads the top-level reason list with no parameters and returns the same
        /// ReasonAndSubReasonResponse shape that GetSubReason uses.
        /// </summary>
        public async Task<ReasonAndSubReasonResponse> GetReason()
        {
            ReasonAndSubReasonResponse getReason = null;
            try
            {
                var url = "/api/GetReason";
                var accessToken = Utility.GetAccessToken();

                var response = await serviceHelper.GetRequest(url, true, accessToken);
                if (response.IsSuccess && response.Data != null)
                {
                    var details = JsonConvert.DeserializeObject<ReasonAndSubReasonResponse>(response.Data);
                    getReason = details;
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            return getReason;
        }

        /// <summary>
        /// Approves an order by POSTing to ApproveOrder with orderId in the query and again as the
        /// body.
        /// </summary>
        public async Task<ApprovedCustomerOrderResponse> ApproveCustomerOrder(string orderId)
        {
            ApprovedCustomerOrderResponse approvedCustomerOrderResponse = null;
            try
            {
                var url = $"/api/ApproveOrder?orderId={orderId}";

                var accessToken = Utility.GetAccessToken();

                // Serializing a string adds quotes, so orderId 42 is sent as the body "42", a JSON
                // string rather than a number; a null orderId gives the literal null.
                string jsonString = JsonConvert.SerializeObject(orderId);
                var response = await serviceHelper.PostRequest(jsonString, $"{url}", true, accessToken);
                if (response.IsSuccess && response.Data != null)
                {
                    var details = JsonConvert.DeserializeObject<ApprovedCustomerOrderResponse>(response.Data);
                    approvedCustomerOrderResponse = details;
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            return approvedCustomerOrderResponse;
        }

        /// <summary>
        /// Posts the whole UpdateContainerRequest as JSON, so that model's property names as
        /// Newtonsoft renders them are what the server receives. Returns null on failure.
        /// </summary>
        public async Task<UpdateContResponse> UpdateContainerItem(UpdateContainerRequest updateContainerRequest)
        {
            UpdateContResponse updateContResponse = null;
            try
            {
                var accessToken = Utility.GetAccessToken();

                string jsonString = JsonConvert.SerializeObject(updateContainerRequest);
                var response = await serviceHelper.PostRequest(jsonString, $"/api/UpdateContainerItem", true, accessToken);
                if (response.IsSuccess && response.Data != null)
                {
                    var details = JsonConvert.DeserializeObject<UpdateContResponse>(response.Data);
                    updateContResponse = details;
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            return updateContResponse;
        }

        /// <summary>
        /// type selects the endpoint: 0 reads the dashboard inner table, and any other value, not
        /// just 1, reads the order-history inner data. Both replies deserialize into
        /// InnerEmployeeModel.
        /// </summary>
        public async Task<InnerEmployeeModel> GetInnerEmployee(string orderId, int type)
        {
            InnerEmployeeModel innerEmployeeResponse = null;
            try
            {
                // Empty only as a starting value; both branches below overwrite it before the
                // request.
                string url = string.Empty;
                if (type == 0)
                {
                    url = $"/api/GetDashboardInnerTableData?orderId={orderId}";
                }
                else
                {
                    url = $"/api/GetOrderHistoryInnerData?orderId={orderId}";
                }

                var accessToken = Utility.GetAccessToken();

                var response = await serviceHelper.GetRequest(url, true, accessToken);
                if (response.IsSuccess && response.Data != null)
                {
                    var details = JsonConvert.DeserializeObject<InnerEmployeeModel>(response.Data);
                    innerEmployeeResponse = details;
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            return innerEmployeeResponse;
        }

        /// <summary>
        /// Removes an order with a reason and sub-reason, using the same body as
        /// UpdateCancelledReason. Convert.ToInt32 parses orderId first: text that is not a whole
        /// number throws FormatException, which is tracked and returns null before any request is
        /// made, and a null string converts to 0.
        /// </summary>
        public async Task<DeleteCustomerOrderResponse> DeleteCustomerOrder(string orderId, bool IsComplete, int reasonId, int subReasonId)
        {
            DeleteCustomerOrderResponse deleteCustomerOrderResponse = null;

            try
            {
                var acceptedOrRejectedRequest = new AcceptOrDeclineRequest();
                acceptedOrRejectedRequest.OrderId = Convert.ToInt32(orderId);

                var accessToken = Utility.GetAccessToken();

                string jsonString = JsonConvert.SerializeObject(acceptedOrRejectedRequest);
                // IsComplete is a bool, so it renders as True or False in the query, e.g.
                // isComplete=True.
                var response = await serviceHelper.PostRequest(jsonString, $"/api/DeleteOrderByCustomer?orderId={orderId}&isComplete={IsComplete}&reasonId={reasonId}&subreasonId={subReasonId}", true, accessToken);

                if (response.IsSuccess && response.Data != null)
                {
                    var details = JsonConvert.DeserializeObject<DeleteCustomerOrderResponse>(response.Data);
                    deleteCustomerOrderResponse = details;
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }

            return deleteCustomerOrderResponse;
        }

        /// <summary>
        /// Lists employees not yet assigned to the order, filtered by escaped search text. Starts
        /// from a default-constructed response, so the result is non-null unless the payload itself
        /// is the JSON null.
        /// </summary>
        public async Task<GetUnassignedEmployeeResponse> GetUnassignedEmployees(string searchValue, int orderID)
        {
            GetUnassignedEmployeeResponse unassignedEmployeeResponse = new GetUnassignedEmployeeResponse();
            try
            {
                var accessToken = Utility.GetAccessToken();

                var response = await serviceHelper.GetRequest($"/api/GetUnAssignedEmployee?orderId={orderID}&SearchValue={CustomerServices.EscapeQueryValue(searchValue)}", true, accessToken);
                if (response.IsSuccess && response.Data != null)
                {
                    unassignedEmployeeResponse = JsonConvert.DeserializeObject<GetUnassignedEmployeeResponse>(response.Data);
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }

            return unassignedEmployeeResponse;
        }

        /// <summary>
        /// isAccepted renders as True or False, so an accepted order sends IsAcceptedOrder=True.
        /// Returns a default-constructed list response on failure.
        /// </summary>
        public async Task<GetContainerTypeListResponse> GetContainerTypeList(int orderID, bool isAccepted)
        {
            GetContainerTypeListResponse getContainerTypeListResponse = new GetContainerTypeListResponse();
            try
            {
                var accessToken = Utility.GetAccessToken();

                var response = await serviceHelper.GetRequest($"/api/GetContainersByOrderId?orderId={orderID}&IsAcceptedOrder={isAccepted}", true, accessToken);
                if (response.IsSuccess && response.Data != null)
                {
                    getContainerTypeListResponse = JsonConvert.DeserializeObject<GetContainerTypeListResponse>(response.Data);
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }

            return getContainerTypeListResponse;
        }

        /// <summary>
        /// Sends a GET to /api/AddContainer, the same path AddContainer POSTs to, so only the verb
        /// separates the two calls and a path change affects both. Returns null on failure.
        /// </summary>
        public async Task<GetContainerResponse> GetContainer(int orderId)
        {
            GetContainerResponse getContainerResponse = null;
            try
            {
                var accessToken = Utility.GetAccessToken();

                var response = await serviceHelper.GetRequest($"/api/AddContainer?orderId={orderId}", true, accessToken);
                if (response.IsSuccess && response.Data != null)
                {
                    var details = JsonConvert.DeserializeObject<GetContainerResponse>(response.Data);
                    getContainerResponse = details;
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            return getContainerResponse;
        }

        /// <summary>
        /// Posts AddContainerReq to /api/AddContainer and returns the parsed AddContainerResp, or
        /// null on failure.
        /// </summary>
        public async Task<AddContainerResp> AddContainer(AddContainerReq addContainerReq)
        {
            AddContainerResp addContainerResp = null;
            try
            {
                var accessToken = Utility.GetAccessToken();

                string jsonString = JsonConvert.SerializeObject(addContainerReq);
                var response = await serviceHelper.PostRequest(jsonString, $"/api/AddContainer", true, accessToken);
                if (response.IsSuccess && response.Data != null)
                {
                    var details = JsonConvert.DeserializeObject<AddContainerResp>(response.Data);
                    addContainerResp = details;
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            return addContainerResp;
        }

        /// <summary>
        /// Fetches the inner rows for one order and container item. Like GetCompletedOrderDetails,
        /// both ids are strings sent as given.
        /// </summary>
        public async Task<ViewOrderInnerData> GetOrderInnerData(string orderId, string orderContainerItemId)
        {
            ViewOrderInnerData viewOrderInnerData = null;
            try
            {
                var url = $"/api/GetViewOrderInnerData?orderId={orderId}&orderContainerItemId={orderContainerItemId}";
                var accessToken = Utility.GetAccessToken();

                var response = await serviceHelper.GetRequest(url, true, accessToken);
                if (response.IsSuccess && response.Data != null)
                {
                    var details = JsonConvert.DeserializeObject<ViewOrderInnerData>(response.Data);
                    viewOrderInnerData = details;
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            return viewOrderInnerData;
        }

        /// <summary>
        /// Fetches all branches through GetAllBranch with only the token, unlike GetBranchList,
        /// which uses GetBranch and a different model. Returns null on failure.
        /// </summary>
        public async Task<GetAllBranchModel> GetBranchForSuperAdmin()
        {
            GetAllBranchModel getBranchResponse = null;
            try
            {
                var accessToken = Utility.GetAccessToken();

                var response = await serviceHelper.GetRequest($"/api/GetAllBranch", true, accessToken);
                if (response.IsSuccess && response.Data != null)
                {
                    var details = JsonConvert.DeserializeObject<GetAllBranchModel>(response.Data);
                    getBranchResponse = details;
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            return getBranchResponse;
        }

        /// <summary>
        /// Builds a full query string like GetApprovedOrdersUpdated but takes locationId as an int
        /// and uses the key companyId with a lower-case d. Returns null on failure.
        /// </summary>
        public async Task<CustomerOrderResponse> GetCustomerOrderData(string searchKey, string startDate, string endDate, int companyID, int locationId)
        {
            CustomerOrderResponse customerOrderResponse = null;
            try
            {
                var url = $"searchValue={CustomerServices.EscapeQueryValue(searchKey)}&startDate={startDate}&endDate={endDate}&companyId={companyID}&LocationID={locationId}&timeZoneOffset=" + Utility.GetTimeZone();

                var accessToken = Utility.GetAccessToken();
                // Because locationId is an int, 0 is still sent as LocationID=0 rather than as an
                // empty value.
                var response = await serviceHelper.GetRequest($"/api/GetOrderIndexData?{url}", true, accessToken);
                if (response.IsSuccess && response.Data != null)
                {
                    var details = JsonConvert.DeserializeObject<CustomerOrderResponse>(response.Data);
                    customerOrderResponse = details;
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            return customerOrderResponse;
        }

        /// <summary>
        /// Uploads a document through ServiceHelpers.AddDocumentEmployee instead of PostRequest,
        /// passing the AddDocumenteVM, the token and the path, so how the body is encoded is
        /// decided inside that helper. Returns a default-constructed UploadChatImageResponse on
        /// failure.
        /// </summary>
        public async Task<UploadChatImageResponse> UploadDocImage(AddDocumenteVM addImage)
        {

            UploadChatImageResponse imageResponse = new UploadChatImageResponse();
            try
            {
                ImageModel image = new ImageModel();

                var accessToken = Utility.GetAccessToken();

                var response = await serviceHelper.AddDocumentEmployee(addImage, accessToken, "/api/Documents");
                if (response.IsSuccess && response.Data != null)
                {
                    imageResponse = JsonConvert.DeserializeObject<UploadChatImageResponse>(response.Data);
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }

            return imageResponse;
        }

        /// <summary>
        /// Fetches the document types with a parameterless GET and returns null on failure.
        /// </summary>
        public async Task<DocumentTypeListResponse> GetDocumentTypeList()
        {
            DocumentTypeListResponse orderCheckInReseponseModel = null;
            try
            {
                var accessToken = Utility.GetAccessToken();

                string jsonString = JsonConvert.SerializeObject(null);
                var response = await serviceHelper.GetRequest($"/api/DocumentsTypeList", true, accessToken);
                if (response.IsSuccess && response.Data != null)
                {
                    var details = JsonConvert.DeserializeObject<DocumentTypeListResponse>(response.Data);
                    orderCheckInReseponseModel = details;
                }

            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            return orderCheckInReseponseModel;
        }

        /// <summary>
        /// Loads one employee's documents by a POST to LoadDataDocuments, with the JSON null
        /// literal as body and employeeId in the query. Returns null on failure.
        /// </summary>
        public async Task<DocumentReponse> GetDocumentByEmployee(int employeeID)
        {
            DocumentReponse orderCheckInReseponseModel = null;
            try
            {
                var accessToken = Utility.GetAccessToken();

                string jsonString = JsonConvert.SerializeObject(null);
                var response = await serviceHelper.PostRequest(jsonString, $"/api/LoadDataDocuments?employeeId={employeeID}", true, accessToken);
                if (response.IsSuccess && response.Data != null)
                {
                    var details = JsonConvert.DeserializeObject<DocumentReponse>(response.Data);
                    orderCheckInReseponseModel = details;
                }


            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            return orderCheckInReseponseModel;

        }

        /// <summary>
        /// Posts the edited document as JSON to EditDocuments and parses the reply into
        /// DeleteCustomerOrderResponse, the same result model used for order deletion and cancelled
        /// reasons.
        /// </summary>
        public async Task<DeleteCustomerOrderResponse> UpdateDocument(EditDoc editDoc)
        {

            DeleteCustomerOrderResponse deleteEmployee = null;

            try
            {
                var accessToken = Utility.GetAccessToken();
                string jsonString = JsonConvert.SerializeObject(editDoc);
                var response = await serviceHelper.PostRequest(jsonString, $"/api/EditDocuments", true, accessToken);


                if (response.IsSuccess && response.Data != null)
                {
                    var details = JsonConvert.DeserializeObject<DeleteCustomerOrderResponse>(response.Data);
                    deleteEmployee = details;
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }

            return deleteEmployee;
        }

        /// <summary>
        /// Deletes one document through a POST with a JSON null body and the id in the query key
        /// id. The reply uses the same DeleteCustomerOrderResponse model as UpdateDocument, and the
        /// result is null on failure.
        /// </summary>
        public async Task<DeleteCustomerOrderResponse> DeleteAttachment(int attachmentId)
        {
            DeleteCustomerOrderResponse deleteEmployee = null;

            try
            {
                var accessToken = Utility.GetAccessToken();
                var jsonString = JsonConvert.SerializeObject(null);
                var response = await serviceHelper.PostRequest(jsonString, $"/api/DeleteDocument?id={attachmentId}", true, accessToken);


                if (response.IsSuccess && response.Data != null)
                {
                    var details = JsonConvert.DeserializeObject<DeleteCustomerOrderResponse>(response.Data);
                    deleteEmployee = details;
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }


            return deleteEmployee;
        }

    }


}
