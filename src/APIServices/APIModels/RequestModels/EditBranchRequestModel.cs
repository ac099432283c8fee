/*
 * Gathers the values sent when editing a branch: identity, active flag, contact details, an
 * AddressBranch, a user name and password pair, a time zone with its option list, a texting ID and
 * a location code. IBranchServices.EditBranch takes it together with a separate BranchId.
 */
using System.Collections.Generic;

namespace BELVEVAN.APIServices.APIModels.RequestModels
{
    public class EditBranchRequestModel
    {
        public int id { get; set; }
        public string name { get; set; }
        public bool isActive { get; set; }
        public string modifiedId { get; set; }
        public AddressBranch address { get; set; }
        public int stateID { get; set; }
        public int countryID { get; set; }
        public string email { get; set; }
        public string phoneNumber { get; set; }
        public string sessionKey { get; set; }
        public string zipWhipUserName { get; set; }
        public string zipWhipPassword { get; set; }
        public string branchTimeZone { get; set; }
        public List<BranchTimeZoneListBranch> branchTimeZoneList { get; set; }
        public int textingID { get; set; }
        public string gpBranchLocation { get; set; }
    }
}
