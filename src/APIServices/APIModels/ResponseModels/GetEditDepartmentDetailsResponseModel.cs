/*
 * Describes the response used to edit a department: a status code, a message and EditData, which
 * holds the department plus country and state lists for selection. EditDepartment ties itself to a
 * company and a location through companyID and locationID, and nests its own EditAddressDetails.
 */
using System.Collections.Generic;

namespace BELVEVAN.APIServices.APIModels.ResponseModels
{
    public class EditDepartmentDetailsResponseModel
    {
        public int code { get; set; }
        public string message { get; set; }
        public EditData data { get; set; }
    }

    public class EditAddressDetails
    {
        public string address1 { get; set; }
        public string address2 { get; set; }
        public string address3 { get; set; }
        public string city { get; set; }
        public int stateID { get; set; }
        public int countryID { get; set; }
        public string postalCode { get; set; }
        public object stateName { get; set; }
        public object countryName { get; set; }
        /// <summary>
        /// Items in these lists are untyped objects, unlike the typed country and state lists on
        /// EditData.
        /// </summary>
        public List<object> states { get; set; }
        public List<object> countries { get; set; }
    }

    public class EditData
    {
        public EditDepartment department { get; set; }
        public List<EditListofCountry> listofCountry { get; set; }
        public List<EditListofState> listofStates { get; set; }
    }

    public class EditDepartment
    {
        public int departmentID { get; set; }
        public int companyID { get; set; }
        public int locationID { get; set; }
        public string name { get; set; }
        public bool isActive { get; set; }
        /// <summary>
        /// modifiedId is typed object, so its value arrives untyped.
        /// </summary>
        public object modifiedId { get; set; }
        public EditAddressDetails address { get; set; }
        /// <summary>
        /// These ids repeat those inside address, and nothing here keeps them in step.
        /// </summary>
        public int stateID { get; set; }
        public int countryID { get; set; }
        public string email { get; set; }
        public string phoneNumber { get; set; }
        public string billCode { get; set; }
    }
}
