/*
 * Pairs a recruiter list entry's name with an image string.
 */
namespace BELVEVAN.Model.SuperAdminModel
{
    public class RecruiterModel
    {
        public string Image { get; set; }
        public string RecruiterListName { get; set; }
    }
}
