/*
 * Holds a result code, a message and untyped Data.
 */
namespace BELVEVAN.APIServices.APIModels.RequestModels
{
    public class UpdateLoadOutResponse
    {
        public int Code { get; set; }
        public string Message { get; set; }
        public object Data { get; set; }
    }
}
