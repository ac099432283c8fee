/*
 * Wraps backend endpoints for customers, company admins, departments, containers, documents and
 * orders as async methods that return typed response models. Each method gets an access token from
 * Utility.GetAccessToken and builds a relative path with query parameters. It sends the path
 * through the shared ServiceHelpers object, either as a GET or as a POST with a JSON body, and
 * deserializes response.Data with Newtonsoft.Json into its return type. String query values pass
 * through EscapeQueryValue, while integer ids are written into the path directly. No method
 * rethrows: any exception inside the try, whether from token lookup, id parsing, the request or
 * deserialization, goes to Crashes.TrackError, and the method returns its untouched null result.
 */
using BELVEVAN.APIServices.APIModels.RequestModels;
using BELVEVAN.APIServices.APIModels.ResponseModels;
using BELVEVAN.APIServices.Interface;
using BELVEVAN.Helper;
using Newtonsoft.Json;
using System;
using System.Threading.Tasks;
using static BELVEVAN.Helper.Utility;

namespace BELVEVAN.APIServices.Services
{
    /// <summary>
    /// Keeps no per-call state beyond the request helper, and every method reads a fresh token for
    /// each call instead of caching one, so successive calls on one instance do not depend on each
    /// other.
    /// </summary>
    public class CustomerServices : ICustomerServices
    {
        /// <summary>
        /// Request helper used by every method in the class; it is readonly and assigned only in
        /// the constructor.
        /// </summary>
        readonly ServiceHelpers serviceHelper;

        public CustomerServices()
        {
            // The helper comes from ServiceHelpers.Instance rather than from a constructor
            // parameter, so each CustomerServices built here sends through whatever object that
            // property returns.
            serviceHelper = ServiceHelpers.Instance;
        }

