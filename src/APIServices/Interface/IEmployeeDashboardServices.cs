/*
 * Declares the asynchronous employee-dashboard contract for check-in state, dashboard data,
 * accepting or declining orders, documents to sign, earnings, notification preferences and
 * quizzes. Every member returns a Task, and dates are passed as strings, so any parsing is left to
 * the implementation.
 */
using BELVEVAN.APIServices.APIModels.ResponseModels;
using BELVEVAN.Model.EmployeeModel;
using BELVEVAN.Models;

namespace BELVEVAN.APIServices.Interface;
public interface IEmployeeDashboardServices
{
    Task<IsCheckInResponse> IsCheckIn(string orderId); 

    /// <summary>
    /// The dates and LocationId are strings, while companyID is an int.
    /// </summary>
    Task<DashboardResponse> GetDashboardData(string searchKey, string startDate, string endDate,int companyID, string LocationId);

    Task<AcceptOrderResponse> AcceptOrder(string orderId);
    Task<AcceptOrderResponse> DeclineOrder(string orderId);

    Task<OrderCheckInReseponseModel> GetOrderDataByOrderId(string orderId,int employeeID);
    Task<DocumentListForSignResponseModel> GetDocumentForSign();
    Task<WeeklyResponse> GetWeeklyEarning(string searchkeyword);
    Task<RecentModel> GetRecentEarning(string searchkeyword);
    /// <summary>
    /// Takes the order id as an int, whereas the other order members in this interface take a
    /// string.
    /// </summary>
    Task<GetContainerResponse> GetContainer(int orderId);
    Task<ViewSignedDocumentResponseModel> ViewDocument(int DocumentId);
    /// <summary>
    /// Returns a bare bool rather than a response model.
    /// </summary>
    Task<bool> UpdateChatPreference(string SenderId, bool isChatNotification, bool isEmailNotification, bool isTextNotification);
    Task<ChatPreferenceResponse> GetChatPreference(string SenderId);

    Task<QuizTypeResponseModel> GetQuizTypeReportDetails(string StartDate, string EndDate, bool AllData);
    Task<QuestionslistResponseModel> GetQuizDetails(int QuizId);
    Task<IncreaseEmployeeAttemptResponseModel> IncreaseEmployeeAttemptsFromQuizId(int QuizId);
    Task<FinalSubmitForQuizResponseModel> FinalQuizSubmission(FinalSubmitForQuizRequestModel finalquizrequest);
}
