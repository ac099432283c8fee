/*
 * Holds a group name and a disabled flag for grouping option entries.
 */
namespace BELVEVAN.APIServices.APIModels.RequestModels
{
    public class EditGroup
    {
        public bool disabled { get; set; }
        public string name { get; set; }
    }
}
