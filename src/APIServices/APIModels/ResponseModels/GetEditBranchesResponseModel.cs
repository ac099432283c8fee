/*
 * Describes the data returned when a branch is opened for editing: one location with its address,
 * plus country and state lists to choose from. EditBranchesResponseModel wraps
 * CountryandStateModel, which nests LocationDetails, which nests AddressDetailsModel. Properties
 * typed object hold whatever the deserializer produces, untyped, so callers must check the runtime
 * type before use.
 */
using System.Collections.Generic;

namespace BELVEVAN.APIServices.APIModels.ResponseModels
{
    public class EditBranchesResponseModel
    {
        public int code { get; set; }
        /// <summary>
        /// message is typed object here rather than string, so it accepts any JSON value.
        /// </summary>
        public object message { get; set; }
        public CountryandStateModel data { get; set; }
    }

    public class CountryandStateModel
    {
        public LocationDetails location { get; set; }
        public List<ListofCountryBranches> countryList { get; set; }
        public List<ListState> listofStates { get; set; }
    }

    public class AddressDetailsModel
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
        /// These lists are List&lt;object&gt;, so their items arrive untyped.
        /// </summary>
        public List<object> states { get; set; }
        public List<object> countries { get; set; }
    }

    public class LocationDetails
    {
        public int id { get; set; }
        public string name { get; set; }
        public bool isActive { get; set; }
        public object modifiedId { get; set; }
        public AddressDetailsModel address { get; set; }
        /// <summary>
        /// stateID and countryID appear both here and inside address, and nothing in these models
        /// keeps the two pairs equal.
        /// </summary>
        public int stateID { get; set; }
        public int countryID { get; set; }
        public string email { get; set; }
        public string phoneNumber { get; set; }
        public string sessionKey { get; set; }
        public object zipWhipUserName { get; set; }
        public string zipWhipPassword { get; set; }
        public string branchTimeZone { get; set; }
        /// <summary>
        /// branchTimeZone holds the chosen value, and branchTimeZoneList holds the options it is
        /// picked from.
        /// </summary>
        public List<BranchTimeZoneList> branchTimeZoneList { get; set; }
        public int textingID { get; set; }
        public string gpBranchLocation { get; set; }
    }
}
