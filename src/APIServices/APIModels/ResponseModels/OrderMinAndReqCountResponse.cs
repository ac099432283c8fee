/*
 * Holds a reply whose data object, MinAndReqCountDate, carries one integer success field beside
 * the code and message.
 */
namespace BELVEVAN.APIServices.APIModels.ResponseModels
{
    public class OrderMinAndReqCountResponse
    {
        public int code { get; set; }
        public string message { get; set; }
        public MinAndReqCountDate data { get; set; }
    }
    public class MinAndReqCountDate
    {
        public int success { get; set; }
    }
}
