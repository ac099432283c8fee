/*
 * Wraps the employee, username, customer and location lookup endpoints of the backend API as async
 * calls that each return a typed response model or null. Every method reads the access token from
 * Utility, sends one GET or POST through the shared ServiceHelpers instance, and deserializes the
 * response Data with Newtonsoft.Json only when IsSuccess is true and Data is non-null. Any
 * exception, whether from the request, from building the URL or from malformed JSON, is reported
 * to App Center Crashes and swallowed. Callers therefore see null for every kind of failure and
 * must check for it rather than catch anything. No state is kept between calls beyond the helper
 * reference.
 */
using BELVEVAN.APIServices.APIModels.ResponseModels;
using BELVEVAN.APIServices.Interface;
using BELVEVAN.Helper;
using Microsoft.AppCenter.Crashes;
using Newtonsoft.Json;
using System;
using System.Threading.Tasks;

namespace BELVEVAN.APIServices.Services
{
    /// <summary>
    /// Holds no per-call state, so one instance can serve repeated calls; the access token is read
    /// again on each request rather than stored here.
    /// </summary>
    public class EmployeeServices : IEmployeeServices
    {
        #region Private Members
        /// <summary>
        /// Set once in the constructor and used by every method to send its request.
        /// </summary>
        private ServiceHelpers serviceHelper;
        #endregion

        #region Constructor
        public EmployeeServices()
        {
            // Takes ServiceHelpers.Instance instead of creating a helper, so this service uses the
            // same helper object as the other service classes that read Instance.
            serviceHelper = ServiceHelpers.Instance;
        }
        #endregion

        /// <summary>
        /// Requests the employees of one location; empStatus and quizStatus are fixed in the URL,
        /// so only locationId varies. For locationId 4 the path is
        /// /api/EmployeeList?empStatus=1&amp;locationId=4&amp;quizStatus=12.
        /// </summary>
        public async Task<EmployeeListResponse> GetEmployeeList(int locationId)
        {
            EmployeeListResponse leftPanelSenderDetailResponse = null;

            try
            {
                string strAccessToken = Utility.GetAccessToken();

                var responseModel = await serviceHelper.GetRequest($"/api/EmployeeList?empStatus=1&locationId={locationId}&quizStatus=12", true, strAccessToken);

                // Both checks must pass before parsing; an unsuccessful call or an empty Data
                // leaves the result at its initial null.
                if (responseModel.IsSuccess && responseModel.Data != null)
                {
                    var res = JsonConvert.DeserializeObject<EmployeeListResponse>(responseModel.Data);
                    leftPanelSenderDetailResponse = res;
                }
            }
            catch (Exception ex)
            {
                // Logging takes the place of rethrowing, so a network or parse failure looks to
                // the caller exactly like an unsuccessful response: a null result.
                Crashes.TrackError(ex);
            }
            return leftPanelSenderDetailResponse;
        }


