/*
 * Declares the asynchronous contract for customer, customer-admin, department, container, document
 * and order operations, each member returning a Task of a response model that callers await. The
 * interface holds no state and sets no call order of its own, so any sequence, such as fetching
 * edit details before saving them, is up to the callers. Several signatures exactly match members
 * of other interfaces here, so one class implementing several of these interfaces can satisfy each
 * matching pair with a single method.
 */
using BELVEVAN.APIServices.APIModels.RequestModels;
using BELVEVAN.APIServices.APIModels.ResponseModels;
using BELVEVAN.Models;

namespace BELVEVAN.APIServices.Interface;
public interface ICustomerServices
{
    /// <summary>
    /// Shares its AddCartResponseModel result type with three other save methods here, so callers
    /// read the same response shape when saving a customer admin, a department or a customer.
    /// </summary>
    Task<AddCartResponseModel> SaveEditCustomerAdminDetails(SaveEditCustomerAdminRequestModel createcustomeradminmodel, int ID);
    Task<AddCustomerAdminResponseModel> SaveCustomerAdminDetails(AddCustomerAdminRequestModel createcustomeradminmodel, int CompanyId);
    /// <summary>
    /// Same signature as IEmployeeServices.CreateUserName, so a class implementing both interfaces
    /// can use one method for it.
    /// </summary>
    Task<CreateUserNameResponse> CreateUserName(string firstName, string lastName);
    Task<GetAllBranchModel> GetBranchForSuperAdmin();
    Task<CustomerTypeListResponseModel> GetCustomerTypeForSuperAdmin();
    Task<CustomerListResponseModel> Getcustomerdetails(string CustomerType,int LocationId);
    /// <summary>
    /// Deletecustomer, DeleteContainer, DeleteDepartment and DeleteCustomerByCustomerCompanyId all
    /// return Customeradmindeleteresponsemodel, so callers can handle these four delete results the
    /// same way.
    /// </summary>
    Task<Customeradmindeleteresponsemodel> Deletecustomer(int Empid);
    Task<ValidateEmailThroughChangePasswordResponseModel> ValidateEmial(string Username, string Password);
    Task<CustomerAdminResponseModel> Getcustomeradmindetails(int CompanyId);
    Task<CompanyConatinerResponseModel> Getcompanyconatiner(int CompanyIdForConatiner);
    Task<CompanyDepartmentResponseModel> Getcompanydepartments(int CompanyId,int LocationId);
    Task<DocumentUrlResponseModel> GetUrlForDocument(int FileID);
    Task<Customeradmindeleteresponsemodel> DeleteContainer(int Empid);
    Task<Customeradmindeleteresponsemodel> DeleteDepartment(int DepartmentId);
    Task<Customeradmindeleteresponsemodel> DeleteCustomerByCustomerCompanyId(int CustomerCompanyID);
    Task<DocumentListResponseModelForSuperAdmin> Getdocuments(int CompanyId);
    Task<EditDetailsForCustomerAdminResponseModel> Getcustomeradmindetailsforedit(int ID);
    Task<EditDetailsForCustomerResponseModel> Getdetailsforeditcustomer(int ID);
    Task<EditDepartmentDetailsResponseModel> GetDepartmentDetails(int ID);
    Task<AddCartResponseModel> SaveEditDepartmentDetails(SaveCustomerDepartmentDetailsRequestModel Savecustomeradminmodel, int ID);
    Task<AddCartResponseModel> SaveEditCustomerDetails(SaveEditCustomerRequestModel Savecustomeradminmodel, int ID);
    Task<AddCartResponseModel> SaveCustomerDetails(AddCustomerRequestModel createcustomeradminmodel);
    /// <summary>
    /// Identical to IEmployeeServices.GetLocationId, including the string stateId.
    /// </summary>
    Task<GetStateResponse> GetLocationId(string stateId);
    Task<ForcefullyCompleteOrderModel> CompleteOrderForcefully(int orderID);
    Task<ContainerImageResponse> GetContainerImage(string OrderCheckInId, int orderType);
    Task<UpdateContResponse> UpdateContainerItem(UpdateContainerRequest updateContainerRequest);


    /// <summary>
    /// Takes both ids as strings, unlike the int ids used by most members above.
    /// </summary>
    Task<ApprovedCustomerOrderResponse> ApproveContainerItme(string orderId, string orderContainerItemId);


    /// <summary>
    /// GetCompletedOrderDetails and GetOrderInnerData match the IEmployeeEarningHistoryServices
    /// signatures exactly.
    /// </summary>
    Task<CompletedOrder> GetCompletedOrderDetails(string orderId, string orderContainerItemId, string containerNumber);
    Task<ViewOrderInnerData> GetOrderInnerData(string orderId, string orderContainerItemId);
    Task<ViewCustomerDataResponse> GetCustomerViewData(string searchKey, string orderId);
}
