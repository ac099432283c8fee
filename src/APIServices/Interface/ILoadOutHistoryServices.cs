/*
 * Declares the asynchronous load-out contract for editing, creating, updating, viewing, imaging
 * and filtering load-out orders, plus company, customer and department lists.
 */
using BELVEVAN.APIServices.APIModels.RequestModels;
using BELVEVAN.APIServices.APIModels.ResponseModels;
using BELVEVAN.Models;

namespace BELVEVAN.APIServices.Interface;
public interface ILoadOutHistoryServices
{
    Task<EditLoadOutResponse> EditLoadOutOrder(int loadOutOrderId);
    Task<CompanyResponseLoadOut> GetCompanyList();
    /// <summary>
    /// Takes companyId as a string, while GetDepartmentList and GetFilterLoadOut take int company
    /// ids.
    /// </summary>
    Task<LoadOutOrderDataResponse> GetLoadOutData(string companyId);
    Task<AddUpdateOrderResponse> SaveLoadOutOrder(NewLoadOutRequest newLoadOutRequest);
    Task<UploadImageResponse> UploadLoadOutImage(string loadOutId, List<ImageModel> photoDatas);
    Task<UpdateLoadOutResponse> UpdateLoadOutOrder(UpdateLoadOutRequest updateLoadOutRequest);
    /// <summary>
    /// Same signature as IEmployeeEarningHistoryServices.GetLoadOutViewData.
    /// </summary>
    Task<LoadOutViewResponse> GetLoadOutViewData(int loadOutOrderId);
    Task<CustomerListResponse> GetCustomerList();
    Task<DepartmentListResponse> GetDepartmentList(int companyId);
    Task<FilterResponseModel> GetFilterLoadOut(int company, int departmentID, string orderDate, string containerNumber);
}
