/*
 * Wraps the employee dashboard's authenticated server calls: check-in status, dashboard data,
 * accepting or declining orders, order details, documents to sign, earnings, containers,
 * notification preferences and quizzes. Each method reads the access token from Utility, builds a
 * path and query string, and sends it as a GET or POST through the shared ServiceHelpers instance.
 * All but the preference update then deserialize the returned Data string with Newtonsoft.Json
 * into that method's response type. Any failure yields null, or false for the preference update:
 * an unsuccessful result, missing Data or a thrown exception. Exceptions are reported to App
 * Center Crashes instead of being rethrown, so callers must check the return value. The methods
 * share only the helper and need no call order.
 */
using BELVEVAN.APIServices.APIModels.ResponseModels;
using BELVEVAN.APIServices.Interface;
using BELVEVAN.Helper;
using Microsoft.AppCenter.Crashes;
using Microsoft.Maui.Networking;
using Newtonsoft.Json;
using ServiceHelpers = BELVEVAN.APIServices.Services.ServiceHelpers;

namespace BELVEVAN.APIServices.Services
{
    public class EmployeeDashboardServices:IEmployeeDashboardServices
    {
        
        /// <summary>
        /// Set once in the constructor and used for every request this class sends.
        /// </summary>
        private ServiceHelpers serviceHelper;
        public EmployeeDashboardServices()
        {
            serviceHelper= ServiceHelpers.Instance;
        }

        /// <summary>
        /// Asks the server whether the given order is checked in. orderId is appended unescaped, so
        /// "42" gives /api/IsCheckIn?orderId=42 and a null id gives an empty orderId value. If the
        /// helper returned a null result, reading IsSuccess throws, the catch reports it, and null
        /// is returned.
        /// </summary>
        public async Task<IsCheckInResponse> IsCheckIn(string orderId)
        {
            IsCheckInResponse isCheckInResponse = null;
            try
            {
                string url = "/api/IsCheckIn?orderId=" + orderId;
                string accesstoken = Utility.GetAccessToken();
                ResponseModel result = await serviceHelper.GetRequest(url, true, accesstoken);
                if (result.IsSuccess && result.Data != null)
                {
                    // A Data string holding the JSON literal null also deserializes to null, so
                    // even a successful call can return null.
                    var obp = JsonConvert.DeserializeObject<IsCheckInResponse>(result.Data);
                    isCheckInResponse = obp;

                }
            }
            catch (Exception ex)
            {
                // Errors are reported, not rethrown. The method then returns the variable as it
                // stands, which is still null because the assignment is the last step in the try.
                Crashes.TrackError(ex);
            }
            return isCheckInResponse;
        }

        /// <summary>
        /// Loads dashboard data filtered by search text, date range, company and location. The
        /// dates are sent exactly as passed, so their format must match what the server expects.
        /// For example, searchKey "a&amp;b", companyID 7 and LocationId "3" produce
        /// searchValue=a%26b, then the two dates, then
        /// companyId=7&amp;LocationID=3&amp;timeZoneOffset=...
        /// </summary>
        public async Task<DashboardResponse> GetDashboardData(string searchKey,string startDate,string endDate, int companyID, string LocationId)
        {
            DashboardResponse dashboardResponse = null;
            try
            {
                // The search key is URL encoded so characters such as '&', '=' or '#' stay part of
                // the search value; the other values are put into the query as they are. The client's
                // time-zone offset is always added so the server can interpret the date range.
                string queryVariable = $"searchValue={CustomerServices.EscapeQueryValue(searchKey)}&startDate={startDate}&endDate={endDate}&companyId={companyID}&LocationID={LocationId}&timeZoneOffset={Utility.GetTimeZone()}";
               string accesstoken = Utility.GetAccessToken();
                ResponseModel result = await serviceHelper.GetRequest($"/api/GetDashboardData?" + queryVariable, true, accesstoken);
                if (result.IsSuccess && result.Data != null)
                {
                    var obp = JsonConvert.DeserializeObject<DashboardResponse>(result.Data);
                    dashboardResponse = obp;

                }
            }
            catch(Exception ex)
            {
                Crashes.TrackError(ex);
            }
            return dashboardResponse;

        }

