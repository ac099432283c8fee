/*
 * Chat image upload reply whose payload is a string.
 */
namespace BELVEVAN.APIServices.APIModels.ResponseModels
{
    public class UploadChatImageResponse
    {
        public int code { get; set; }
        public string message { get; set; }
        public string data { get; set; }
    }
}
