/*
 * Declares the asynchronous calls for branch management: listing, reading, editing and deleting
 * branches and their admins, looking up states by country, toggling an order's payable and
 * billable flags, loading billing types, customers and billing orders, and sending a batch of
 * orders for billing. Both edits take a request model plus the target BranchId separately, and
 * both deletes return a plain ResponseModel.
 */
using BELVEVAN.APIServices.APIModels.RequestModels;
using BELVEVAN.APIServices.APIModels.ResponseModels;
using BELVEVAN.Model.EmployeeModel;
using System.Collections.Generic;
using System.Threading.Tasks;
namespace BELVEVAN.APIServices.Interface
{
    public interface IBranchServices
    {
        Task<ResponseModel> DeleteBranchAdmin(int LocationBranchAdminID);
        Task<BranchAdminEditResponseModel> GetallBranchAdminDeatilsForEditByLocationId(int LocationId);
        Task<GetBranchAdminDetailsResponseModel> GetallBranchAdminByLocationId(int LocationId);
        Task<ResponseModel> DeleteBranch(int LocationId);
        Task<EditBranchAdminBranchResponseModel> EditAdminBranch(EditBranchAdminBranchRequestModel editadminbranchrequest, int BranchId);
        Task<ResponseModel> EditBranch(EditBranchRequestModel editBranchRequestModel, int BranchId);
        Task<StateForApplicanrResponseModel> GetStateNameByCountryId(int countryId);
        Task<EditBranchesResponseModel> GetAlldetailsOfBranch(int LocationId);
        Task<GetAllBranchesWithDetailsResponseModel> GetAllBranchdetails();
        /// <summary>
        /// Returns only a bool, with no response model or message.
        /// </summary>
        Task<bool> UpdatePayable(int orderID, bool isPayable);
        Task<bool> UpdateBillable(int orderID, bool isBillable);
        Task<CompanyResponse> GetBillingTypeList();
        Task<CompanyResponse> GetBranchAdminCustomerList(int LocationID);
        Task<AssignedBranchForBranchAdminResponseModel> GetBranchForAdmin();
        Task<InnerEmployeeModel> GetInnerEmployee(string orderId, int type);
        Task<GetBillingOrdersResponse> GetBillingOrders(string startDate, string endDate, int companyID, int locationID, int typeID, string searchValue);
        /// <summary>
        /// Sends every order and customer pair in one call.
        /// </summary>
        Task<ProcessOrderBillResponse> ProcessOrderBilling(List<ProcessOrderBillRequest> request);
      }
}
