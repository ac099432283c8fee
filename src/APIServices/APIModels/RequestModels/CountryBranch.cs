/*
 * Describes one selectable country entry with display text, value, selected and disabled flags,
 * and a GroupBranch.
 */
namespace BELVEVAN.APIServices.APIModels.RequestModels
{
    public class CountryBranch
    {
        public bool disabled { get; set; }
        public GroupBranch group { get; set; }
        public bool selected { get; set; }
        public string text { get; set; }
        public string value { get; set; }
    }
}