        /// <summary>
        /// Percent-encodes one query value so that characters such as &amp;, = and space cannot end
        /// or split the parameter; for example "A&amp;B C" becomes "A%26B%20C". Null is turned into
        /// an empty string first because Uri.EscapeDataString throws on null, so a null argument
        /// produces an empty parameter such as "searchValue=" instead of an exception.
        /// </summary>
        internal static string EscapeQueryValue(string value)
        {
            return Uri.EscapeDataString(value ?? string.Empty);
        }
        /// <summary>
        /// The record id travels in the query string of EditCustomerAdmin and the edited fields
        /// travel in the JSON body. The reply is read as AddCartResponseModel, which is the same
        /// type the other save and edit calls in this class return.
        /// </summary>
        public async Task<AddCartResponseModel> SaveEditCustomerAdminDetails(SaveEditCustomerAdminRequestModel createcustomeradminmodel, int ID)
        {
            AddCartResponseModel SaveEditCustomerResposne = null;
            try
            {
                string AccessToken = Utility.GetAccessToken();
                var serializeObject = JsonConvert.SerializeObject(createcustomeradminmodel);
                // The true argument and the token are passed in exactly this form by every request
                // in the class; their meaning is defined by ServiceHelpers.PostRequest.
                var response = await serviceHelper.PostRequest(serializeObject, $"/api/EditCustomerAdmin?id={ID.ToString()}", true, AccessToken);

                // Checking Data for null keeps a null string away from DeserializeObject, which
                // throws on null and would otherwise be reported as a crash. When either check
                // fails, the method returns the null it started with.
                if (response.IsSuccess && response.Data != null)
                {
                    var statesResponse = JsonConvert.DeserializeObject<AddCartResponseModel>(response.Data);
                    SaveEditCustomerResposne = statesResponse;
                }
            }
            catch (Exception ex)
            {
                // The exception is recorded and then swallowed, so the caller gets null and cannot
                // tell a thrown error from an unsuccessful response.
                Microsoft.AppCenter.Crashes.Crashes.TrackError(ex);
            }
            return SaveEditCustomerResposne;
        }
        /// <summary>
        /// Adds an admin under a company. CompanyId is sent as the id query parameter and the
        /// admin's fields are sent as the JSON body. Unlike the edit call above, the reply
        /// deserializes into AddCustomerAdminResponseModel.
        /// </summary>
        public async Task<AddCustomerAdminResponseModel> SaveCustomerAdminDetails(AddCustomerAdminRequestModel createcustomeradminmodel, int CompanyId)
        {
            AddCustomerAdminResponseModel SaveCustomerAdminResposne = null;
            try
            {
                string AccessToken = Utility.GetAccessToken();
                var serializeObject = JsonConvert.SerializeObject(createcustomeradminmodel);
                var response = await serviceHelper.PostRequest(serializeObject, $"/api/AddCompanyAdmin?id={CompanyId.ToString()}", true, AccessToken);

                if (response.IsSuccess && response.Data != null)
                {
                    var statesResponse = JsonConvert.DeserializeObject<AddCustomerAdminResponseModel>(response.Data);
                    SaveCustomerAdminResposne = statesResponse;
                }
            }
            catch (Exception ex)
            {
                Microsoft.AppCenter.Crashes.Crashes.TrackError(ex);
            }
            return SaveCustomerAdminResposne;
        }
        /// <summary>
        /// Takes the state id as text and converts it to int before it builds the path.
        /// Convert.ToInt32 turns null into 0, so a missing id requests stateID=0. Non-numeric text
        /// such as "abc" throws FormatException inside the try, which is reported and returns null
        /// before any request is sent.
        /// </summary>
        public async Task<GetStateResponse> GetLocationId(string stateId)
        {
            GetStateResponse getStateResponse = null;
            try
            {
                string AccessToken = Utility.GetAccessToken();

                var response = await serviceHelper.GetRequest($"/api/GetLocations?stateID={Convert.ToInt32(stateId)}", true, AccessToken);

                if (response.IsSuccess && response.Data != null)
                {
                    var statesResponse = JsonConvert.DeserializeObject<GetStateResponse>(response.Data);
                    getStateResponse = statesResponse;
                }
            }
            catch (Exception ex)
            {
                Microsoft.AppCenter.Crashes.Crashes.TrackError(ex);
            }
            return getStateResponse;
        }
        /// <summary>
        /// Sends a first and last name to CreateUserName as two query parameters and returns the
        /// deserialized reply, or null on failure.
        /// </summary>
        public async Task<CreateUserNameResponse> CreateUserName(string firstName, string lastName)
        {
            CreateUserNameResponse createUserNameResponse = null;
            try
            {
                // Builds both parameters in one string: the escaped first name, then the literal
                // "&lastName=" separator, then the escaped last name, and the next line puts this
                // after "firstName=". For "Mary Ann" and "Lee" the path ends in
                // firstName=Mary%20Ann&lastName=Lee. Each name is escaped on its own so that an &
                // inside a name cannot start a new parameter.
                string firstname = EscapeQueryValue(firstName) + "&lastName=" + EscapeQueryValue(lastName);
                string AccessToken = Utility.GetAccessToken();
                var response = await serviceHelper.GetRequest($"/api/CreateUserName?firstName={firstname}", true, AccessToken);

                if (response.IsSuccess && response.Data != null)
                {
                    var statesResponse = JsonConvert.DeserializeObject<CreateUserNameResponse>(response.Data);
                    createUserNameResponse = statesResponse;
                }
            }
            catch (Exception ex)
            {
                Microsoft.AppCenter.Crashes.Crashes.TrackError(ex);
            }
            return createUserNameResponse;
        }
        /// <summary>
        /// Posts the new company model to AddCompany. The path has no query string, so everything
        /// the server receives comes from the serialized model, unlike EditCompany, which also
        /// sends an id in the query.
        /// </summary>
        public async Task<AddCartResponseModel> SaveCustomerDetails(AddCustomerRequestModel createcustomeradminmodel)
        {
            AddCartResponseModel SaveCustomerResposne = null;
            try
            {
                string AccessToken = Utility.GetAccessToken();
                var serializeObject = JsonConvert.SerializeObject(createcustomeradminmodel);
                var response = await serviceHelper.PostRequest(serializeObject, $"/api/AddCompany", true, AccessToken);

                if (response.IsSuccess && response.Data != null)
                {
                    var statesResponse = JsonConvert.DeserializeObject<AddCartResponseModel>(response.Data);
                    SaveCustomerResposne = statesResponse;
                }
            }
            catch (Exception ex)
            {
                Microsoft.AppCenter.Crashes.Crashes.TrackError(ex);
            }
            return SaveCustomerResposne;
        }
        /// <summary>
        /// A parameterless GET. The whole reply deserializes into GetAllBranchModel, and nothing in
        /// this method narrows the result.
        /// </summary>
        public async Task<GetAllBranchModel> GetBranchForSuperAdmin()
        {
            GetAllBranchModel getBranchResponse = null;
            try
            {
                string AccessToken = Utility.GetAccessToken();

                var response = await serviceHelper.GetRequest($"/api/GetAllBranch", true, AccessToken);

                if (response.IsSuccess && response.Data != null)
                {
                    var Branchdata = JsonConvert.DeserializeObject<GetAllBranchModel>(response.Data);
                    getBranchResponse = Branchdata;
                }
            }
            catch (Exception ex)
            {
                Microsoft.AppCenter.Crashes.Crashes.TrackError(ex);
            }
            return getBranchResponse;
        }
        /// <summary>
        /// A parameterless GET of CustomerTypeList that follows the same token, request and
        /// deserialize sequence as the branch lookup above.
        /// </summary>
        public async Task<CustomerTypeListResponseModel> GetCustomerTypeForSuperAdmin()
        {
            CustomerTypeListResponseModel getcustomertypeResponse = null;
            try
            {
                string AccessToken = Utility.GetAccessToken();
                var response = await serviceHelper.GetRequest($"/api/CustomerTypeList", true, AccessToken);
                if (response.IsSuccess && response.Data != null)
                {
                    // Deserialization and assignment share one line here, with the same effect as
                    // the two-step form used elsewhere.
                    var Customertypedata = JsonConvert.DeserializeObject<CustomerTypeListResponseModel>(response.Data); getcustomertypeResponse = Customertypedata;
                }
            }
            catch (Exception ex)
            {
                Microsoft.AppCenter.Crashes.Crashes.TrackError(ex);
            }
            return getcustomertypeResponse;
        }
        /// <summary>
        /// Filters the customer list by type text and location id. The type is escaped, so a null
        /// type is sent as an empty customerType value rather than failing, and the location id is
        /// written as an integer.
        /// </summary>
        public async Task<CustomerListResponseModel> Getcustomerdetails(string CustomerType, int LocationId)
        {
            CustomerListResponseModel getcustomerResponse = null;
            try
            {
                string AccessToken = Utility.GetAccessToken();
                var response = await serviceHelper.GetRequest($"/api/CustomerList?customerType={EscapeQueryValue(CustomerType)}&locationId={LocationId}", true, AccessToken);
                if (response.IsSuccess && response.Data != null)
                {
                    var Customerdata = JsonConvert.DeserializeObject<CustomerListResponseModel>(response.Data); getcustomerResponse = Customerdata;
                }
            }
            catch (Exception ex)
            {
                Microsoft.AppCenter.Crashes.Crashes.TrackError(ex);
            }
            return getcustomerResponse;
        }
        /// <summary>
        /// The removal is sent through GetRequest with the id in the query string, as in the other
        /// delete methods here, so no body is built. Empid is passed as id to DeleteCompanyAdmin,
        /// and the reply type Customeradmindeleteresponsemodel is shared by all four delete calls.
        /// </summary>
        public async Task<Customeradmindeleteresponsemodel> Deletecustomer(int Empid)
        {
            Customeradmindeleteresponsemodel deleteEmployee = null;
            try
            {
                string AccessToken = Utility.GetAccessToken();
                var response = await serviceHelper.GetRequest($"/api/DeleteCompanyAdmin?id={Empid.ToString()}", true, AccessToken);
                if (response.IsSuccess && response.Data != null)
                {
                    var container = JsonConvert.DeserializeObject<Customeradmindeleteresponsemodel>(response.Data);
                    deleteEmployee = container;
                }
            }
            catch (Exception ex)
            {
                Microsoft.AppCenter.Crashes.Crashes.TrackError(ex);
            }
            return deleteEmployee;
        }
        /// <summary>
        /// Posts to UpdatePassword with the user name and password as escaped query parameters. The
        /// only body is the serialized null produced on the next lines.
        /// </summary>
        public async Task<ValidateEmailThroughChangePasswordResponseModel> ValidateEmial(string Username, string Password)
        {
            ValidateEmailThroughChangePasswordResponseModel validateemailresponse = null;
            try
            {
                string AccessToken = Utility.GetAccessToken();
                // SerializeObject(null) returns the text "null", so PostRequest still receives a
                // string body rather than a null reference.
                var serializeObject = JsonConvert.SerializeObject(null);
                var response = await serviceHelper.PostRequest(serializeObject, $"/api/UpdatePassword?userName={EscapeQueryValue(Username)}&Password={EscapeQueryValue(Password)}", true, AccessToken);

                if (response.IsSuccess && response.Data != null)
                {
                    var statesResponse = JsonConvert.DeserializeObject<ValidateEmailThroughChangePasswordResponseModel>(response.Data);
                    validateemailresponse = statesResponse;
                }
            }
            catch (Exception ex)
            {
                Microsoft.AppCenter.Crashes.Crashes.TrackError(ex);
            }
            return validateemailresponse;
        }
        /// <summary>
        /// Lists the admins of one company. CompanyId is the only filter and goes into the query as
        /// companyId.
        /// </summary>
        public async Task<CustomerAdminResponseModel> Getcustomeradmindetails(int CompanyId)
        {
            CustomerAdminResponseModel getcustomeradminResponse = null;
            try
            {
                string AccessToken = Utility.GetAccessToken();
                var response = await serviceHelper.GetRequest($"/api/CompanyAdminsList?companyId={CompanyId.ToString()}", true, AccessToken);
                if (response.IsSuccess && response.Data != null)
                {
                    var Customeradmindata = JsonConvert.DeserializeObject<CustomerAdminResponseModel>(response.Data); getcustomeradminResponse = Customeradmindata;
                }
            }
            catch (Exception ex)
            {
                Microsoft.AppCenter.Crashes.Crashes.TrackError(ex);
            }
            return getcustomeradminResponse;
        }
        /// <summary>
        /// Sends CompanyIdForConatiner as companyId to CompanyContainersList and returns the
        /// deserialized list model, or null.
        /// </summary>
        public async Task<CompanyConatinerResponseModel> Getcompanyconatiner(int CompanyIdForConatiner)
        {
            CompanyConatinerResponseModel getcontainerResponse = null;
            try
            {
                string AccessToken = Utility.GetAccessToken();
                var response = await serviceHelper.GetRequest($"/api/CompanyContainersList?companyId={CompanyIdForConatiner.ToString()}", true, AccessToken);
                if (response.IsSuccess && response.Data != null)
                {
                    var container = JsonConvert.DeserializeObject<CompanyConatinerResponseModel>(response.Data); getcontainerResponse = container;
                }
            }
            catch (Exception ex)
            {
                Microsoft.AppCenter.Crashes.Crashes.TrackError(ex);
            }
            return getcontainerResponse;
        }
        /// <summary>
        /// Both ids are always sent, so a caller with no particular location must still pass some
        /// integer for locationId; this method does not interpret either value.
        /// </summary>
        public async Task<CompanyDepartmentResponseModel> Getcompanydepartments(int CompanyId, int LocationId)
        {
            CompanyDepartmentResponseModel companydepartment = null;
            try
            {
                string AccessToken = Utility.GetAccessToken();
                var response = await serviceHelper.GetRequest($"/api/CompanyDepartmentsList?companyId={CompanyId.ToString()}&locationId={LocationId.ToString()}", true, AccessToken);
                if (response.IsSuccess && response.Data != null)
                {
                    var container = JsonConvert.DeserializeObject<CompanyDepartmentResponseModel>(response.Data);
                    companydepartment = container;
                }
            }
            catch (Exception ex)
            {
                Microsoft.AppCenter.Crashes.Crashes.TrackError(ex);
            }
            return companydepartment;
        }
        /// <summary>
        /// Empid is passed as id to DeleteCompanyContainer through a GET, and the reply is read as
        /// the shared delete response model.
        /// </summary>
        public async Task<Customeradmindeleteresponsemodel> DeleteContainer(int Empid)
        {
            Customeradmindeleteresponsemodel deletecontainer = null;
            try
            {
                string AccessToken = Utility.GetAccessToken();
                var response = await serviceHelper.GetRequest($"/api/DeleteCompanyContainer?id={Empid.ToString()}", true, AccessToken);
                if (response.IsSuccess && response.Data != null)
                {
                    var container = JsonConvert.DeserializeObject<Customeradmindeleteresponsemodel>(response.Data);
                    deletecontainer = container;
                }
            }
            catch (Exception ex)
            {
                Microsoft.AppCenter.Crashes.Crashes.TrackError(ex);
            }
            return deletecontainer;
        }
        /// <summary>
        /// Same GET-based delete form as above, with DepartmentId sent as id to
        /// DeleteCompanyDepartment.
        /// </summary>
        public async Task<Customeradmindeleteresponsemodel> DeleteDepartment(int DepartmentId)
        {
            Customeradmindeleteresponsemodel deletedepartment = null;
            try
            {
                string AccessToken = Utility.GetAccessToken();
                var response = await serviceHelper.GetRequest($"/api/DeleteCompanyDepartment?id={DepartmentId.ToString()}", true, AccessToken);
                if (response.IsSuccess && response.Data != null)
                {
                    var container = JsonConvert.DeserializeObject<Customeradmindeleteresponsemodel>(response.Data);
                    deletedepartment = container;
                }
            }
            catch (Exception ex)
            {
                Microsoft.AppCenter.Crashes.Crashes.TrackError(ex);
            }
            return deletedepartment;
        }
        /// <summary>
        /// Asks ViewCompanyDocument about one uploaded file, identified by fileUploadId, and
        /// returns the reply as DocumentUrlResponseModel. The local variable named editcustomer
        /// only holds that reply.
        /// </summary>
        public async Task<DocumentUrlResponseModel> GetUrlForDocument(int FileID)
        {
            DocumentUrlResponseModel editcustomer = null;
            try
            {
                string AccessToken = Utility.GetAccessToken();
                var response = await serviceHelper.GetRequest($"/api/ViewCompanyDocument?fileUploadId={FileID.ToString()}", true, AccessToken);
                if (response.IsSuccess && response.Data != null)
                {
                    var container = JsonConvert.DeserializeObject<DocumentUrlResponseModel>(response.Data);
                    editcustomer = container;
                }
            }
            catch (Exception ex)
            {
                Microsoft.AppCenter.Crashes.Crashes.TrackError(ex);
            }
            return editcustomer;
        }
        /// <summary>
        /// CustomerCompanyID is sent as id to DeleteCustomer. Unlike Deletecustomer above, which
        /// targets DeleteCompanyAdmin, this method calls a different endpoint even though the two
        /// names are similar.
        /// </summary>
        public async Task<Customeradmindeleteresponsemodel> DeleteCustomerByCustomerCompanyId(int CustomerCompanyID)
        {
            Customeradmindeleteresponsemodel deletecustomer = null;
            try
            {
                string AccessToken = Utility.GetAccessToken();
                var response = await serviceHelper.GetRequest($"/api/DeleteCustomer?id={CustomerCompanyID.ToString()}", true, AccessToken);
                if (response.IsSuccess && response.Data != null)
                {
                    var container = JsonConvert.DeserializeObject<Customeradmindeleteresponsemodel>(response.Data);
                    deletecustomer = container;
                }
            }
            catch (Exception ex)
            {
                Microsoft.AppCenter.Crashes.Crashes.TrackError(ex);
            }
            return deletecustomer;
        }
        /// <summary>
        /// Fetches the document list for one company id and deserializes it into
        /// DocumentListResponseModelForSuperAdmin.
        /// </summary>
        public async Task<DocumentListResponseModelForSuperAdmin> Getdocuments(int CompanyId)
        {
            DocumentListResponseModelForSuperAdmin getdocumentResponse = null;
            try
            {
                string AccessToken = Utility.GetAccessToken();
                var response = await serviceHelper.GetRequest($"/api/CompanyDocumentsList?companyId={CompanyId.ToString()}", true, AccessToken);
                if (response.IsSuccess && response.Data != null)
                {
                    var Documentdata = JsonConvert.DeserializeObject<DocumentListResponseModelForSuperAdmin>(response.Data);
                    getdocumentResponse = Documentdata;
                }
            }
            catch (Exception ex)
            {
                Microsoft.AppCenter.Crashes.Crashes.TrackError(ex);
            }
            return getdocumentResponse;
        }
        /// <summary>
        /// Reads one admin record by id from GetCompanyAdminDetails. SaveEditCustomerAdminDetails
        /// sends changes back using the same id=... query form.
        /// </summary>
        public async Task<EditDetailsForCustomerAdminResponseModel> Getcustomeradmindetailsforedit(int ID)
        {
            EditDetailsForCustomerAdminResponseModel editcustomeradmin = null;
            try
            {
                string AccessToken = Utility.GetAccessToken();
                var response = await serviceHelper.GetRequest($"/api/GetCompanyAdminDetails?id={ID.ToString()}", true, AccessToken);
                if (response.IsSuccess && response.Data != null)
                {
                    var statesResponse = JsonConvert.DeserializeObject<EditDetailsForCustomerAdminResponseModel>(response.Data);
                    editcustomeradmin = statesResponse;
                }
            }
            catch (Exception ex)
            {
                Microsoft.AppCenter.Crashes.Crashes.TrackError(ex);
            }
            return editcustomeradmin;
        }
        /// <summary>
        /// Reads one company record by id from GetCustomerDetails. SaveEditCustomerDetails below
        /// posts changes to EditCompany with an id in the same query form.
        /// </summary>
        public async Task<EditDetailsForCustomerResponseModel> Getdetailsforeditcustomer(int ID)
        {
            EditDetailsForCustomerResponseModel editcustomer = null;
            try
            {
                string AccessToken = Utility.GetAccessToken();
                var response = await serviceHelper.GetRequest($"/api/GetCustomerDetails?id={ID.ToString()}", true, AccessToken);
                if (response.IsSuccess && response.Data != null)
                {
                    var statesResponse = JsonConvert.DeserializeObject<EditDetailsForCustomerResponseModel>(response.Data);
                    editcustomer = statesResponse;
                }
            }
            catch (Exception ex)
            {
                Microsoft.AppCenter.Crashes.Crashes.TrackError(ex);
            }
            return editcustomer;
        }
        /// <summary>
        /// Posts the edited company model to EditCompany with the id in the query string. As with
        /// the other save calls, the reply is read as AddCartResponseModel.
        /// </summary>
        public async Task<AddCartResponseModel> SaveEditCustomerDetails(SaveEditCustomerRequestModel Savecustomeradminmodel, int ID)
        {
            AddCartResponseModel SaveEditCustomerResposne = null;
            try
            {
                string AccessToken = Utility.GetAccessToken();
                var serializeObject = JsonConvert.SerializeObject(Savecustomeradminmodel);
                var response = await serviceHelper.PostRequest(serializeObject, $"/api/EditCompany?id={ID.ToString()}", true, AccessToken);

                if (response.IsSuccess && response.Data != null)
                {
                    var statesResponse = JsonConvert.DeserializeObject<AddCartResponseModel>(response.Data);
                    SaveEditCustomerResposne = statesResponse;
                }
            }
            catch (Exception ex)
            {
                Microsoft.AppCenter.Crashes.Crashes.TrackError(ex);
            }
            return SaveEditCustomerResposne;
        }

