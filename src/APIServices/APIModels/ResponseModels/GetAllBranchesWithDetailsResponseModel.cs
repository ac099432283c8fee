/*
 * Branch list reply with an extra nesting level: the outer data is a BranchDetailsModel whose own
 * data holds the BranchesListModel rows, so callers read response.data.data. Each row also carries
 * a CommandEditEmployee Command that a row view can bind to.
 */
namespace BELVEVAN.APIServices.APIModels.ResponseModels
{
    public class GetAllBranchesWithDetailsResponseModel
    {
        public int code { get; set; }
        public string message { get; set; }
        public BranchDetailsModel data { get; set; }
    }

    public class BranchDetailsModel
    {
        public List<BranchesListModel> data { get; set; }
    }

    public class BranchesListModel
    {
        public Command CommandEditEmployee { get; set; }
        public string name { get; set; }
        public int locationID { get; set; }
        public string email { get; set; }
        public string phone { get; set; }
        public string stateName { get; set; }
        public string countryName { get; set; }
        public bool isActive { get; set; }
    }
}
