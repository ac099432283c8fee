/*
 * Wraps the remote API's branch, branch-admin, billing and order-detail endpoints for the client.
 * Each method reads an access token from Utility, builds a relative URL with query-string values,
 * and sends a GET or POST through the shared ServiceHelpers instance. On success it deserializes
 * the response's Data text with Newtonsoft.Json into the method's result type. Every exception is
 * passed to App Center Crashes and swallowed, so callers get a fallback value instead of an
 * exception. Some methods fall back to null, while others fall back to a freshly constructed
 * object or false, so callers must check each method's failure value.
 */
using BELVEVAN.APIServices.APIModels.RequestModels;
using BELVEVAN.APIServices.APIModels.ResponseModels;
using BELVEVAN.APIServices.Interface;
using BELVEVAN.Helper;
using BELVEVAN.Model.EmployeeModel;
using Microsoft.AppCenter.Crashes;
using Newtonsoft.Json;

namespace BELVEVAN.APIServices.Services
{
    /// <summary>
    /// Service class for admin branch services
    /// </summary>
    public class BranchServices : IBranchServices
    {
        /// <summary>
        /// Set once in the constructor and never reassigned; every request in this class goes
        /// through this one helper reference.
        /// </summary>
        private ServiceHelpers serviceHelper;
        /// <summary>
        /// constructor for admin branch service
        /// </summary>
        public BranchServices()
        {
            // Takes the helper from ServiceHelpers.Instance rather than constructing one, so every
            // BranchServices object sends requests through whatever that property supplies.
            this.serviceHelper = ServiceHelpers.Instance;
        }
        /// <summary>
        /// method to delete an existing adminbranch by id
        /// </summary>
        /// <param name="LocationBranchAdminID">id of existing admin branch</param>
        /// <returns>response after deleting an existing adminbranch by id</returns>
        public async Task<ResponseModel> DeleteBranchAdmin(int LocationBranchAdminID)
        {
            // Stays null when the token lookup or request throws, when the helper reports failure,
            // when Data is null, or when the Data text fails to parse.
            ResponseModel deletebranchadminresponse = null;
            try
            {
                string accessToken = Utility.GetAccessToken();
                // The request object is always null, so the body is the JSON literal null and the
                // id to delete travels only in the query string.
                DeleteBranchAdminRequest? request = null;
                string json = JsonConvert.SerializeObject(request);
                // For example, LocationBranchAdminID 12 posts to "/api/DeleteBranchAdmin?id=12".
                // The same true flag and token are passed to the helper by every method here.
                ResponseModel response = await this.serviceHelper.PostRequest(json, "/api/DeleteBranchAdmin?id=" + LocationBranchAdminID.ToString(), true, accessToken);
                if (response.IsSuccess)
                {
                    if (response.Data != null)
                    {
                        // The envelope's Data is itself parsed as another ResponseModel, so the
                        // caller receives the server's inner result object rather than the
                        // transport envelope.
                        ResponseModel result = JsonConvert.DeserializeObject<ResponseModel>(response.Data);
                        deletebranchadminresponse = result;
                    }
                }

            }
            catch (Exception ex)
            {
                // Errors are only reported, not rethrown, so the caller sees the null set above
                // and cannot tell a network failure from a rejected delete.
                Crashes.TrackError(ex);
            }
            return deletebranchadminresponse;
        }
        /// <summary>
        /// method to get details of an existing admin for branch by id for editing
        /// </summary>
        /// <param name="LocationId">id of an existing admin branch</param>
        /// <returns>response after getting details of an existing admin for branch by id</returns>
        public async Task<BranchAdminEditResponseModel> GetallBranchAdminDeatilsForEditByLocationId(int LocationId)
        {
            BranchAdminEditResponseModel branchadmindetailsforeditbyid = null;
            try
            {
                string accessToken = Utility.GetAccessToken();
                // ConfigureAwait(true) makes the continuation resume on the captured context,
                // which is the same as a plain await. The same "/api/EditBranchAdmin" path is
                // posted to by EditAdminBranch, so this GET loads the data that method later
                // saves.
                ResponseModel response = await this.serviceHelper.GetRequest("/api/EditBranchAdmin?id=" + LocationId.ToString(), true, accessToken).ConfigureAwait(true);
                if (response.IsSuccess)
                {
                    if (response.Data != null)
                    {
                        BranchAdminEditResponseModel result = JsonConvert.DeserializeObject<BranchAdminEditResponseModel>(response.Data);
                        branchadmindetailsforeditbyid = result;
                    }
                }

            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            return branchadmindetailsforeditbyid;
        }
        /// <summary>
        /// method to get details of all admin for a branch by id 
        /// </summary>
        /// <param name="LocationId">id of admin for branch</param>
        /// <returns>response after getting details of all admin for a branch by id</returns>
        public async Task<GetBranchAdminDetailsResponseModel> GetallBranchAdminByLocationId(int LocationId)
        {
            GetBranchAdminDetailsResponseModel branchadmindetailsbyid = null;
            try
            {
                string accessToken = Utility.GetAccessToken();
                // This endpoint takes its key as locationID, not id as the edit endpoint does; for
                // example, LocationId 7 gives "/api/BranchAdminList?locationID=7".
                ResponseModel response = await this.serviceHelper.GetRequest("/api/BranchAdminList?locationID=" + LocationId.ToString(), true, accessToken).ConfigureAwait(true);
                if (response.IsSuccess)
                {
                    if (response.Data != null)
                    {
                        GetBranchAdminDetailsResponseModel result = JsonConvert.DeserializeObject<GetBranchAdminDetailsResponseModel>(response.Data);
                        branchadmindetailsbyid = result;
                    }
                }

            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            return branchadmindetailsbyid;
        }
        /// <summary>
        /// method to delete the details of an existing branch by id
        /// </summary>
        /// <param name="LocationId">id of an existing branch</param>
        /// <returns>response after deleting the details of an existing branch by id</returns>
        public async Task<ResponseModel> DeleteBranch(int LocationId)
        {
            ResponseModel deletebranchresponse = null;
            try
            {
                string accessToken = Utility.GetAccessToken();
                // As in DeleteBranchAdmin, the null request serializes to the literal null and the
                // branch id goes in the URL only.
                DeleteBranchRequest? request = null;
                string json = JsonConvert.SerializeObject(request);
                ResponseModel response = await this.serviceHelper.PostRequest(json, "/api/DeleteBranch?id=" + LocationId.ToString(), true, accessToken);
                if (response.IsSuccess)
                {
                    if (response.Data != null)
                    {
                        ResponseModel result = JsonConvert.DeserializeObject<ResponseModel>(response.Data);
                        deletebranchresponse = result;
                    }

                }

            }
            catch (Exception ex)
            {
                // On any exception the method returns null, the same value as an unsuccessful
                // response.
                Crashes.TrackError(ex);
            }
            return deletebranchresponse;
        }
        /// <summary>
        /// method to edit details of an existing admin for branch by id 
        /// </summary>
        /// <param name="editadminbranchrequest">contains edit details of an existing admin for branch</param>
        /// <param name="BranchId">id of an existing admin for branch</param>
        /// <returns>response after editing details of an existing admin for branch by id</returns>
        public async Task<EditBranchAdminBranchResponseModel> EditAdminBranch(EditBranchAdminBranchRequestModel editadminbranchrequest, int BranchId)
        {

            // Null unless the helper reports success and Data parses.
            EditBranchAdminBranchResponseModel editResponse = null;
            try
            {
                string accessToken = Utility.GetAccessToken();
                string json = JsonConvert.SerializeObject(editadminbranchrequest);
                // Only the branch id goes in the URL; the edited fields travel in the serialized
                // request body.
                ResponseModel response = await this.serviceHelper.PostRequest(json, "/api/EditBranchAdmin?id=" + BranchId.ToString(), true, accessToken).ConfigureAwait(true);
                if (response.IsSuccess)
                {
                    // Unlike the read methods, Data is not checked for null here. A null Data
                    // makes DeserializeObject throw, and the catch below turns that into a null
                    // result.
                    EditBranchAdminBranchResponseModel result = JsonConvert.DeserializeObject<EditBranchAdminBranchResponseModel>(response.Data);
                    editResponse = result;
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            return editResponse;
        }
        /// <summary>
        /// method to edit details of an existing branch by id
        /// </summary>
        /// <param name="editBranchRequestModel">edit details of an existing branch by id</param>
        /// <param name="BranchId">id of an existing branch</param>
        /// <returns>response after editing details of an existing branch by id</returns>
        public async Task<ResponseModel> EditBranch(EditBranchRequestModel editBranchRequestModel, int BranchId)
        {
            ResponseModel editResponse = null;
            try
            {
                string accessToken = Utility.GetAccessToken();
                string json = JsonConvert.SerializeObject(editBranchRequestModel);
                // Posts to "/api/EditBranch", the path GetAlldetailsOfBranch reads with GET, so a
                // load-then-save round trip uses one URL with two verbs.
                ResponseModel response = await this.serviceHelper.PostRequest(json, "/api/EditBranch?id=" + BranchId.ToString(), true, accessToken).ConfigureAwait(true);
                if (response.IsSuccess)
                {
                    // As in EditAdminBranch, there is no Data null check. A null Data throws
                    // inside the try, and the method returns null.
                    ResponseModel result = JsonConvert.DeserializeObject<ResponseModel>(response.Data);
                    editResponse = result;
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            return editResponse;
        }
        /// <summary>
        /// method to get state name by country Id
        /// </summary>
        /// <param name="countryId">country id</param>
        /// <returns>response after getting state name by country Id</returns>
        public async Task<StateForApplicanrResponseModel> GetStateNameByCountryId(int countryId)
        {
            StateForApplicanrResponseModel getStateResponse = null;
            try
            {
                string accessToken = Utility.GetAccessToken();
                // For example, countryId 5 gives "/api/GetStatesByCountryId?countryId=5". The
                // states come back wrapped in the model type declared here.
                ResponseModel response = await this.serviceHelper.GetRequest("/api/GetStatesByCountryId?countryId=" + countryId.ToString(), true, accessToken);
                if (response.IsSuccess)
                {
                    if (response.Data != null)
                    {
                        StateForApplicanrResponseModel result = JsonConvert.DeserializeObject<StateForApplicanrResponseModel>(response.Data);
                        getStateResponse = result;
                    }

                }

            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            return getStateResponse;
        }
        /// <summary>
        /// method to get all details of  an exixting branch by id for editing
        /// </summary>
        /// <param name="LocationId">id of an exixting branch</param>
        /// <returns>response after getting details  of  an exixting branch by id </returns>
        public async Task<EditBranchesResponseModel> GetAlldetailsOfBranch(int LocationId)
        {
            EditBranchesResponseModel branchdetailsbyid = null;
            try
            {
                string accessToken = Utility.GetAccessToken();
                // LocationId is sent under the key id; the parsed result is the branch's current
                // data for filling an edit form.
                ResponseModel response = await this.serviceHelper.GetRequest("/api/EditBranch?id=" + LocationId.ToString(), true, accessToken).ConfigureAwait(true);
                if (response.IsSuccess)
                {
                    if (response.Data != null)
                    {
                        EditBranchesResponseModel result = JsonConvert.DeserializeObject<EditBranchesResponseModel>(response.Data);
                        branchdetailsbyid = result;
                    }
                }

            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            return branchdetailsbyid;
        }
        /// <summary>
        /// method to get all details of all  existing branches 
        /// </summary>
        /// <returns>response of all  details of all the existing branches</returns>
        public async Task<GetAllBranchesWithDetailsResponseModel> GetAllBranchdetails()
        {
            GetAllBranchesWithDetailsResponseModel branchdetails = null;
            try
            {
                string accessToken = Utility.GetAccessToken();
                // Takes no parameters, so the list returned depends only on the server and the
                // access token.
                ResponseModel response = await this.serviceHelper.GetRequest("/api/BranchList", true, accessToken).ConfigureAwait(true);
                if (response.IsSuccess)
                {
                    if (response.Data != null)
                    {
                        GetAllBranchesWithDetailsResponseModel result = JsonConvert.DeserializeObject<GetAllBranchesWithDetailsResponseModel>(response.Data);
                        branchdetails = result;
                    }

                }

            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            return branchdetails;
        }

        /// <summary>
        /// Returns a plain flag rather than a model. Only a successful response with non-null Data
        /// counts as success, and the content of Data is never read.
        /// </summary>
        public async Task<bool> UpdateBillable(int orderID, bool isBillable)
        {
            bool IsSuccess = false;
            try
            {
                string accessToken = Utility.GetAccessToken();
                // The body is an empty string and both values go in the URL. bool.ToString yields
                // "True" or "False", so orderID 42 with true gives
                // "...?orderId=42&isBillable=True".
                var response = await this.serviceHelper.PostRequest(string.Empty, "/api/UpdateBillableByID?orderId=" + orderID.ToString() + "&isBillable=" + isBillable.ToString(), true, accessToken);
                if (response.IsSuccess && response.Data != null)
                {
                    IsSuccess = true;
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            return IsSuccess;
        }

        public async Task<CompanyResponse> GetBillingTypeList()
        {
            // Starts as an empty object so failures return a usable instance rather than null. The
            // one exception is a Data text of "null", which deserializes to null and replaces it.
            CompanyResponse data = new CompanyResponse();
            try
            {
                string accessToken = Utility.GetAccessToken();
                var response = await this.serviceHelper.GetRequest("/api/GetBillingType", true, accessToken);
                if (response.IsSuccess && response.Data != null)
                {
                    // Billing types are parsed into CompanyResponse, the same type
                    // GetBranchAdminCustomerList uses for companies.
                    data = JsonConvert.DeserializeObject<CompanyResponse>(response.Data);
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            return data;
        }

        public async Task<CompanyResponse> GetBranchAdminCustomerList(int LocationID)
        {
            // Same fallback as GetBillingTypeList: an empty CompanyResponse when the call fails or
            // throws.
            CompanyResponse data = new CompanyResponse();
            try
            {
                string accessToken = Utility.GetAccessToken();
                // For example, LocationID 3 gives "/api/GetCompaniesByLocationId?LocationID=3".
                var response = await this.serviceHelper.GetRequest("/api/GetCompaniesByLocationId?LocationID=" + LocationID.ToString(), true, accessToken);
                if (response.IsSuccess && response.Data != null)
                {
                    data = JsonConvert.DeserializeObject<CompanyResponse>(response.Data);
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            return data;
        }

        public async Task<AssignedBranchForBranchAdminResponseModel> GetBranchForAdmin()
        {
            AssignedBranchForBranchAdminResponseModel getBranchResponse = null;
            try
            {
                string accessToken = Utility.GetAccessToken();

                // No id is sent in the URL, so the access token is the only caller-specific input
                // this request carries.
                ResponseModel response = await this.serviceHelper.GetRequest("/api/GetBranchByAdmin", true, accessToken);
                if (response.IsSuccess)
                {
                    if (response.Data != null)
                    {
                        AssignedBranchForBranchAdminResponseModel result = JsonConvert.DeserializeObject<AssignedBranchForBranchAdminResponseModel>(response.Data);
                        getBranchResponse = result;
                    }

                }

            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            return getBranchResponse;
        }

        public async Task<InnerEmployeeModel> GetInnerEmployee(string orderId, int type)
        {
            // Null unless the call succeeds and Data parses.
            InnerEmployeeModel? innerEmployeeResponse = null;
            try
            {
                string url = string.Empty;
                // Only type 0 selects the dashboard endpoint; any other value, including
                // negatives, selects the order-history endpoint. For example, type 3 with orderId
                // "A1" gives "/api/GetOrderHistoryInnerData?orderId=A1".
                if (type == 0)
                {
                    // orderId is a string appended without escaping, unlike searchValue in
                    // GetBillingOrders.
                    url = "/api/GetDashboardInnerTableData?orderId=" + orderId;
                }
                else
                {
                    url = "/api/GetOrderHistoryInnerData?orderId=" + orderId;
                }
                string accessToken = Utility.GetAccessToken();
                ResponseModel response = await this.serviceHelper.GetRequest(url, true, accessToken);
                if (response.IsSuccess)
                {
                    if (response.Data != null)
                    {
                        InnerEmployeeModel result = JsonConvert.DeserializeObject<InnerEmployeeModel>(response.Data);
                        innerEmployeeResponse = result;
                    }

                }

            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            return innerEmployeeResponse;
        }

        public async Task<GetBillingOrdersResponse> GetBillingOrders(string startDate, string endDate, int companyID, int locationID, int typeID, string searchValue)
        {
            // Starts as an empty response so the caller receives an object, not null, when the
            // request fails or throws.
            GetBillingOrdersResponse ordersResponse = new GetBillingOrdersResponse();
            try
            {
                string accessToken = Utility.GetAccessToken();
                // The filters are appended as given, the search text URL encoded, and timeZoneOffset is read from
                // Utility.GetTimeZone on every call, so the same dates can return different rows
                // on devices in different zones.
                ResponseModel response = await this.serviceHelper.GetRequest("/api/GetLoadFilteredBillingData?startDate=" + startDate + "&endDate=" + endDate + "&companyId=" + companyID.ToString()
                    + "&locationId=" + locationID.ToString() + "&billingTypeId=" + typeID.ToString() + "&searchValue=" + CustomerServices.EscapeQueryValue(searchValue) + "&timeZoneOffset=" + Utility.GetTimeZone(), true, accessToken);
                // Worked query: companyID 3, locationID 7 and typeID 2 give
                // "&companyId=3&locationId=7&billingTypeId=2" between the date and search
                // parameters.
                if (response.IsSuccess)
                {
                    if (response.Data != null)
                    {
                        // A Data text of "null" would replace the empty default with null.
                        GetBillingOrdersResponse result = JsonConvert.DeserializeObject<GetBillingOrdersResponse>(response.Data);
                        ordersResponse = result;
                    }
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            return ordersResponse;
        }

        /// <summary>
        /// Mirrors UpdateBillable with isPayable. For example, orderID 9 with false gives
        /// "/api/UpdatePayableByID?orderId=9&amp;isPayable=False".
        /// </summary>
        public async Task<bool> UpdatePayable(int orderID, bool isPayable)
        {
            bool IsSuccess = false;
            try
            {
                string accessToken = Utility.GetAccessToken();

                var response = await this.serviceHelper.PostRequest(string.Empty, "/api/UpdatePayableByID?orderId=" + orderID.ToString() + "&isPayable=" + isPayable.ToString(), true, accessToken);

                // Success needs both a successful response and non-null Data; any exception leaves
                // the result false.
                if (response.IsSuccess && response.Data != null)
                {
                    IsSuccess = true;
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            return IsSuccess;
        }

        /// <summary>
        /// Sends all orders in one request rather than one request per order.
        /// </summary>
        public async Task<ProcessOrderBillResponse> ProcessOrderBilling(List<ProcessOrderBillRequest> request)
        {
            // The fallback is an empty response object, returned on failure and on any exception.
            ProcessOrderBillResponse processOrderBillResponse = new ProcessOrderBillResponse();
            try
            {
                string accessToken = Utility.GetAccessToken();
                // The list is serialized as a JSON array body, so an empty list sends "[]" and a
                // null list sends the literal null.
                string json = JsonConvert.SerializeObject(request);
                ResponseModel response = await this.serviceHelper.PostRequest(json, "/api/ProcessBill", true, accessToken);
                if (response.IsSuccess && response.Data != null)
                {
                    processOrderBillResponse = JsonConvert.DeserializeObject<ProcessOrderBillResponse>(response.Data);
                }
            }
            catch (Exception ex)
            {
                // Errors are reported and swallowed, so a failed batch looks like the empty
                // default response to the caller.
                Crashes.TrackError(ex);
            }
            return processOrderBillResponse;
        }
    }
}
