/*
 * Carries customer admin details for saving: admin, user, company, location, person and
 * person-type IDs, name parts, suffix and title, login name and password, email, phone, state and
 * country, plus a Person object and a PersonType list that travel with the flat fields.
 */
using System.Collections.Generic;

namespace BELVEVAN.APIServices.APIModels.RequestModels
{
    public class SaveEditCustomerAdminRequestModel
    {
        public int companyAdminID { get; set; }
        public bool isActive { get; set; }
        public string userID { get; set; }
        public int companyID { get; set; }
        public int locationID { get; set; }
        public int personID { get; set; }
        public int personTypeID { get; set; }
        public string nameFirst { get; set; }
        public string nameMiddle { get; set; }
        public string nameLast { get; set; }
        public string suffix { get; set; }
        public string title { get; set; }
        public string userName { get; set; }
        public string password { get; set; }
        public string email { get; set; }
        public string modifiedId { get; set; }
        public Person person { get; set; }
        public List<PersonType> personTypes { get; set; }
        public int stateID { get; set; }
        public int countryID { get; set; }
        public string phoneNumber { get; set; }
    }
}