        /// <summary>
        /// Reads one department by id from GetCompanyDepartmentDetails. The matching save below
        /// posts to EditCustomerDepartment, so the read and the save use differently named
        /// endpoints.
        /// </summary>
        public async Task<EditDepartmentDetailsResponseModel> GetDepartmentDetails(int ID)
        {
            EditDepartmentDetailsResponseModel editcustomer = null;
            try
            {
                string AccessToken = Utility.GetAccessToken();
                var response = await serviceHelper.GetRequest($"/api/GetCompanyDepartmentDetails?id={ID.ToString()}", true, AccessToken);
                if (response.IsSuccess && response.Data != null)
                {
                    var statesResponse = JsonConvert.DeserializeObject<EditDepartmentDetailsResponseModel>(response.Data);
                    editcustomer = statesResponse;
                }
            }
            catch (Exception ex)
            {
                Microsoft.AppCenter.Crashes.Crashes.TrackError(ex);
            }
            return editcustomer;
        }

        /// <summary>
        /// Posts the department model as JSON with the id in the query string, returning
        /// AddCartResponseModel or null.
        /// </summary>
        public async Task<AddCartResponseModel> SaveEditDepartmentDetails(SaveCustomerDepartmentDetailsRequestModel Savecustomeradminmodel, int ID)
        {
            AddCartResponseModel SaveEditCustomerResposne = null;
            try
            {
                string AccessToken = Utility.GetAccessToken();
                var serializeObject = JsonConvert.SerializeObject(Savecustomeradminmodel);
                var response = await serviceHelper.PostRequest(serializeObject, $"/api/EditCustomerDepartment?id={ID.ToString()}", true, AccessToken);

                if (response.IsSuccess && response.Data != null)
                {
                    var statesResponse = JsonConvert.DeserializeObject<AddCartResponseModel>(response.Data);
                    SaveEditCustomerResposne = statesResponse;
                }
            }
            catch (Exception ex)
            {
                Microsoft.AppCenter.Crashes.Crashes.TrackError(ex);
            }
            return SaveEditCustomerResposne;
        }

