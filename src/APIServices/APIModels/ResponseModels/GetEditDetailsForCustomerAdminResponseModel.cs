/*
 * Describes the response used to edit a customer administrator: the CompanyAdmin record plus
 * company, country and state lists for selection. CompanyAdmin ties a user account (userID,
 * userName, password, email) to a person and a company through integer ids.
 */
using System.Collections.Generic;

namespace BELVEVAN.APIServices.APIModels.ResponseModels
{
    public class EditDetailsForCustomerAdminResponseModel
    {
        public int code { get; set; }
        public string message { get; set; }
        public Customerdata data { get; set; }
    }

    public class CompanyAdmin
    {
        public int companyAdminID { get; set; }
        public bool isActive { get; set; }
        public string userID { get; set; }
        public int companyID { get; set; }
        public int locationID { get; set; }
        /// <summary>
        /// personID and personTypeID are plain integer keys, while the person and personTypes
        /// properties below stay untyped.
        /// </summary>
        public int personID { get; set; }
        public int personTypeID { get; set; }
        public string nameFirst { get; set; }
        public string nameMiddle { get; set; }
        public string nameLast { get; set; }
        public object suffix { get; set; }
        public object title { get; set; }
        public string userName { get; set; }
        public string password { get; set; }
        public string email { get; set; }
        public object modifiedId { get; set; }
        /// <summary>
        /// person, companies and personTypes are typed object, so any nested JSON arrives without a
        /// concrete type.
        /// </summary>
        public object person { get; set; }
        public object companies { get; set; }
        public object personTypes { get; set; }
        /// <summary>
        /// stateID and countryID are expected to match entries in the state and country lists on
        /// Customerdata.
        /// </summary>
        public int stateID { get; set; }
        public int countryID { get; set; }
        public string phoneNumber { get; set; }
    }

    public class Customerdata
    {
        public CompanyAdmin companyAdmin { get; set; }
        public List<ListofCompany> listofCompanies { get; set; }
        public List<ListofCountry> listofCountry { get; set; }
        public List<ListofState> listofStates { get; set; }
    }
}
