/*
 * Mail-send reply whose data object exposes only a culture string, so any other keys in data have
 * nowhere to land.
 */
namespace BELVEVAN.APIServices.APIModels.ResponseModels
{
    public class SendMailResponseModel
    {
        public int code { get; set; }
        public string message { get; set; }
        public Detailss data { get; set; }
    }
    public class Detailss
    {
        public string culture { get; set; }        
    }
}
