/*
 * Declares the asynchronous calls a branch admin dashboard makes: listing unassigned, unaccepted,
 * cancelled, approved, in-process and completed orders by search text and date range, approving or
 * deleting orders, assigning employees and counts, managing containers, reading permissions and
 * branches, and handling employee documents. List calls filter by company, with companyID a string
 * in GetUnacceptedOrders and an int elsewhere, and by location where present, with LocationId a
 * string except the int locationId of GetCustomerOrderData.
 */
using BELVEVAN.APIServices.APIModels.RequestModels;
using BELVEVAN.APIServices.APIModels.ResponseModels;
using BELVEVAN.Model.EmployeeModel;
using System.Collections.Generic;
using System.Threading.Tasks;
namespace BELVEVAN.APIServices.Interface
{
    public interface IBranchAdminDashboardServices
    {
        Task<DeleteCustomerOrderResponse> UpdateCancelledReason(int orderId, int reasonId, int subReasonId);
        Task<ReasonAndSubReasonResponse> GetSubReason(int reasonId);
        /// <summary>
        /// Returns only a bool, unlike most calls here that return a response model.
        /// </summary>
        Task<bool> AssignOrderToEmployees(int orderId, int locationId, List<AssignOrderEmployeeModel> assignOrderEmployees);
        Task<bool> SetOrderMinAndReqCount(int orderID, int minimumCount, int requiredCount);
        Task<OrderMinAndReqCountResponse> GetOrderMinAndReqCount(int orderID);
        Task<AssignedBranchForBranchAdminResponseModel> GetBranchForAdmin();
        Task<GetBranchResponseModel> GetBranchList();
        /// <summary>
        /// Search text comes first here but after the dates in GetInProcessOrder and
        /// GetCompletedOrder, so check argument order.
        /// </summary>
        Task<UnassignedAndUnacceptedResponse> GetUnassignedOrders(string searchValue, string startDate, string endDate, int companyID);
        Task<CancelledResponse> GetCancelledOrders(string searchValue, string startDate, string endDate, int companyID, string LocationId);
        Task<UnassignedAndUnacceptedResponse> GetUnacceptedOrders(string searchValue, string startDate, string endDate, string companyID, string LocationId);
        Task<InProcAndCompOrderResponse> GetInProcessOrder(string startDate, string endDate, string searchKey, int companyID, string LocationId);
        Task<InProcAndCompOrderResponse> GetCompletedOrder(string startDate, string endDate, string searchKey, int companyID, string LocationId);
        Task<ApprovedOrderResponse> GetApprovedOrdersUpdated(string searchKey, string startDate, string endDate, int companyID, string LocationId);
        /// <summary>
        /// Order IDs are strings here and in ApproveCustomerOrder, IsCheckIn and
        /// DeleteCustomerOrder, but ints in AssignOrderToEmployees and GetContainer.
        /// </summary>
        Task<CompletedOrder> GetCompletedOrderDetails(string orderId, string orderContainerItemId, string containerNumber);
        Task<AccessListResponseModel> GetUserPermissions();
        Task<IsCheckInResponse> IsCheckIn(string orderId);
        Task<ReasonAndSubReasonResponse> GetReason();
        Task<ApprovedCustomerOrderResponse> ApproveCustomerOrder(string orderId);
        Task<UpdateContResponse> UpdateContainerItem(UpdateContainerRequest updateContainerRequest);
        Task<InnerEmployeeModel> GetInnerEmployee(string orderId, int type);
        Task<DeleteCustomerOrderResponse> DeleteCustomerOrder(string orderId, bool IsComplete, int reasonId, int subReasonId);
        Task<GetUnassignedEmployeeResponse> GetUnassignedEmployees(string searchValue, int orderID);
        Task<GetContainerTypeListResponse> GetContainerTypeList(int orderID, bool isAccepted);
        Task<GetContainerResponse> GetContainer(int orderId);
        Task<AddContainerResp> AddContainer(AddContainerReq addContainerReq);
        
        Task<ViewOrderInnerData> GetOrderInnerData(string orderId, string orderContainerItemId);
        Task<GetAllBranchModel> GetBranchForSuperAdmin();
        Task<CustomerOrderResponse> GetCustomerOrderData(string searchKey, string startDate, string endDate, int companyID, int locationId);
        Task<UploadChatImageResponse> UploadDocImage(AddDocumenteVM addImage);
        Task<DocumentTypeListResponse> GetDocumentTypeList();
        Task<DocumentReponse> GetDocumentByEmployee(int employeeID);
        Task<DeleteCustomerOrderResponse> UpdateDocument(EditDoc editDoc);
        Task<DeleteCustomerOrderResponse> DeleteAttachment(int attachmentId);
    }
}
