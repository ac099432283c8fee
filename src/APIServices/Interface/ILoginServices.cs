/*
 * Declares the asynchronous contract for login, password recovery, token refresh and logout, along
 * with joining load-outs, assigning orders to employees, dispatch-sheet data and employee mail.
 * Each member returns a Task.
 */
using BELVEVAN.APIServices.APIModels.RequestModels;
using BELVEVAN.APIServices.APIModels.ResponseModels;
using BELVEVAN.Models;


namespace BELVEVAN.APIServices.Interface;
public interface ILoginServices
{
    Task<LoginResponse> UserLogin(LoginModel loginRequest);
    Task<ForgotPasswordResponse> ForgotPassword(string email);
    Task<ForgotPasswordResponse> ResetPassword(ResetPassworRequest resetPassworRequest);
    /// <summary>
    /// RefreshToken and Logout take no arguments, so the caller passes no token or session to them.
    /// </summary>
    Task<LoginResponse> RefreshToken();
    Task<DeleteCustomerOrderResponse> Logout();

    /// <summary>
    /// Same signature as ILoadOutHistoryServices.UploadLoadOutImage.
    /// </summary>
    Task<UploadImageResponse> UploadLoadOutImage(string loadOutId, List<ImageModel> photoDatas);

    Task<JoinLoadOutResponse> JoinLoadOutOrder(int loadOutOrderId, string note);

    /// <summary>
    /// Returns a bare bool rather than a response model, and the employee list is passed together
    /// with both orderId and locationId.
    /// </summary>
    Task<bool> AssignOrderToEmployees(int orderId, int locationId, List<AssignOrderEmployeeModel> assignOrderEmployees);

    Task<Getemailondispatchsheetresponsemodel> GetEmaildeatils(int OrderIdForAssignedEmployee);
    Task<GetCompanyListByLocationIdResponseModel> GetAllCompanyByBranchId(int LocationId);
    /// <summary>
    /// This parameterless GetBranchForSuperAdmin also appears in ICustomerServices and
    /// IEmployeeOrderServices with the same GetAllBranchModel result.
    /// </summary>
    Task<GetAllBranchModel> GetBranchForSuperAdmin();

    Task<DispatchSheetDetailsResponseModel> GetdispatchSheetDetails(int CompanyID,int LocationId,string StartDate,string EndDate);

    Task<AssignedEmployeeResponseMode> GetassignedEmployeeByOrderId(int OrderIdForAssignedEmployee);

    Task<DeleteEmployeeNameReponseModel> DeleteEmployeeName(int OrderAssignmentRequestId, int OrderIdForAssignedEmployee, int EmployeeId);
    Task<SendMailResponseModel> SendMailToEmployee(SendMailRequestModel sendmailrequest);
    

}
