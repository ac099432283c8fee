/*
 * Holds the result of editing a branch: a status code, a message, and data with an id and a
 * culture string.
 */
namespace BELVEVAN.APIServices.APIModels.ResponseModels
{
    public class EditBranchAdminBranchResponseModel
    {
        public int code { get; set; }
        public string message { get; set; }
        public EditResponse data { get; set; }
    }

    public class EditResponse
    {
        public int id { get; set; }
        public string culture { get; set; }
    }
}
