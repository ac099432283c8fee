/*
 * Declares the asynchronous calls a company dashboard makes: listing approved, in-process and
 * completed orders, reading order details and inner employees, approving or deleting orders,
 * loading sub-reasons and listing executive companies. Shared method names keep the same
 * signatures as IBranchAdminDashboardServices, so one class could implement both.
 */
using BELVEVAN.APIServices.APIModels.ResponseModels;
using BELVEVAN.Model.EmployeeModel;
using System.Threading.Tasks;

namespace BELVEVAN.APIServices.Interface
{
    public interface ICompanyDashboradServices
    {       
        Task<ReasonAndSubReasonResponse> GetSubReason(int reasonId);
        Task<ApprovedCustomerOrderResponse> ApproveCustomerOrder(string orderId);       
        Task<InProcAndCompOrderResponse> GetInProcessOrder(string startDate, string endDate, string searchKey, int companyID, string LocationId);
        Task<InProcAndCompOrderResponse> GetCompletedOrder(string startDate, string endDate, string searchKey, int companyID, string LocationId);
        Task<ApprovedOrderResponse> GetApprovedOrdersUpdated(string searchKey, string startDate, string endDate, int companyID, string LocationId);
        Task<CompletedOrder> GetCompletedOrderDetails(string orderId, string orderContainerItemId, string containerNumber);
        /// <summary>
        /// Takes the same arguments as GetApprovedOrdersUpdated but returns a DashboardResponse
        /// instead of an ApprovedOrderResponse.
        /// </summary>
        Task<DashboardResponse> GetApprovedOrders(string searchKey, string startDate, string endDate, int companyID, string LocationId);
        Task<DeleteCustomerOrderResponse> DeleteCustomerOrder(string orderId, bool IsComplete, int reasonId, int subReasonId);
        Task<InnerEmployeeModel> GetInnerEmployee(string orderId, int type);
        Task<AllExecutiveCompaniesResponse> GetAllExecutiveCompanies();
    }
}