        /// <summary>
        /// Accepts an order by posting a JSON body that carries the id as an integer, while the raw
        /// string also goes into the query. Convert.ToInt32 turns a null orderId into 0. It throws
        /// for text such as "abc" or a value outside the Int32 range. That exception is caught
        /// before any request is sent, so the method returns null.
        /// </summary>
        public async Task<AcceptOrderResponse> AcceptOrder(string orderId)
        {
            AcceptOrderResponse acceptOrderResponse = null;
            try
            {
                AcceptOrDeclineRequest acceptOrDeclineRequest = new AcceptOrDeclineRequest();
                acceptOrDeclineRequest.OrderId=Convert.ToInt32(orderId);
                
                string accesstoken = Utility.GetAccessToken();

                string data=JsonConvert.SerializeObject(acceptOrDeclineRequest);
              // For orderId "42" the body holds OrderId 42 and the path is
              // /api/AcceptOrder?OrderId=42. The response type is the same one DeclineOrder
              // parses.
              ResponseModel result = await serviceHelper.PostRequest(data, $"/api/AcceptOrder?OrderId={orderId}", true, accesstoken);
                if (result.IsSuccess && result.Data != null)
                {
                    var obp = JsonConvert.DeserializeObject<AcceptOrderResponse>(result.Data);
                    acceptOrderResponse = obp;

                }
            }
            catch(Exception ex)
            {
                Crashes.TrackError(ex);
            }
            return acceptOrderResponse;

        }

