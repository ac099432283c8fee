/*
 * Document reply: data carries the list of documentTypes alongside an employeeID, documentID and
 * companyID.
 */
namespace BELVEVAN.APIServices.APIModels.ResponseModels
{
    public class GetDocumentResponseModel
    {
        public int code { get; set; }
        public string message { get; set; }
        public Documents data { get; set; }
    }
    public class Documents
    {
        public List<DocumentTypes> documentTypes { get; set; }
        public int employeeID { get; set; }
        public int documentID { get; set; }
        public int companyID { get; set; }
    }
}
