/*
 * Wraps the company dashboard HTTP endpoints. Each public method builds a relative path with a
 * query string, reads an access token from Helper.Utility, and sends a GET or POST through
 * serviceHelper. It then deserializes the returned JSON text with Newtonsoft into the method's
 * response type. Every method starts from a null result and replaces it only when the response
 * reports success and carries non-null Data. Any exception is caught and reported through App
 * Center Crashes.TrackError, so callers get null for errors, unsuccessful responses and empty data
 * alike, and must check for it.
 */
using BELVEVAN.APIServices.APIModels.ResponseModels;
using BELVEVAN.APIServices.Interface;
using Microsoft.AppCenter.Crashes;
using Newtonsoft.Json;
using System;
using System.Threading.Tasks;

namespace BELVEVAN.APIServices.Services
{
    public class CompanyDashboradServices : ICompanyDashboradServices
    {
        #region Initilization
        /// <summary>
        /// Set once in the constructor and used by every request method; no method reassigns it.
        /// </summary>
        private ServiceHelpers serviceHelper;
        public CompanyDashboradServices()
        {
            // Taken from ServiceHelpers.Instance, so every request in this class goes through the
            // object that property returns.
            serviceHelper = ServiceHelpers.Instance;
        }
        /// <summary>
        /// Requests the sub-reasons of one reason; for reasonId 7 the path is
        /// "/api/GetSubReason?reasonId=7".
        /// </summary>
        public async Task<ReasonAndSubReasonResponse> GetSubReason(int reasonId)
        {
            ReasonAndSubReasonResponse getReason = null;
            try
            {
                var path = "/api/GetSubReason?reasonId=" + reasonId;
                // The token is read on each call rather than stored, so each request uses whatever
                // GetAccessToken returns at that moment.
                var data = Helper.Utility.GetAccessToken();

                var responseModel = await serviceHelper.GetRequest(path, true, data);
                // Null Data is never passed to DeserializeObject, so a successful response without
                // a body returns null without an error being reported.
                if (responseModel.IsSuccess && responseModel.Data != null)
                {
                    ReasonAndSubReasonResponse response = JsonConvert.DeserializeObject<ReasonAndSubReasonResponse>(responseModel.Data);
                    getReason = response;
                }

            }
            catch (Exception ex)
            {
                // Failures in the token lookup, the request or deserialization all land here; the
                // error is reported and the null result is returned.
                Crashes.TrackError(ex);
            }
            return getReason;
        }

