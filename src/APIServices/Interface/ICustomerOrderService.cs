/*
 * Declares a class with one empty parameterless constructor and no other members, state or
 * behavior.
 */
using BELVEVAN.APIServices.APIModels.RequestModels;
using BELVEVAN.APIServices.APIModels.ResponseModels;
using BELVEVAN.Models;

namespace BELVEVAN.APIServices.Interface
{
    public class ICustomerOrderService
    {
        public ICustomerOrderService()
        {

        }
    }
}
