/*
 * Edit payload for a branch admin. It holds the record id, user and person ids, location and role,
 * names, login and contact fields, and a nested Person.
 */
namespace BELVEVAN.APIServices.APIModels.RequestModels
{
    public class EditBranchAdminBranchRequestModel
    {
        public int id {get; set; }
        public string userID { get; set; }
        public int personID { get; set; }
        public int personTypeID { get; set; }
        public int locationID { get; set; }
        public string nameFirst { get; set; }
        public string nameLast { get; set; }
        public string suffix { get; set; }
        public string title { get; set; }
        public string userName { get; set; }
        public string password { get; set; }
        public string email { get; set; }
        public bool isActive { get; set; }
        public string modifiedId { get; set; }
        /// <summary>
        /// Person carries its own personTypeID, separate from the one above.
        /// </summary>
        public Person person { get; set; }
        public string phoneNumber { get; set; }
        public int roleID { get; set; }
    }
}