        /// <summary>
        /// orderId is sent twice: in the query string and, serialized as a JSON string literal, as
        /// the POST body. For "12" the body is the quoted text "12".
        /// </summary>
        public async Task<ApprovedCustomerOrderResponse> ApproveCustomerOrder(string orderId)
        {
            ApprovedCustomerOrderResponse approvedCustomerOrderResponse = null;
            try
            {
                var path = "/api/ApproveOrder?orderId=" + orderId;
                var data = Helper.Utility.GetAccessToken();
                string jsonContent = Newtonsoft.Json.JsonConvert.SerializeObject(orderId);

                var responseModel = await serviceHelper.PostRequest(jsonContent, path, true, data);
                if (responseModel.IsSuccess && responseModel.Data != null)
                {
                    ApprovedCustomerOrderResponse response = JsonConvert.DeserializeObject<ApprovedCustomerOrderResponse>(responseModel.Data);
                    approvedCustomerOrderResponse = response;
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            return approvedCustomerOrderResponse;
        }
        /// <summary>
        /// Takes startDate first and searchKey third, unlike the two GetApprovedOrders methods,
        /// which take searchKey first.
        /// </summary>
        public async Task<InProcAndCompOrderResponse> GetInProcessOrder(string startDate, string endDate, string searchKey, int companyID, string LocationId)
        {
            InProcAndCompOrderResponse inProcAndCompOrderResponse = null;
            try
            {
                // The string starts with the StartDate value because the path below already ends
                // in "StartDate="; reordering either side breaks the query. The search text is
                // URL encoded; the other values are concatenated as they are.
                var data1 = startDate + "&EndDate=" + endDate + "&SearchValue=" + CustomerServices.EscapeQueryValue(searchKey) + "&CompanyID=" + companyID + "&LocationID=" + LocationId + "&timeZoneOffset=" + Helper.Utility.GetTimeZone();
                var data = Helper.Utility.GetAccessToken();
                var responseModel = await serviceHelper.GetRequest("/api/GetInprocessOrders?StartDate=" + data1, true, data);
                if (responseModel.IsSuccess && responseModel.Data != null)
                {
                    InProcAndCompOrderResponse response = JsonConvert.DeserializeObject<InProcAndCompOrderResponse>(responseModel.Data);
                    inProcAndCompOrderResponse = response;
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            return inProcAndCompOrderResponse;
        }
        public async Task<InProcAndCompOrderResponse> GetCompletedOrder(string startDate, string endDate, string searchKey, int companyID, string LocationId)
        {
            InProcAndCompOrderResponse inProcAndCompOrderResponse = null;
            try
            {
                // Builds exactly the same query as GetInProcessOrder; only the endpoint differs,
                // and both read the result as InProcAndCompOrderResponse.
                var data1 = startDate + "&EndDate=" + endDate + "&SearchValue=" + CustomerServices.EscapeQueryValue(searchKey) + "&CompanyID=" + companyID + "&LocationID=" + LocationId + "&timeZoneOffset=" + Helper.Utility.GetTimeZone();
                var data = Helper.Utility.GetAccessToken();
                var responseModel = await serviceHelper.GetRequest("/api/GetCompletedOrders?StartDate=" + data1, true, data);
                if (responseModel.IsSuccess && responseModel.Data != null)
                {
                    InProcAndCompOrderResponse response = JsonConvert.DeserializeObject<InProcAndCompOrderResponse>(responseModel.Data);
                    inProcAndCompOrderResponse = response;
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            return inProcAndCompOrderResponse;
        }
        /// <summary>
        /// searchKey comes first here; since searchKey, startDate and endDate are all strings,
        /// swapping them at a call site still compiles but sends the wrong values.
        /// </summary>
        public async Task<ApprovedOrderResponse> GetApprovedOrdersUpdated(string searchKey, string startDate, string endDate, int companyID, string LocationId)
        {
            ApprovedOrderResponse approvedOrderResponse = null;
            try
            {
                // With companyID 5 and LocationId "3", the string continues
                // "&CompanyID=5&LocationID=3&timeZoneOffset=" followed by the GetTimeZone value.
                // The whole string is appended after "?" in the path.
                var data = "searchValue=" + CustomerServices.EscapeQueryValue(searchKey) + "&startDate=" + startDate + "&endDate=" + endDate + "&CompanyID=" + companyID + "&LocationID=" + LocationId + "&timeZoneOffset=" + Helper.Utility.GetTimeZone();
                var token = Helper.Utility.GetAccessToken();
                var responseModel = await serviceHelper.GetRequest("/api/GetApprovedOrdersUpdated?" + data, true, token);
                if (responseModel.IsSuccess && responseModel.Data != null)
                {
                    ApprovedOrderResponse response = JsonConvert.DeserializeObject<ApprovedOrderResponse>(responseModel.Data);
                    approvedOrderResponse = response;
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            return approvedOrderResponse;
        }
        /// <summary>
        /// The three identifiers are concatenated as given. For orderId "12", orderContainerItemId
        /// "4" and containerNumber "C1" the path ends
        /// "?orderId=12&amp;orderContainerItemId=4&amp;containerNumber=C1".
        /// </summary>
        public async Task<CompletedOrder> GetCompletedOrderDetails(string orderId, string orderContainerItemId, string containerNumber)
        {
            CompletedOrder completedOrder = null;
            try
            {
                var path = "/api/GetCompletedOrderDetails?orderId=" + orderId + "&orderContainerItemId=" + orderContainerItemId + "&containerNumber=" + containerNumber;
                var data = Helper.Utility.GetAccessToken();
                var responseModel = await serviceHelper.GetRequest(path, true, data);
                if (responseModel.IsSuccess && responseModel.Data != null)
                {
                    CompletedOrder response = JsonConvert.DeserializeObject<CompletedOrder>(responseModel.Data);
                    completedOrder = response;
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            return completedOrder;
        }

        /// <summary>
        /// Sends the same query string as GetApprovedOrdersUpdated to a different endpoint, and
        /// reads the JSON as DashboardResponse instead of ApprovedOrderResponse.
        /// </summary>
        public async Task<DashboardResponse> GetApprovedOrders(string searchKey, string startDate, string endDate,int companyID,string LocationId)
        {
            DashboardResponse dashboardResponse = null;
            try
            {
                var data = "searchValue=" + CustomerServices.EscapeQueryValue(searchKey) + "&startDate=" + startDate + "&endDate=" + endDate + "&CompanyID="+ companyID + "&LocationID=" + LocationId + "&timeZoneOffset=" + Helper.Utility.GetTimeZone();
                var token= Helper.Utility.GetAccessToken();
                var responseModel = await serviceHelper.GetRequest("/api/GetApprovedOrders?" + data, true, token);
                if (responseModel.IsSuccess && responseModel.Data != null)
                {
                    DashboardResponse response = JsonConvert.DeserializeObject<DashboardResponse>(responseModel.Data);
                    dashboardResponse = response;
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            return dashboardResponse;
        }
        //DeleteOrderByCustomer
        public async Task<DeleteCustomerOrderResponse> DeleteCustomerOrder(string orderId,bool IsComplete,int reasonId,int subReasonId)
        {
            DeleteCustomerOrderResponse deleteCustomerOrderResponse = null;
            try
            {
                // Convert.ToInt32 throws FormatException for a non-numeric orderId; the catch
                // reports it and null is returned without any request being sent. A null orderId
                // becomes 0.
                var deleteData = new AcceptOrDeclineRequest();
                deleteData.OrderId = Convert.ToInt32(orderId);
                var data = Helper.Utility.GetAccessToken();
                // Only OrderId is set on the body; any other members of AcceptOrDeclineRequest
                // keep their defaults.
                string jsonContent = Newtonsoft.Json.JsonConvert.SerializeObject(deleteData);
                // The bool is concatenated through bool.ToString, so true gives "True". For
                // orderId "12", IsComplete true, reasonId 3 and subReasonId 4 the path is
                // "/api/DeleteOrderByCustomer?orderId=12&isComplete=True&reasonId=3&subreasonId=4".
                var responseModel = await serviceHelper.PostRequest(jsonContent, "/api/DeleteOrderByCustomer?orderId=" + orderId+ "&isComplete="+ IsComplete+ "&reasonId="+reasonId+ "&subreasonId="+subReasonId+"", true, data);
                if (responseModel.IsSuccess && responseModel.Data != null)
                {
                    DeleteCustomerOrderResponse response = JsonConvert.DeserializeObject<DeleteCustomerOrderResponse>(responseModel.Data);
                    deleteCustomerOrderResponse = response;
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            return deleteCustomerOrderResponse;
        }
        public async Task<BELVEVAN.Model.EmployeeModel.InnerEmployeeModel> GetInnerEmployee(string orderId,int type)
        {
            BELVEVAN.Model.EmployeeModel.InnerEmployeeModel innerEmployeeResponse = null;
            try
            {
                var path = string.Empty;
                // type 0 selects the dashboard inner-table endpoint, and any other value,
                // negatives included, selects the order-history endpoint. Both results are read as
                // InnerEmployeeModel.
                if (type == 0)
                {
                    path = "/api/GetDashboardInnerTableData?orderId=" + orderId + "";
                }
                else 
                {
                    path = "/api/GetOrderHistoryInnerData?orderId=" + orderId + "";
                }
               
                var data = Helper.Utility.GetAccessToken();
                var responseModel = await serviceHelper.GetRequest(path, true,data);
                if (responseModel.IsSuccess && responseModel.Data != null)
                {
                    BELVEVAN.Model.EmployeeModel.InnerEmployeeModel response = JsonConvert.DeserializeObject<BELVEVAN.Model.EmployeeModel.InnerEmployeeModel>(responseModel.Data);
                    innerEmployeeResponse = response;
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            return innerEmployeeResponse;
        }

        /// <summary>
        /// Takes no parameters; the request carries only the path and the access token.
        /// </summary>
        public async Task<AllExecutiveCompaniesResponse> GetAllExecutiveCompanies()
        {
            AllExecutiveCompaniesResponse allExecutiveCompanies = null;
            try
            {
                var token = Helper.Utility.GetAccessToken();
                var responseModel = await serviceHelper.GetRequest("/api/GetAllExecutiveCompanies", true, token);
                if (responseModel.IsSuccess && responseModel.Data != null)
                {
                    AllExecutiveCompaniesResponse response = JsonConvert.DeserializeObject<AllExecutiveCompaniesResponse>(responseModel.Data);
                    allExecutiveCompanies = response;
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            return allExecutiveCompanies;
        }
        #endregion
    }
}
