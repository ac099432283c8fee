/*
 * Holds a group name and disabled flag for the branch time-zone and country entries.
 */
namespace BELVEVAN.APIServices.APIModels.RequestModels
{
    public class GroupBranch
    {
        public bool disabled { get; set; }
        public string name { get; set; }
    }
}
