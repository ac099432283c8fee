/*
 * Declares one parameterless asynchronous call that returns all executive companies.
 */
using BELVEVAN.APIServices.APIModels.ResponseModels;

namespace BELVEVAN.APIServices.Interface;
public interface IExecutiveDashboardService
{
    Task<AllExecutiveCompaniesResponse> GetAllExecutiveCompanies();
}
