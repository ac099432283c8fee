/*
 * Image upload reply with a boolean payload.
 */
namespace BELVEVAN.APIServices.APIModels.ResponseModels
{
    public class UploadImageResponse
    {
        public int Code { get; set; }
        public string Message { get; set; }
        public bool Data { get; set; }
    }
}
