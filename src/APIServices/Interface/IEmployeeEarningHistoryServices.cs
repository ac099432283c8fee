/*
 * Declares the asynchronous contract for employee history, earnings, load-out orders and
 * miscellaneous pay, each member returning a Task of a result model. GetHistory and
 * GetLoadOutHistoryDataByPageIndex page their results through an int pageIndex.
 */
using BELVEVAN.APIServices.APIModels.ResponseModels;
using BELVEVAN.Model.EmployeeModel;
using BELVEVAN.Models;

namespace BELVEVAN.APIServices.Interface;
public interface IEmployeeEarningHistoryServices
{
    Task<InnerEmployeeModel> GetInnerEmployee(string orderId,int type);

    Task<HistoryResponse> GetHistory(string searchKey, int pageIndex);

    /// <summary>
    /// Matches ICustomerServices.GetCompletedOrderDetails and GetOrderInnerData signature for
    /// signature.
    /// </summary>
    Task<CompletedOrder> GetCompletedOrderDetails(string orderId, string orderContainerItemId, string containerNumber);

    Task<ViewOrderInnerData> GetOrderInnerData(string orderId, string orderContainerItemId);

    Task<ViewScreenDataResponse> GetViewScreenData(string searchKey, string orderId);

    Task<LoadOutHistoryResponse> GetLoadOutHistoryDataByPageIndex(string startDate, string endDate, string searchKey, int pageIndex, int countType, int companyID);

    /// <summary>
    /// ApproveLoadOutOrder and GetLoadOutViewData take the load-out id as an int, but
    /// DeleteLoadOutOrder takes a string orderID.
    /// </summary>
    Task<LoadOutApproveResponse> ApproveLoadOutOrder(int loadOutOrderId);

    Task<LoadOutViewResponse> GetLoadOutViewData(int loadOutOrderId);

    Task<DeleteLoadOutOrderResponse> DeleteLoadOutOrder(string orderID);
    /// <summary>
    /// These two methods differ only in the type of employeeId, int or string, and return the same
    /// EarningHistoryModel.
    /// </summary>
    Task<EarningHistoryModel> GetEarninghistory(int employeeId, string startDate, string endDate);
    Task<EarningHistoryModel> GetEarninghistoryEmployee(string employeeId, string startDate, string endDate);
    Task<MiscellaneousPayListResponseModel> GetMisPayList(string employeeId,string startDate,string endDate);

}
