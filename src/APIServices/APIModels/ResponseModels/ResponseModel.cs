/*
 * Holds a generic call result: success and unauthorized flags, a code, a message and the body kept
 * as a raw string.
 */
namespace BELVEVAN.APIServices.APIModels.ResponseModels
{
    public class ResponseModel
    {
        public bool IsSuccess { get; set; }
        public string Data { get; set; }
        public bool IsUnauthorized { get; set; }
        public int Code { get; set; }
        public string Message { get; set; }
    }
}