        /// <summary>
        /// Deletes an employee by the id carried in the query string; the reply is read into the
        /// DeleteCustomerOrderResponse shape.
        /// </summary>
        public async Task<DeleteCustomerOrderResponse> DeleteEmployee(int Empid)
        {
            DeleteCustomerOrderResponse deleteEmployee = null;

            try
            {
                string strAccessToken = Utility.GetAccessToken();
                // Serializing null gives the JSON text null, so the POST carries a literal null
                // body while the id travels in the URL.
                string Request = JsonConvert.SerializeObject(null);

                var responseModel = await serviceHelper.PostRequest(Request, $"/api/Delete?id={Empid}", true, strAccessToken);

                if (responseModel.IsSuccess && responseModel.Data != null)
                {
                    var res = JsonConvert.DeserializeObject<DeleteCustomerOrderResponse>(responseModel.Data);
                    deleteEmployee = res;
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            return deleteEmployee;
        }

        /// <summary>
        /// Asks the server to send the verification mail again for one user id; like DeleteEmployee
        /// it posts a null JSON body and reads the reply as DeleteCustomerOrderResponse.
        /// </summary>
        public async Task<DeleteCustomerOrderResponse> ResendVerificationMail(string UserId)
        {
            DeleteCustomerOrderResponse deleteEmployee = null;

            try
            {
                string strAccessToken = Utility.GetAccessToken();
                string Request = JsonConvert.SerializeObject(null);

                var responseModel = await serviceHelper.PostRequest(Request, $"/api/ResendVerificationEmail?userId={UserId}", true, strAccessToken);

                if (responseModel.IsSuccess && responseModel.Data != null)
                {
                    var res = JsonConvert.DeserializeObject<DeleteCustomerOrderResponse>(responseModel.Data);
                    deleteEmployee = res;
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            return deleteEmployee;
        }




        /// <summary>
        /// Asks the server to build a username from a first and a last name.
        /// </summary>
        public async Task<CreateUserNameResponse> CreateUserName(string firstName, string lastName)
        {
            CreateUserNameResponse createUserNameResponse = null;
            try
            {
                // Putting the lastName parameter marker in front of lastName lets one interpolated
                // value fill two query parameters: Ann and Lee give
                // /api/CreateUserName?firstName=Ann&lastName=Lee.
                string name = firstName + "&lastName=" + lastName;
                string strAccessToken = Utility.GetAccessToken();
                var responseModel = await serviceHelper.GetRequest($"/api/CreateUserName?firstName={name}", true, strAccessToken);

                if (responseModel.IsSuccess && responseModel.Data != null)
                {
                    var res = JsonConvert.DeserializeObject<CreateUserNameResponse>(responseModel.Data);
                    createUserNameResponse = res;
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }

            return createUserNameResponse;
        }


        /// <summary>
        /// Creates an employee by posting the whole EmployeeDetail as JSON to /api/AddEmployee; the
        /// reply uses the same EditEmployeeResponse type as editing and loading.
        /// </summary>
        public async Task<EditEmployeeResponse> SaveEmployee(EmployeeDetail createEmployeeModel)
        {
            EditEmployeeResponse createCustomerResponse = null;
            try
            {
                string strAccessToken = Utility.GetAccessToken();
                string body = JsonConvert.SerializeObject(createEmployeeModel);

                var responseModel = await serviceHelper.PostRequest(body, $"/api/AddEmployee", true, strAccessToken);

                if (responseModel.IsSuccess && responseModel.Data != null)
                {
                    var res = JsonConvert.DeserializeObject<EditEmployeeResponse>(responseModel.Data);
                    createCustomerResponse = res;
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }

            return createCustomerResponse;
        }

        /// <summary>
        /// Updates an existing employee with the model in the body and EmpId in the query.
        /// GetEmployee uses the same /api/EditEmployee path with GET to load the record, so only
        /// the verb separates reading from writing.
        /// </summary>
        public async Task<EditEmployeeResponse> editEmployee(EmployeeDetail createEmployeeModel, int EmpId)
        {
            EditEmployeeResponse createCustomerResponse = null;
            try
            {
                string strAccessToken = Utility.GetAccessToken();
                string body = JsonConvert.SerializeObject(createEmployeeModel);

                var responseModel = await serviceHelper.PostRequest(body, $"/api/EditEmployee?id={EmpId}", true, strAccessToken);

                if (responseModel.IsSuccess && responseModel.Data != null)
                {
                    var res = JsonConvert.DeserializeObject<EditEmployeeResponse>(responseModel.Data);
                    createCustomerResponse = res;
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }

            return createCustomerResponse;
        }

        /// <summary>
        /// Loads customer data through a GET on the /api/AddCustomer path and returns it as
        /// GetCustomerResponse.
        /// </summary>
        public async Task<GetCustomerResponse> GetCustomer()
        {
            GetCustomerResponse getCustomerResponse = null;

            try
            {
                string strAccessToken = Utility.GetAccessToken();
                var responseModel = await serviceHelper.GetRequest($"/api/AddCustomer", true, strAccessToken);

                if (responseModel.IsSuccess && responseModel.Data != null)
                {
                    var res = JsonConvert.DeserializeObject<GetCustomerResponse>(responseModel.Data);
                    getCustomerResponse = res;
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            return getCustomerResponse;
        }



        /// <summary>
        /// Fetches the locations of one state and reads them into GetStateResponse, the same type
        /// GetStateByCountryId returns.
        /// </summary>
        public async Task<GetStateResponse> GetLocationId(string stateId)
        {
            GetStateResponse getStateResponse = null;

            try
            {
                string strAccessToken = Utility.GetAccessToken();
                // Convert.ToInt32 turns a null stateId into 0 and throws FormatException for
                // non-numeric text; that exception lands in the catch below, so input such as abc
                // returns null before any request is sent.
                var responseModel = await serviceHelper.GetRequest($"/api/GetLocations?stateID={System.Convert.ToInt32(stateId)}", true, strAccessToken);

                if (responseModel.IsSuccess && responseModel.Data != null)
                {
                    var res = JsonConvert.DeserializeObject<GetStateResponse>(responseModel.Data);
                    getStateResponse = res;
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            return getStateResponse;
        }
        /// <summary>
        /// CountryId goes into the query unchanged, with no numeric conversion as in GetLocationId.
        /// </summary>
        public async Task<GetStateResponse> GetStateByCountryId(string CountryId)
        {
            GetStateResponse getStateResponse = null;

            try
            {
                string strAccessToken = Utility.GetAccessToken();
                var responseModel = await serviceHelper.GetRequest($"/api/GetStatesByCountryId?countryId={CountryId}", true, strAccessToken);

                if (responseModel.IsSuccess && responseModel.Data != null)
                {
                    var res = JsonConvert.DeserializeObject<GetStateResponse>(responseModel.Data);
                    getStateResponse = res;
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            return getStateResponse;
        }


        /// <summary>
        /// Lists the branches of one state, sending stateId as given.
        /// </summary>
        public async Task<GetBranchResponse> GetBranchByStateId(string stateId)
        {
            GetBranchResponse getBranchResponse = null;

            try
            {
                string strAccessToken = Utility.GetAccessToken();
                var responseModel = await serviceHelper.GetRequest($"/api/GetBranchByStateId?stateId={stateId}", true, strAccessToken);

                if (responseModel.IsSuccess && responseModel.Data != null)
                {
                    var res = JsonConvert.DeserializeObject<GetBranchResponse>(responseModel.Data);
                    getBranchResponse = res;
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            return getBranchResponse;
        } 
        /// <summary>
        /// Loads one employee for editing with a GET on the same path that editEmployee posts to.
        /// </summary>
        public async Task<EditEmployeeResponse> GetEmployee(int EmpId)
        {
            EditEmployeeResponse editEmployeeResponse = null;

            try
            {
                string strAccessToken = Utility.GetAccessToken();
                var responseModel = await serviceHelper.GetRequest($"/api/EditEmployee?id={EmpId}", true, strAccessToken);

                if (responseModel.IsSuccess && responseModel.Data != null)
                {
                    var res = JsonConvert.DeserializeObject<EditEmployeeResponse>(responseModel.Data);
                    editEmployeeResponse = res;
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            return editEmployeeResponse;
        }
    }
}