        /// <summary>
        /// The orderType value selects the endpoint, and both replies deserialize into
        /// ContainerImageResponse.
        /// </summary>
        public async Task<ContainerImageResponse> GetContainerImage(string OrderCheckInId, int orderType)
        {
            ContainerImageResponse containerImageResponse = null;
            try
            {
                string AccessToken = Utility.GetAccessToken();
                // With orderType 0 the value is sent to GetOrderContainerItemImages as
                // orderCheckInID. With any other number, for example 1 or -1, the same value is
                // sent to GetLoadOutImages as loadOutAssignedEmployeeId.
                var response = await serviceHelper.GetRequest((orderType == 0) ? $"/api/GetOrderContainerItemImages?orderCheckInID={EscapeQueryValue(OrderCheckInId)}" : $"/api/GetLoadOutImages?loadOutAssignedEmployeeId={EscapeQueryValue(OrderCheckInId)}", true, AccessToken);
                if (response.IsSuccess && response.Data != null)
                {
                    var statesResponse = JsonConvert.DeserializeObject<ContainerImageResponse>(response.Data);
                    containerImageResponse = statesResponse;
                }
            }
            catch (Exception ex)
            {
                Microsoft.AppCenter.Crashes.Crashes.TrackError(ex);
            }
            return containerImageResponse;
        }
        /// <summary>
        /// Sends the two ids twice: escaped in the query string and unescaped in an ApprovedContReq
        /// JSON body. Both places are filled from the same arguments, so if one is changed the
        /// other must be kept in step.
        /// </summary>
        public async Task<ApprovedCustomerOrderResponse> ApproveContainerItme(string orderId, string orderContainerItemId)
        {
            ApprovedCustomerOrderResponse approvedCustomerOrderResponse = null;
            try
            {
                var requestData = new ApprovedContReq();
                requestData.OrderId = orderId;
                requestData.OrderContainerItemId = orderContainerItemId;
                string url = $"/api/ApproveOrderContainerItem?orderId={EscapeQueryValue(orderId)}&orderContainerItemId={EscapeQueryValue(orderContainerItemId)}";
                string AccessToken = Utility.GetAccessToken();
                string serializeObject = JsonConvert.SerializeObject(requestData);
                var response = await serviceHelper.PostRequest(serializeObject, url, true, AccessToken);

                if (response.IsSuccess && response.Data != null)
                {
                    var statesResponse = JsonConvert.DeserializeObject<ApprovedCustomerOrderResponse>(response.Data);
                    approvedCustomerOrderResponse = statesResponse;
                }
            }
            catch (Exception ex)
            {
                Microsoft.AppCenter.Crashes.Crashes.TrackError(ex);
            }
            return approvedCustomerOrderResponse;
        }

