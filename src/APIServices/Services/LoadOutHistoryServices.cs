/*
 * Wraps the load-out order endpoints. These list companies, customers and departments, load an
 * order for editing or viewing, save and update orders, upload their photos, and filter order
 * history. Each method reads the access token from Utility and sends one request through
 * ServiceHelpers.Instance. It deserializes Data into its response type only when IsSuccess is true
 * and Data is non-null. Exceptions are reported to App Center Crashes and swallowed, so the caller
 * receives null for every failure and must check before using the result.
 */
using Newtonsoft.Json;
using BELVEVAN.APIServices.Interface;
using BELVEVAN.Helper;
using BELVEVAN.Models;
using BELVEVAN.APIServices.APIModels.RequestModels;
using BELVEVAN.APIServices.APIModels.ResponseModels;
using Microsoft.AppCenter.Crashes;

namespace BELVEVAN.APIServices.Services
{
    public class LoadOutHistoryServices : ILoadOutHistoryServices
    {
        #region Private Members
        /// <summary>
        /// Assigned once in the constructor; all requests in this class go through it.
        /// </summary>
        private ServiceHelpers serviceHelper;
        #endregion

        #region Constructor
        public LoadOutHistoryServices()
        {
            serviceHelper = ServiceHelpers.Instance;
        }
        #endregion
        /// <summary>
        /// Loads an existing order for editing with a GET keyed by loadOutOrderId.
        /// UpdateLoadOutOrder posts changes back to the same /api/EditLoadOutOrder path with no id
        /// in the query string.
        /// </summary>
        public async Task<EditLoadOutResponse> EditLoadOutOrder(int loadOutOrderId)
        {
            EditLoadOutResponse editLoadOutResponse = null;

            try
            {
                string strAccessToken = Utility.GetAccessToken();

                var responseModel = await serviceHelper.GetRequest($"/api/EditLoadOutOrder?loadOutOrderId={loadOutOrderId}", true, strAccessToken);

                if (responseModel.IsSuccess && responseModel.Data != null)
                {
                    var res = JsonConvert.DeserializeObject<EditLoadOutResponse>(responseModel.Data);
                    editLoadOutResponse = res;
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            return editLoadOutResponse;
        }

        /// <summary>
        /// Reads the company list from a GET on /api/AddLoadOutOrder rather than a path named for
        /// companies.
        /// </summary>
        public async Task<CompanyResponseLoadOut> GetCompanyList()
        {
            CompanyResponseLoadOut companyResponse = null;

            try
            {
                string strAccessToken = Utility.GetAccessToken();

                var responseModel = await serviceHelper.GetRequest("/api/AddLoadOutOrder", true, strAccessToken);

                if (responseModel.IsSuccess && responseModel.Data != null)
                {
                    var res = JsonConvert.DeserializeObject<CompanyResponseLoadOut>(responseModel.Data);
                    companyResponse = res;
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            return companyResponse;
        }
        /// <summary>
        /// companyId is a string here, unlike in GetDepartmentList, and goes into the query as
        /// given.
        /// </summary>
        public async Task<LoadOutOrderDataResponse> GetLoadOutData(string companyId)
        {
            LoadOutOrderDataResponse loadOutOrderDataResponse = null;

            try
            {
                string strAccessToken = Utility.GetAccessToken();

                var responseModel = await serviceHelper.GetRequest($"/api/GetLoadOutOrderData?companyId={companyId}", true, strAccessToken);

                if (responseModel.IsSuccess && responseModel.Data != null)
                {
                    var res = JsonConvert.DeserializeObject<LoadOutOrderDataResponse>(responseModel.Data);
                    loadOutOrderDataResponse = res;
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            return loadOutOrderDataResponse;
        }
        /// <summary>
        /// Posts the new order serialized as JSON; the reply is read as AddUpdateOrderResponse.
        /// </summary>
        public async Task<AddUpdateOrderResponse> SaveLoadOutOrder(NewLoadOutRequest newLoadOutRequest)
        {
            AddUpdateOrderResponse saveLoadOut = null;

            try
            {
                string strAccessToken = Utility.GetAccessToken();
                string body = JsonConvert.SerializeObject(newLoadOutRequest);
                var responseModel = await serviceHelper.PostRequest(body, "/api/SaveLoadOutOrder", true, strAccessToken);

                if (responseModel.IsSuccess && responseModel.Data != null)
                {
                    var res = JsonConvert.DeserializeObject<AddUpdateOrderResponse>(responseModel.Data);
                    saveLoadOut = res;
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            return saveLoadOut;
        }
        /// <summary>
        /// Sends the photos for one load-out through ServiceHelpers.UploadPhotos rather than
        /// PostRequest, passing the trailing 1 and the empty string to that helper unchanged.
        /// </summary>
        public async Task<UploadImageResponse> UploadLoadOutImage(string loadOutId, List<ImageModel> photoDatas)
        {
            UploadImageResponse uploadImageResponse = null;

            try
            {
                Utility.GetAccessToken();

                // The photo list is handed to the helper as it stands; this method does no count
                // or null check of its own.
                var responseModel = await serviceHelper.UploadPhotos(loadOutId, Utility.GetAccessToken(), photoDatas, "/api/UploadLoadOutImages", 1, string.Empty);

                if (responseModel.IsSuccess && responseModel.Data != null)
                {
                    var res = JsonConvert.DeserializeObject<UploadImageResponse>(responseModel.Data);
                    uploadImageResponse = res;
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            return uploadImageResponse;
        }

        /// <summary>
        /// Posts the edited order as JSON to the path that EditLoadOutOrder reads from; the reply
        /// type is UpdateLoadOutResponse.
        /// </summary>
        public async Task<UpdateLoadOutResponse> UpdateLoadOutOrder(UpdateLoadOutRequest updateLoadOutRequest)
        {
            UpdateLoadOutResponse updateLoadOutResponse = null;

            try
            {
                string strAccessToken = Utility.GetAccessToken();
                string body = JsonConvert.SerializeObject(updateLoadOutRequest);

                var responseModel = await serviceHelper.PostRequest(body, $"/api/EditLoadOutOrder", true, strAccessToken);

                if (responseModel.IsSuccess && responseModel.Data != null)
                {
                    var res = JsonConvert.DeserializeObject<UpdateLoadOutResponse>(responseModel.Data);
                    updateLoadOutResponse = res;
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            return updateLoadOutResponse;
        }

        /// <summary>
        /// Loads the view-screen data for one order, keyed by loadOutOrderId in the query.
        /// </summary>
        public async Task<LoadOutViewResponse> GetLoadOutViewData(int loadOutOrderId)
        {
            LoadOutViewResponse loadOutViewResponse = null;

            try
            {
                string strAccessToken = Utility.GetAccessToken();

                var responseModel = await serviceHelper.GetRequest($"/api/GetLoadOutViewScreenData?loadOutOrderId={loadOutOrderId}", true, strAccessToken);

                if (responseModel.IsSuccess && responseModel.Data != null)
                {
                    var res = JsonConvert.DeserializeObject<LoadOutViewResponse>(responseModel.Data);
                    loadOutViewResponse = res;
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            return loadOutViewResponse;
        }

        /// <summary>
        /// Sends no filter, so the list returned depends only on the server and the token.
        /// </summary>
        public async Task<CustomerListResponse> GetCustomerList()
        {
            CustomerListResponse customerListResponse = null;

            try
            {
                string strAccessToken = Utility.GetAccessToken();

                var responseModel = await serviceHelper.GetRequest("/api/GetCustomerListForLoadOutOrder", true, strAccessToken);

                if (responseModel.IsSuccess && responseModel.Data != null)
                {
                    var res = JsonConvert.DeserializeObject<CustomerListResponse>(responseModel.Data);
                    customerListResponse = res;
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            return customerListResponse;
        }
        /// <summary>
        /// Lists the departments of one company, identified by an integer id.
        /// </summary>
        public async Task<DepartmentListResponse> GetDepartmentList(int companyId)
        {
            DepartmentListResponse departmentListResponse = null;

            try
            {
                string strAccessToken = Utility.GetAccessToken();

                var responseModel = await serviceHelper.GetRequest($"/api/GetDepartmentListForLoadOutOrder?companyId={companyId}", true, strAccessToken);

                if (responseModel.IsSuccess && responseModel.Data != null)
                {
                    var res = JsonConvert.DeserializeObject<DepartmentListResponse>(responseModel.Data);
                    departmentListResponse = res;
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            return departmentListResponse;
        }
        /// <summary>
        /// Filters order history by company, department, order date and container number, all sent
        /// as query parameters of one GET.
        /// </summary>
        public async Task<FilterResponseModel> GetFilterLoadOut(int company, int departmentID, string orderDate, string containerNumber)
        {
            FilterResponseModel filterResponseModel = null;

            try
            {
                // Only company follows the CompanyID= marker written into the URL; the other
                // values carry their own names inside this string. For company 3, department 5,
                // order date d and container c, the query becomes
                // CompanyID=3&DepartmentID=5&OrderDate=d&ContainerNumber=c, and a null orderDate
                // or containerNumber becomes an empty value.
                string name = company + "&DepartmentID=" + departmentID + "&OrderDate=" + orderDate + "&ContainerNumber=" + containerNumber;

                string strAccessToken = Utility.GetAccessToken();
                var responseModel = await serviceHelper.GetRequest($"/api/GetFilteredLoadOutOrders?CompanyID={name}", true, strAccessToken);

                if (responseModel.IsSuccess && responseModel.Data != null)
                {
                    var res = JsonConvert.DeserializeObject<FilterResponseModel>(responseModel.Data);
                    filterResponseModel = res;
                }
            }
            catch (Exception ex)
            {
                // A failed filter yields null, which callers can tell apart from a successful
                // response that holds no orders.
                Crashes.TrackError(ex);
            }

            return filterResponseModel;
        }
    }
}
