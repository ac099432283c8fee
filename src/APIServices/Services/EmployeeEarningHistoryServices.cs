/*
 * Wraps backend endpoints for order history, load-out orders and employee earnings. Each public
 * method builds a relative URL with a query string and reads an access token from Utility. It
 * sends the request through the shared ServiceHelpers object, as a GET or, for the two load-out
 * actions, a POST. If the response reports success and carries data, the method deserializes that
 * data with Newtonsoft into its own model type. Any exception is reported to App Center as a
 * handled error, and the method returns null. Callers therefore get null for a thrown error, an
 * unsuccessful response or a missing payload, and the methods keep no state between calls.
 */
using BELVEVAN.APIServices.APIModels.ResponseModels;
using BELVEVAN.APIServices.Interface;
using BELVEVAN.Helper;
using BELVEVAN.Model.EmployeeModel;
using Microsoft.AppCenter.Crashes;
using Newtonsoft.Json;

namespace BELVEVAN.APIServices.Services;

public class EmployeeEarningHistoryServices : IEmployeeEarningHistoryServices
{
    /// <summary>
    /// Holds the object that ServiceHelpers.Instance returned when this service was constructed; it
    /// is read once there and reused for every request below.
    /// </summary>
    private ServiceHelpers serviceHelper;

    public EmployeeEarningHistoryServices()
    {
        serviceHelper = ServiceHelpers.Instance;
    }

    /// <summary>
    /// The type argument picks the endpoint: 0 goes to the dashboard inner table data, and any
    /// other value, such as 1 or -1, goes to the order history inner data. Both endpoints get the
    /// same orderId parameter and deserialize into the same model.
    /// </summary>
    public async Task<InnerEmployeeModel> GetInnerEmployee(string orderId, int type)
    {
        InnerEmployeeModel innerEmployeeResponse = null;
        try
        {
           
            var URL = string.Empty;

            if (type == 0)
            {
                URL = "/api/GetDashboardInnerTableData?orderId=" +
                                        orderId;
            }
            else
            {
                URL = "/api/GetOrderHistoryInnerData?orderId=" +
                                        orderId;
            }
            // The token is read on every call rather than kept in a field, so each request uses
            // whatever Utility returns at that moment.
            string Token = Utility.GetAccessToken();
            ResponseModel _apiResponse = await serviceHelper.GetRequest(URL, true, Token);
            // Both checks guard the deserialization. A failed response or a null payload skips it
            // and leaves the result null. Passing a null string to JsonConvert would throw, which
            // the catch would turn into the same null result plus a crash report.
            if (_apiResponse.IsSuccess && _apiResponse.Data != null)
            {
                var result =
                    JsonConvert.DeserializeObject<InnerEmployeeModel>(_apiResponse.Data);
                innerEmployeeResponse = result;
            }
        }



        catch (Exception ex)
        {
            // This is reached by exceptions from the token lookup, the request helper or malformed
            // JSON. After reporting, execution falls through to the return, so the caller sees
            // null rather than an exception.
            Crashes.TrackError(ex);
        }
        return innerEmployeeResponse;
    }

    /// <summary>
    /// pageIndex is written as its decimal text. For example, a pageIndex of 2 produces
    /// "pageIndex=2" before the escaped search value.
    /// </summary>
    public async Task<HistoryResponse> GetHistory(string searchKey, int pageIndex)
    {
        HistoryResponse historyResponse = null;
        try
        {
            
            // searchKey is URL encoded, so "&", "#", "+" or spaces stay part of the search value.
            // A null searchKey is sent as an empty value.
            var URL = "/api/GetHistoryDataByPageIndex?pageIndex=" +
                      pageIndex + "&searchValue=" + CustomerServices.EscapeQueryValue(searchKey);
            string Token = Utility.GetAccessToken();
            ResponseModel _apiResponse = await serviceHelper.GetRequest(URL, true, Token);
            if (_apiResponse.IsSuccess && _apiResponse.Data != null)
            {
                var result =
                    JsonConvert.DeserializeObject<HistoryResponse>(_apiResponse.Data);
                historyResponse = result;
            }
        }
        catch (Exception ex)
        {
            Crashes.TrackError(ex);
        }
        return historyResponse;
    }
 

