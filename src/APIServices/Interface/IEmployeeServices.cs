/*
 * Declares the asynchronous employee-management contract for listing, creating, editing and
 * deleting employees, resending verification mail, and looking up customers, states and branches.
 * Each member returns a Task.
 */
using BELVEVAN.APIServices.APIModels.ResponseModels;
using BELVEVAN.Model.EmployeeModel;
using BELVEVAN.Models;

namespace BELVEVAN.APIServices.Interface;
public interface IEmployeeServices
{
    Task<EmployeeListResponse> GetEmployeeList(int locationId);
    Task<DeleteCustomerOrderResponse> DeleteEmployee(int Empid);
    Task<DeleteCustomerOrderResponse> ResendVerificationMail(string UserId);
    Task<CreateUserNameResponse> CreateUserName(string firstName, string lastName);
    /// <summary>
    /// SaveEmployee and editEmployee take the same EmployeeDetail, and only editEmployee also
    /// receives the int EmpId.
    /// </summary>
    Task<EditEmployeeResponse> SaveEmployee(EmployeeDetail createEmployeeModel);
    Task<EditEmployeeResponse> editEmployee(EmployeeDetail createEmployeeModel, int EmpId);
    Task<GetCustomerResponse> GetCustomer();
    Task<GetStateResponse> GetLocationId(string stateId);
    Task<GetStateResponse> GetStateByCountryId(string CountryId);
    Task<GetBranchResponse> GetBranchByStateId(string stateId);
    Task<EditEmployeeResponse> GetEmployee(int EmpId);
}