        /// <summary>
        /// Posts a JSON null body to CompleteOrder with only orderId in the query string.
        /// </summary>
        public async Task<ForcefullyCompleteOrderModel> CompleteOrderForcefully(int orderID)
        {
            // Like the other methods, this one starts from null. A failed request or a caught
            // exception therefore returns null, and callers can use a null check to detect
            // failure.
            ForcefullyCompleteOrderModel forcefullyCompleteOrder = null;
            try
            {
                string accessToken = Utility.GetAccessToken();
                var serializeObject = JsonConvert.SerializeObject(null);
                var response = await serviceHelper.PostRequest(serializeObject, $"/api/CompleteOrder?orderId={orderID}", true, accessToken);

                if (response.IsSuccess && response.Data != null)
                {
                    var statesResponse = JsonConvert.DeserializeObject<ForcefullyCompleteOrderModel>(response.Data);
                    forcefullyCompleteOrder = statesResponse;
                }
            }
            catch (Exception ex)
            {
                Microsoft.AppCenter.Crashes.Crashes.TrackError(ex);
            }
            return forcefullyCompleteOrder;
        }

        /// <summary>
        /// Sends everything in the JSON body; the path has no query string, so any identifiers
        /// reach the server only through the serialized request.
        /// </summary>
        public async Task<UpdateContResponse> UpdateContainerItem(UpdateContainerRequest updateContainerRequest)
        {
            UpdateContResponse updateContResponse = null;
            try
            {
                string AccessToken = Utility.GetAccessToken();
                var serializeObject = JsonConvert.SerializeObject(updateContainerRequest);
                var response = await serviceHelper.PostRequest(serializeObject, "/api/UpdateContainerItem", true, AccessToken);

                if (response.IsSuccess && response.Data != null)
                {
                    var statesResponse = JsonConvert.DeserializeObject<UpdateContResponse>(response.Data);
                    updateContResponse = statesResponse;
                }
            }
            catch (Exception ex)
            {
                Microsoft.AppCenter.Crashes.Crashes.TrackError(ex);
            }
            return updateContResponse;
        }
        public async Task<CompletedOrder> GetCompletedOrderDetails(string orderId, string orderContainerItemId, string containerNumber)
        {
            CompletedOrder completedOrder = null;
            try
            {
                // All three values are escaped separately, so a null value becomes an empty
                // parameter; for example a null containerNumber ends the path with
                // "&containerNumber=".
                string url = $"/api/GetCompletedOrderDetails?orderId={EscapeQueryValue(orderId)}&orderContainerItemId={EscapeQueryValue(orderContainerItemId)}&containerNumber={EscapeQueryValue(containerNumber)}";
                string AccessToken = Utility.GetAccessToken();
                var response = await serviceHelper.GetRequest(url, true, AccessToken);

                if (response.IsSuccess && response.Data != null)
                {
                    var statesResponse = JsonConvert.DeserializeObject<CompletedOrder>(response.Data);
                    completedOrder = statesResponse;
                }
            }
            catch (Exception ex)
            {
                Microsoft.AppCenter.Crashes.Crashes.TrackError(ex);
            }
            return completedOrder;
        }
        /// <summary>
        /// Looks up one container item within an order, sending both escaped ids as query
        /// parameters, and returns ViewOrderInnerData or null.
        /// </summary>
        public async Task<ViewOrderInnerData> GetOrderInnerData(string orderId, string orderContainerItemId)
        {
            ViewOrderInnerData viewOrderInnerData = null;
            try
            {
                string url = $"/api/GetViewOrderInnerData?orderId={EscapeQueryValue(orderId)}&orderContainerItemId={EscapeQueryValue(orderContainerItemId)}";
                string AccessToken = Utility.GetAccessToken();
                var response = await serviceHelper.GetRequest(url, true, AccessToken);

                if (response.IsSuccess && response.Data != null)
                {
                    var statesResponse = JsonConvert.DeserializeObject<ViewOrderInnerData>(response.Data);
                    viewOrderInnerData = statesResponse;
                }
            }
            catch (Exception ex)
            {
                Microsoft.AppCenter.Crashes.Crashes.TrackError(ex);
            }
            return viewOrderInnerData;
        }
        /// <summary>
        /// The method declares searchKey before orderId, but the path puts orderId first. Order in
        /// a query string has no effect, but both arguments are strings, so swapping them at a call
        /// site would still compile and send the wrong values.
        /// </summary>
        public async Task<ViewCustomerDataResponse> GetCustomerViewData(string searchKey, string orderId)
        {
            ViewCustomerDataResponse viewCustomerDataResponse = null;
            try
            {
                // searchKey is sent as searchValue, and a null key becomes an empty value rather
                // than being left out.
                string url = $"/api/GetViewScreenData?orderId={EscapeQueryValue(orderId)}&searchValue={EscapeQueryValue(searchKey)}";
                string AccessToken = Utility.GetAccessToken();
                var response = await serviceHelper.GetRequest(url, true, AccessToken);

                if (response.IsSuccess && response.Data != null)
                {
                    var statesResponse = JsonConvert.DeserializeObject<ViewCustomerDataResponse>(response.Data);
                    viewCustomerDataResponse = statesResponse;
                }
            }
            catch (Exception e)
            {
                Microsoft.AppCenter.Crashes.Crashes.TrackError(e);
            }
            return viewCustomerDataResponse;
        }
    }
}
