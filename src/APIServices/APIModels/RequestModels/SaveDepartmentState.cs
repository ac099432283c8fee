/*
 * Describes one selectable state for a department save: text, value, selected and disabled flags,
 * and a SaveDepartmentGroup.
 */
namespace BELVEVAN.APIServices.APIModels.RequestModels
{
    public class SaveDepartmentState
    {
        public bool disabled { get; set; }
        public SaveDepartmentGroup group { get; set; }
        public bool selected { get; set; }
        public string text { get; set; }
        public string value { get; set; }
    }
}
