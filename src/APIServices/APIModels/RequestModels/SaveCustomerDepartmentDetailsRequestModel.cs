/*
 * Carries a customer department save: department, company and location IDs, name, active flag, a
 * SaveDepartmentAddress, contact details and a bill code; state and country IDs appear both here
 * and inside the address.
 */
namespace BELVEVAN.APIServices.APIModels.RequestModels
{
    public class SaveCustomerDepartmentDetailsRequestModel
    {
        public int departmentID { get; set; }
        public int companyID { get; set; }
        public int locationID { get; set; }
        public string name { get; set; }
        public bool isActive { get; set; }
        public string modifiedId { get; set; }
        public SaveDepartmentAddress address { get; set; }
        public int stateID { get; set; }
        public int countryID { get; set; }
        public string email { get; set; }
        public string phoneNumber { get; set; }
        public string billCode { get; set; }
    }
}
