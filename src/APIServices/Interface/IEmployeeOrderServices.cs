/*
 * Declares the asynchronous contract for an employee's container check-in, image upload, joining
 * and final check-out, plus order editing and company lookups by branch. The check-in members take
 * container and order ids as strings along with an int employeeID.
 */
using BELVEVAN.APIServices.APIModels.RequestModels;
using BELVEVAN.APIServices.APIModels.ResponseModels;
using BELVEVAN.Model.EmployeeModel;
using BELVEVAN.Models;

namespace BELVEVAN.APIServices.Interface;
public interface IEmployeeOrderServices
{
    Task<CheckInDetailsModel> GetCheckInDetails(string containerId, string orderId,int employeeID);
    Task<CheckedInResponse> ContainerCheckIn(CheckedInRequest checkedInRequest);

    Task<CheckInDataResponse> GetCheckedInData(string containerId, string orderId,int employeeID);

    /// <summary>
    /// Every value arrives as a string, including count and checkInTime, except the int employeeID.
    /// </summary>
    Task<CheckOutDataResponse> GetCheckOutData(string containerId, string orderId, string count, string containerNumber, string orderContainerItemId, string orderCheckInId, string checkInTime, int employeeID);

    Task<UploadImageResponse> UploadImage(string orderCheckInId, List<ImageModel> photoDatas, string note);

    Task<JoinContainerResponse> JoinContainerCheckIn(JoinContainerRequest checkedInRequest);

    Task<CheckOutResponse> FinalCheckOutItem(CheckOutRequest checkOutRequest);

    Task<GetAllBranchModel> GetBranchForSuperAdmin();
    Task<GetAllCompanyDetailsResponsemodel> GetCompanyListByBranchId(int LocationId);
    /// <summary>
    /// GetEditOrderData and GetEditOrderDataByBranchId both return EditOrderResponse, and the
    /// second one also takes an int LocationId.
    /// </summary>
    Task<EditOrderResponse> GetEditOrderData(string orderId, int pageType);
    Task<EditOrderResponse> GetEditOrderDataByBranchId(string orderId, int LocationId, int pageType);
    Task<AddUpdateOrderResponse> AddUpdateOrder(AddOrderRequest addOrderRequest, int requestType);
    /// <summary>
    /// Both company lookups take customerID as an int.
    /// </summary>
    Task<CompanyContainerListResponse> GetCompanyContainerList(int customerID);
    Task<CompanyDepartmentListResponse> GetCompanyDepartmentList(int customerID);
}
