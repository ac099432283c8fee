/*
 * Describes one selectable state for a branch address: text, value, selected and disabled flags,
 * and a Group.
 */
namespace BELVEVAN.APIServices.APIModels.RequestModels
{
    public class StateBranch
    {
        public bool disabled { get; set; }
        public Group group { get; set; }
        public bool selected { get; set; }
        public string text { get; set; }
        public string value { get; set; }
    }
}
