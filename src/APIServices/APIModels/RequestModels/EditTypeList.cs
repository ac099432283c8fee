/*
 * Describes one selectable type entry with display text, value, selected and disabled flags, and a
 * Group.
 */
namespace BELVEVAN.APIServices.APIModels.RequestModels
{
    public class EditTypeList
    {
        public bool disabled { get; set; }
        public Group group { get; set; }
        public bool selected { get; set; }
        public string text { get; set; }
        public string value { get; set; }
    }
}
