/*
 * Holds a group name and disabled flag for the department option entries.
 */
namespace BELVEVAN.APIServices.APIModels.RequestModels
{
    public class SaveDepartmentGroup
    {
        public bool disabled { get; set; }
        public string name { get; set; }
    }
}
