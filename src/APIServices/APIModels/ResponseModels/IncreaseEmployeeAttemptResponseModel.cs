/*
 * Holds the reply to an attempt increase as a code, a message and a single integer of data.
 */
namespace BELVEVAN.APIServices.APIModels.ResponseModels
{
    public class IncreaseEmployeeAttemptResponseModel
    {
        public int code { get; set; }
        public string message { get; set; }
        public int data { get; set; }
    }

}
