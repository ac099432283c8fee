/*
 * Implements ICustomerOrderService by taking the ServiceHelpers instance in its constructor and
 * keeping it in a private field; the class declares no request methods of its own.
 */
using BELVEVAN.APIServices.Interface;
using Newtonsoft.Json;
using BELVEVAN.APIServices.APIModels.RequestModels;
using BELVEVAN.APIServices.APIModels.ResponseModels;
using Microsoft.AppCenter.Crashes;

namespace BELVEVAN.APIServices.Services
{
    public class CustomerOrderServices: ICustomerOrderService
    {
        #region Initilization
        private ServiceHelpers serviceHelper;
        public CustomerOrderServices()
        {
            serviceHelper = ServiceHelpers.Instance;
        }
        #endregion
    }
}
