/*
 * Describes one selectable time-zone entry: display text, submitted value, selected and disabled
 * flags, and a GroupBranch grouping.
 */
namespace BELVEVAN.APIServices.APIModels.RequestModels
{
    public class BranchTimeZoneListBranch
    {
        public bool disabled { get; set; }
        public GroupBranch group { get; set; }
        public bool selected { get; set; }
        public string text { get; set; }
        public string value { get; set; }
    }
}