    /// <summary>
    /// The three identifiers are appended as given, in this order. A null argument becomes an empty
    /// value, because string concatenation treats null as empty: a null orderId yields
    /// "orderId=&amp;orderContainerItemId=...".
    /// </summary>
    public async Task<CompletedOrder> GetCompletedOrderDetails(string orderId, string orderContainerItemId, string containerNumber)
    {
        CompletedOrder completedOrder = null;
        try
        {
            
            var URL = "/api/GetCompletedOrderDetails?orderId=" +
                      orderId + "&orderContainerItemId=" + orderContainerItemId + "&containerNumber=" + containerNumber;
            string Token = Utility.GetAccessToken();
            ResponseModel _apiResponse = await serviceHelper.GetRequest(URL, true, Token);
            if (_apiResponse.IsSuccess && _apiResponse.Data != null)
            {
                var result =
                    JsonConvert.DeserializeObject<CompletedOrder>(_apiResponse.Data);
                completedOrder = result;
            }
        }
        catch (Exception ex)
        {
            Crashes.TrackError(ex);
        }
        return completedOrder;
    }

    /// <summary>
    /// This builds the same orderId and orderContainerItemId query shape as the completed-order
    /// call, without a container number, against the view-order inner data endpoint.
    /// </summary>
    public async Task<ViewOrderInnerData> GetOrderInnerData(string orderId, string orderContainerItemId)
    {
        ViewOrderInnerData viewOrderInnerData = null;
        try
        {
            
            var URL = "/api/GetViewOrderInnerData?orderId=" +
                      orderId + "&orderContainerItemId=" + orderContainerItemId;
            string Token = Utility.GetAccessToken();
            ResponseModel _apiResponse = await serviceHelper.GetRequest(URL, true, Token);
            if (_apiResponse.IsSuccess && _apiResponse.Data != null)
            {
                var result =
                    JsonConvert.DeserializeObject<ViewOrderInnerData>(_apiResponse.Data);
                viewOrderInnerData = result;
            }
        }
        catch (Exception ex)
        {
            Crashes.TrackError(ex);
        }
        return viewOrderInnerData;
    }
    

