/*
 * Reply whose data is a boolean rather than an object or list.
 */
namespace BELVEVAN.APIServices.APIModels.ResponseModels
{
    public class DeleteEmployeeNameReponseModel
    {
        public int code { get; set; }
        public string message { get; set; }
        public bool data { get; set; }
    }
}
