/*
 * Holds a check-in reply whose Data is a single true or false value.
 */
namespace BELVEVAN.APIServices.APIModels.ResponseModels
{
    public class IsCheckInResponse
    {
        public int Code { get; set; }
        public string Message { get; set; }
        public bool Data { get; set; }
    }
}
