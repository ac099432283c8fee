/*
 * Add-to-cart reply envelope: a numeric code, a message and a string payload.
 */
namespace BELVEVAN.APIServices.APIModels.RequestModels
{
    public class AddCartResponseModel
    {
        public int code { get; set; }

        public string message { get; set; }

        public string data { get; set; }
    }
}