        /// <summary>
        /// Follows the same steps as AcceptOrder, with the same conversion rules for orderId, but
        /// posts to the decline path.
        /// </summary>
        public async Task<AcceptOrderResponse> DeclineOrder(string orderId)
        {
            AcceptOrderResponse acceptOrderResponse = null;
            try
            {

                AcceptOrDeclineRequest acceptOrDeclineRequest = new AcceptOrDeclineRequest();
                acceptOrDeclineRequest.OrderId = Convert.ToInt32(orderId);

                string accesstoken = Utility.GetAccessToken();

                string data = JsonConvert.SerializeObject(acceptOrDeclineRequest);
                ResponseModel result = await serviceHelper.PostRequest(data, $"/api/DeclineOrder?OrderId={orderId}", true, accesstoken);
                if (result.IsSuccess && result.Data != null)
                {
                    var obp = JsonConvert.DeserializeObject<AcceptOrderResponse>(result.Data);
                    acceptOrderResponse = obp;

                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            return acceptOrderResponse;
        }

        /// <summary>
        /// Fetches an order's details for one employee. orderId goes into the query unescaped and
        /// employeeID is written as a decimal number, so "42" and 5 give
        /// ?orderId=42&amp;employeeId=5.
        /// </summary>
        public async Task<OrderCheckInReseponseModel> GetOrderDataByOrderId(string orderId, int employeeID)
        {
            OrderCheckInReseponseModel orderCheckInReseponseModel = null;
            try
            {

                string url = "/api/GetOrderDataByOrderId?orderId=" + orderId + "&employeeId=" + employeeID;
                string accesstoken = Utility.GetAccessToken();
                ResponseModel result = await serviceHelper.GetRequest(url, true, accesstoken);
                if (result.IsSuccess && result.Data != null)
                {
                    var obp = JsonConvert.DeserializeObject<OrderCheckInReseponseModel>(result.Data);
                    orderCheckInReseponseModel = obp;

                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            return orderCheckInReseponseModel;
        }

        /// <summary>
        /// Lists the documents awaiting the employee's signature. The request names no employee,
        /// and only the access token goes with it.
        /// </summary>
        public async Task<DocumentListForSignResponseModel> GetDocumentForSign()
        {
            DocumentListForSignResponseModel getdocumentforsign = null;
            try
            {
                string accesstoken = Utility.GetAccessToken();
                ResponseModel result = await serviceHelper.GetRequest("/api/GetDocumentListForSignEmployee", true, accesstoken);
                if (result.IsSuccess && result.Data != null)
                {
                    var obp = JsonConvert.DeserializeObject<DocumentListForSignResponseModel>(result.Data);
                    getdocumentforsign = obp;

                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            return getdocumentforsign;
        }

        /// <summary>
        /// Fetches weekly earnings filtered by the search text. It returns null whenever the call
        /// fails or throws.
        /// </summary>
        public async Task<WeeklyResponse> GetWeeklyEarning(string searchkeyword)
        {
            WeeklyResponse weeklyResponse = null;
            try
            {
                string accesstoken = Utility.GetAccessToken();
                // searchkeyword is URL encoded, as the dashboard search is.
                ResponseModel result = await serviceHelper.GetRequest("/api/GetWeeklyEarning?searchValue="+ CustomerServices.EscapeQueryValue(searchkeyword), true, accesstoken);
                if (result.IsSuccess && result.Data != null)
                {
                    var obp = JsonConvert.DeserializeObject<WeeklyResponse>(result.Data);
                    weeklyResponse = obp;

                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            return weeklyResponse;
        }

        /// <summary>
        /// Has the same shape as GetWeeklyEarning, with the search text escaped the same way, but
        /// calls the recent-earnings path.
        /// </summary>
        public async Task<RecentModel> GetRecentEarning(string searchkeyword)
        {
            RecentModel recentModel = null;
            try
            {
                string accesstoken = Utility.GetAccessToken();
                ResponseModel result = await serviceHelper.GetRequest("/api/GetRecentEarning?searchValue=" + CustomerServices.EscapeQueryValue(searchkeyword), true, accesstoken);
                if (result.IsSuccess && result.Data != null)
                {
                    var obp = JsonConvert.DeserializeObject<RecentModel>(result.Data);
                    recentModel = obp;

                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            return recentModel;
        }

        /// <summary>
        /// Reads container data for an order with a GET to the AddContainer path. The integer id
        /// needs no escaping, so orderId 42 gives ?orderId=42.
        /// </summary>
        public async Task<GetContainerResponse> GetContainer(int orderId)
        {
            GetContainerResponse getContainerResponse = null;
            try
            {
                string accesstoken = Utility.GetAccessToken();
                ResponseModel result = await serviceHelper.GetRequest("/api/AddContainer?orderId=" +orderId, true, accesstoken);
                if (result.IsSuccess && result.Data != null)
                {
                    var obp = JsonConvert.DeserializeObject<GetContainerResponse>(result.Data);
                    getContainerResponse = obp;

                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            return getContainerResponse;
        }

        /// <summary>
        /// Loads a signed document. DocumentId is sent under the SendDocumentID query name.
        /// </summary>
        public async Task<ViewSignedDocumentResponseModel> ViewDocument(int DocumentId)
        {
            ViewSignedDocumentResponseModel DocumentForSign = null;
            try
            {
                string accesstoken = Utility.GetAccessToken();
                ResponseModel result = await serviceHelper.GetRequest("/api/GetApplicantSignedDocument?SendDocumentID=" + DocumentId, true, accesstoken);
                if (result.IsSuccess && result.Data != null)
                {
                    var obp = JsonConvert.DeserializeObject<ViewSignedDocumentResponseModel>(result.Data);
                    DocumentForSign = obp;

                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            return DocumentForSign;
        }

        /// <summary>
        /// Saves the user's chat, email and text notification choices, which travel in the query
        /// rather than the body. C# writes bools as True or False, so ("u1", true, false, true)
        /// gives
        /// ?userId=u1&amp;isChatNotification=True&amp;isTextNotification=True&amp;isEmailNotification=False.
        /// The query lists text before email, unlike the parameter order.
        /// </summary>
        public async Task<bool> UpdateChatPreference(string SenderId, bool isChatNotification, bool isEmailNotification, bool isTextNotification)
        {
            bool IsMessageStatusUpdated = false;
            try
            {
                string accesstoken = Utility.GetAccessToken();
                // Newtonsoft serializes null as the text null, so the POST body is that literal.
                string data = JsonConvert.SerializeObject(null);
                ResponseModel result = await serviceHelper.PostRequest(data, "/api/UpdatePreferenceNotification?userId=" + SenderId + "&isChatNotification=" + isChatNotification + "&isTextNotification=" + isTextNotification + "&isEmailNotification=" + isEmailNotification, true, accesstoken);
                // The Data content is never read. Any successful response with Data counts as
                // updated, and every failure leaves the result false.
                if (result.IsSuccess && result.Data != null)
                {
                    IsMessageStatusUpdated = true;
                }
            }
            catch(Exception ex)
            {
                Crashes.TrackError(ex);
            }
            return IsMessageStatusUpdated;
        }

        /// <summary>
        /// Reads the stored notification choices for the user id, which is sent unescaped in the
        /// query.
        /// </summary>
        public async Task<ChatPreferenceResponse> GetChatPreference(string SenderId)
        {
            ChatPreferenceResponse chatPreferenceResponse = null;
            try
            {
                string accesstoken = Utility.GetAccessToken();
                ResponseModel result = await serviceHelper.GetRequest("/api/GetPreferenceNotification?userId=" + SenderId, true, accesstoken);
                if (result.IsSuccess && result.Data != null)
                {
                    var obp = JsonConvert.DeserializeObject<ChatPreferenceResponse>(result.Data);
                    chatPreferenceResponse = obp;

                }
            }
            catch(Exception ex)
            {
                Crashes.TrackError(ex);
            }
            return chatPreferenceResponse;
        }

        /// <summary>
        /// Fetches the quizzes sent to the employee over a date range. The dates go into the query
        /// as given, and AllData becomes True or False.
        /// </summary>
        public async Task<QuizTypeResponseModel> GetQuizTypeReportDetails(string StartDate,string EndDate,bool AllData)
        {
            QuizTypeResponseModel getquiztypeResponse = null;
            try
            {
                string accesstoken = Utility.GetAccessToken();
                ResponseModel result = await serviceHelper.GetRequest("/api/GetQuizDeatilsSentToEmployee" + "?StartDate=" + StartDate + "&EndDate=" + EndDate + "&AllData=" + AllData, true, accesstoken);
                if (result.IsSuccess && result.Data != null)
                {
                    var obp = JsonConvert.DeserializeObject<QuizTypeResponseModel>(result.Data);
                    getquiztypeResponse = obp;
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            return getquiztypeResponse;
        }

        /// <summary>
        /// Loads the questions of one quiz, passed as the id query value.
        /// </summary>
        public async Task<QuestionslistResponseModel> GetQuizDetails(int QuizId)
        {
            QuestionslistResponseModel getquizResponse = null;
            try
            {
                string accesstoken = Utility.GetAccessToken();
                ResponseModel result = await serviceHelper.GetRequest("/api/GetQuizQuestionsForEmployee?id=" + QuizId, true, accesstoken);
                if (result.IsSuccess && result.Data != null)
                {
                    var obp = JsonConvert.DeserializeObject<QuestionslistResponseModel>(result.Data);
                    getquizResponse = obp;
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            return getquizResponse;
        }

        /// <summary>
        /// Records another quiz attempt through a POST whose body is the literal null and whose
        /// quiz id is in the query. It returns the server's parsed reply.
        /// </summary>
        public async Task<IncreaseEmployeeAttemptResponseModel> IncreaseEmployeeAttemptsFromQuizId(int QuizId)
        {
            IncreaseEmployeeAttemptResponseModel increaseemployeeattemptsResponse= null;
            try
            {
                string accesstoken = Utility.GetAccessToken();
                string data = JsonConvert.SerializeObject(null);
                ResponseModel result = await serviceHelper.PostRequest(data, "/api/UpdateEmployeeQuizAttempt?quizId=" + QuizId, true, accesstoken);
                if (result.IsSuccess && result.Data != null)
                {
                    var obp = JsonConvert.DeserializeObject<IncreaseEmployeeAttemptResponseModel>(result.Data);
                    increaseemployeeattemptsResponse = obp;
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            return increaseemployeeattemptsResponse;
        }

        /// <summary>
        /// Sends the whole answer set as a JSON body to the result path and returns the parsed
        /// result. A null request serializes to the literal null, and the call is still sent.
        /// </summary>
        public async Task<FinalSubmitForQuizResponseModel> FinalQuizSubmission(FinalSubmitForQuizRequestModel finalquizrequest)
        {
            FinalSubmitForQuizResponseModel savefinalresponse=null;
            try
            {
                string accesstoken = Utility.GetAccessToken();
                string data = JsonConvert.SerializeObject(finalquizrequest);
                ResponseModel result = await serviceHelper.PostRequest(data, "/api/GetQuizResultAfterSubmit", true, accesstoken);
                if (result.IsSuccess && result.Data != null)
                {
                    var obp = JsonConvert.DeserializeObject<FinalSubmitForQuizResponseModel>(result.Data);
                    savefinalresponse = obp;
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            return savefinalresponse;
        }
    }
}
