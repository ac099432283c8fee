/*
 * Fetches the list of all executive companies from the backend with one authenticated GET through
 * ServiceHelpers.Instance and returns the deserialized AllExecutiveCompaniesResponse. An
 * unsuccessful response, missing Data, or any exception, which is reported to App Center Crashes,
 * all end in a null result.
 */
using BELVEVAN.APIServices.APIModels.ResponseModels;
using BELVEVAN.APIServices.Interface;
using BELVEVAN.Helper;
using Microsoft.AppCenter.Crashes;
using Newtonsoft.Json;

namespace BELVEVAN.APIServices.Services
{
    public class ExecutiveDashboardService : IExecutiveDashboardService
    {
        #region Private Members
        private ServiceHelpers serviceHelper;
        #endregion

        #region Constructor
        public ExecutiveDashboardService()
        {
            serviceHelper = ServiceHelpers.Instance;
        }
        #endregion
        /// <summary>
        /// Takes no arguments; the endpoint path is fixed, so every call asks for the same full
        /// list.
        /// </summary>
        public async Task<AllExecutiveCompaniesResponse> GetAllExecutiveCompanies()
        {
            AllExecutiveCompaniesResponse allExecutiveCompanies = null;

            try
            {
                string strAccessToken = Utility.GetAccessToken();

                var responseModel = await serviceHelper.GetRequest($"/api/GetAllExecutiveCompanies", true, strAccessToken);

                if (responseModel.IsSuccess && responseModel.Data != null)
                {
                    var res = JsonConvert.DeserializeObject<AllExecutiveCompaniesResponse>(responseModel.Data);
                    allExecutiveCompanies = res;
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            return allExecutiveCompanies;
        }
    }
}
