/*
 * Reply envelope whose data is a flat list of Branches records.
 */
namespace BELVEVAN.APIServices.APIModels.ResponseModels
{
    public class GetAllBranchModel
    {
        public int code { get; set; }
        public string message { get; set; }
        public List<Branches> data { get; set; }
    }
}