    /// <summary>
    /// The orderId comes first, and the search text is escaped the same way as in GetHistory.
    /// </summary>
    public async Task<ViewScreenDataResponse> GetViewScreenData(string searchKey, string orderId)
    {
        ViewScreenDataResponse viewScreenDataResponse = null;
        try
        {
            var URL = "/api/GetViewScreenData?orderId=" +
                            orderId + "&searchValue=" + CustomerServices.EscapeQueryValue(searchKey);
            string Token = Utility.GetAccessToken();
            ResponseModel _apiResponse = await serviceHelper.GetRequest(URL, true, Token);
            if (_apiResponse.IsSuccess && _apiResponse.Data != null)
            {
                var result =
                    JsonConvert.DeserializeObject<ViewScreenDataResponse>(_apiResponse.Data);
                viewScreenDataResponse = result;
            }
        }
        catch (Exception ex)
        {
            Crashes.TrackError(ex);
        }
        return viewScreenDataResponse;
    }
    /// <summary>
    /// The query is built in two steps. DateTimeUrl starts with the raw startDate value, so it only
    /// forms a valid query once it is placed after "StartDate=". With startDate "s", endDate "e",
    /// page 1, countType 0 and companyID 5, the URL reads
    /// "?StartDate=s&amp;EndDate=e&amp;SearchValue=...&amp;pageIndex=1&amp;countType=0&amp;companyId=5&amp;timeZoneOffset="
    /// followed by Utility.GetTimeZone().
    /// </summary>
    public async Task<LoadOutHistoryResponse> GetLoadOutHistoryDataByPageIndex(string startDate, string endDate, string searchKey, int pageIndex, int countType, int companyID)
    {
        LoadOutHistoryResponse loadOutOrderDataResponse = null;
        try
        {
            // The dates are passed through unchanged; only the search text is escaped.
            string DateTimeUrl = startDate + "&EndDate=" + endDate + "&SearchValue=" + CustomerServices.EscapeQueryValue(searchKey) +
                                   "&pageIndex=" + pageIndex + "&countType=" + countType +
                                   "&companyId=" + companyID + "&timeZoneOffset=" + Utility.GetTimeZone();
            var URL = "/api/GetLoadOutHistoryDataByPageIndex?StartDate=" +
                      DateTimeUrl;
            
            string Token = Utility.GetAccessToken();
            ResponseModel _apiResponse = await serviceHelper.GetRequest(URL, true, Token);
            if (_apiResponse.IsSuccess && _apiResponse.Data != null)
            {
                var result =
                    JsonConvert.DeserializeObject<LoadOutHistoryResponse>(_apiResponse.Data);
                loadOutOrderDataResponse = result;
            }
        }
        catch (Exception ex)
        {
            Crashes.TrackError(ex);
        }
        return loadOutOrderDataResponse;
    }
    /// <summary>
    /// Approval is a POST whose only input is the order id in the query string.
    /// </summary>
    public async Task<LoadOutApproveResponse> ApproveLoadOutOrder(int loadOutOrderId)
    {
        LoadOutApproveResponse loadOutApproveResponse = null;
        try
        {
            var URL = "/api/ApproveLoadOutOrder?loadOutOrderId=" + loadOutOrderId;
            string Token = Utility.GetAccessToken();
            // Serializing null with Newtonsoft gives the text "null", so the request body is the
            // JSON literal null and carries no data.
            string json = JsonConvert.SerializeObject(null);
            // PostRequest takes the body first and the URL second, the reverse of the URL-first
            // argument order that GetRequest uses.
            ResponseModel _apiResponse = await serviceHelper.PostRequest(json, URL, true, Token);
            if (_apiResponse.IsSuccess && _apiResponse.Data != null)
            {
                var result =
                    JsonConvert.DeserializeObject<LoadOutApproveResponse>(_apiResponse.Data);
                loadOutApproveResponse = result;
            }
        }
        catch (Exception ex)
        {
            Crashes.TrackError(ex);
        }
        return loadOutApproveResponse;
    }
    /// <summary>
    /// This fetches a single load-out order for viewing by its integer id, using the same GET
    /// pattern as the history calls.
    /// </summary>
    public async Task<LoadOutViewResponse> GetLoadOutViewData(int loadOutOrderId)
    {
        LoadOutViewResponse loadOutViewResponse = null;
        try
        {
            var URL = "/api/GetLoadOutViewScreenData?loadOutOrderId=" + loadOutOrderId;
            string Token = Utility.GetAccessToken();
            ResponseModel _apiResponse = await serviceHelper.GetRequest(URL, true, Token);
            if (_apiResponse.IsSuccess && _apiResponse.Data != null)
            {
                var result =
                    JsonConvert.DeserializeObject<LoadOutViewResponse>(_apiResponse.Data);
                loadOutViewResponse = result;
            }
        }
        catch (Exception ex)
        {
            Crashes.TrackError(ex);
        }
        return loadOutViewResponse;
    }
    
