/*
 * Holds a response code, message and untyped data; UpdateContainerItem returns it.
 */
namespace BELVEVAN.APIServices.APIModels.RequestModels
{
    public class UpdateContResponse
    {
        public int Code { get; set; }
        public string Message { get; set; }
        public object Data { get; set; }
    }
}
