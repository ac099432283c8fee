/*
 * Reply whose Data is a single string rather than an object or list.
 */
namespace BELVEVAN.APIServices.APIModels.ResponseModels
{
    public class CreateUserNameResponse
    {
        public int Code { get; set; }
        public string Message { get; set; }
        public string Data { get; set; }
    }
}
