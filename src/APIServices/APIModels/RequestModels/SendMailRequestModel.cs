/*
 * Names the To and CC recipients for an email about one company's order.
 */
namespace BELVEVAN.APIServices.APIModels.RequestModels
{
    public class SendMailRequestModel
    {
        public string emailto { get; set; }
        public string emailcc { get; set; }
        public int companyId { get; set; }
        public int orderid { get; set; }
    }
}
