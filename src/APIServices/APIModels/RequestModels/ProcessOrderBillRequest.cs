/*
 * Pairs an order with a customer; IBranchServices.ProcessOrderBilling takes a list of these.
 */
namespace BELVEVAN.APIServices.APIModels.RequestModels
{
    public class ProcessOrderBillRequest
    {
        public int orderId { get; set; }
        public int customerId { get; set; }
    }

}