    /// <summary>
    /// Unlike approve and view, this takes the id as a string and sends it under the parameter name
    /// "id". Like approval, it is a POST with a JSON null body.
    /// </summary>
    public async Task<DeleteLoadOutOrderResponse> DeleteLoadOutOrder(string orderID)
    {
        DeleteLoadOutOrderResponse deleteLoadOutOrderResponse = null;
        try
        {
            var URL = "/api/DeleteLoadOutOrder?id=" + orderID;
            string Token = Utility.GetAccessToken();
            string json = JsonConvert.SerializeObject(null);
            ResponseModel _apiResponse = await serviceHelper.PostRequest(json, URL, true, Token);
            if (_apiResponse.IsSuccess && _apiResponse.Data != null)
            {
                var result =
                    JsonConvert.DeserializeObject<DeleteLoadOutOrderResponse>(_apiResponse.Data);
                deleteLoadOutOrderResponse = result;
            }
        }
        catch (Exception ex)
        {
            Crashes.TrackError(ex);
        }
        return deleteLoadOutOrderResponse;
    }
    /// <summary>
    /// This takes an integer employee id and uses lowercase "startdate" and "enddate" parameter
    /// names. The dates are appended exactly as passed.
    /// </summary>
    public async Task<EarningHistoryModel> GetEarninghistory(int employeeId, string startDate, string endDate)
    {
        EarningHistoryModel recentModel = null;
        try
        {
            var URL = "/api/LoadWeeklyEarningsByEmployeeID?employeeId=" +
                      employeeId +"&startdate=" + startDate + "&enddate=" + endDate;
            string Token = Utility.GetAccessToken();
            ResponseModel _apiResponse = await serviceHelper.GetRequest(URL, true, Token);
            if (_apiResponse.IsSuccess && _apiResponse.Data != null)
            {
                var result =
                    JsonConvert.DeserializeObject<EarningHistoryModel>(_apiResponse.Data);
                recentModel = result;
            }
        }
        catch (Exception ex)
        {
            Crashes.TrackError(ex);
        }
        return recentModel;
    }

    /// <summary>
    /// This takes a string employee id and calls a different weekly-earnings endpoint than
    /// GetEarninghistory, but deserializes into the same EarningHistoryModel. Callers can treat
    /// both results alike.
    /// </summary>
    public async Task<EarningHistoryModel> GetEarninghistoryEmployee(string employeeId, string startDate, string endDate)
    {
        EarningHistoryModel recentModel = null;
        try
        {
            var URL = "/api/LoadWeeklyEarningsHistoryByEmployee?employeeId=" +
                      employeeId + "&startdate=" + startDate + "&enddate=" + endDate;
            string Token = Utility.GetAccessToken();
            ResponseModel _apiResponse = await serviceHelper.GetRequest(URL, true, Token);
            if (_apiResponse.IsSuccess && _apiResponse.Data != null)
            {
                var result =
                    JsonConvert.DeserializeObject<EarningHistoryModel>(_apiResponse.Data);
                recentModel = result;
            }
        }
        catch (Exception ex)
        {
            Crashes.TrackError(ex);
        }
        return recentModel;
    }

    /// <summary>
    /// This uses the same employee-and-date query shape as GetEarninghistoryEmployee but calls the
    /// miscellaneous earnings endpoint. Its result is a MiscellaneousPayListResponseModel, which is
    /// null under the same failure cases as the other methods.
    /// </summary>
    public async Task<MiscellaneousPayListResponseModel> GetMisPayList(string employeeId, string startDate, string endDate)
    {
        MiscellaneousPayListResponseModel recentModel = null;
        try
        {
            var URL = "/api/LoadMiscellaneousEarningsHistoryByEmployee?employeeId=" +
                      employeeId + "&startdate=" + startDate + "&enddate=" + endDate;
            string Token = Utility.GetAccessToken();
            ResponseModel _apiResponse = await serviceHelper.GetRequest(URL, true, Token);
            if (_apiResponse.IsSuccess && _apiResponse.Data != null)
            {
                var result =
                    JsonConvert.DeserializeObject<MiscellaneousPayListResponseModel>(_apiResponse.Data);
                recentModel = result;
            }
        }
        catch (Exception ex)
        {
            Crashes.TrackError(ex);
        }
        return recentModel;
    }
}
