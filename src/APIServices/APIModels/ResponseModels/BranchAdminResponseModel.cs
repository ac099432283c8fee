/*
 * Models the response used to edit a branch admin. Its data carries one LocationAdmin record and
 * the list of roles to choose from. The admin record holds identity, name, contact and role fields
 * along with the locations it is tied to. Several members are typed object, so they keep whatever
 * the deserializer produces. ListofRole exposes a Text that notifies bindings, while
 * LocationBranchAdmin keeps every field plain.
 */
using Microsoft.Maui.Controls;
using System.Collections.Generic;

namespace BELVEVAN.APIServices.APIModels.ResponseModels
{
    public class BranchAdminEditResponseModel
    {
        public int code { get; set; }
        /// <summary>
        /// Typed object rather than string, so callers must convert it before treating it as text.
        /// </summary>
        public object message { get; set; }
        public BranchAdmindata data { get; set; }
    }
    public class BranchAdmindata
    {
        public LocationAdmin locationAdmin { get; set; }
        public List<ListofRole> listofRoles { get; set; }
    }

    public class LocationAdmin
    {
        public int id { get; set; }
        public string userID { get; set; }
        public int personID { get; set; }
        public int personTypeID { get; set; }
        public int locationID { get; set; }
        public string nameFirst { get; set; }
        public string nameLast { get; set; }
        public object suffix { get; set; }
        public object title { get; set; }
        public string userName { get; set; }
        public object password { get; set; }
        public string email { get; set; }
        public bool isActive { get; set; }
        public object modifiedId { get; set; }
        public object person { get; set; }
        /// <summary>
        /// Each location is an option entry with text and value strings. This is the same shape as
        /// a role entry but without change notification, so edits to text do not refresh a bound
        /// view.
        /// </summary>
        public List<LocationBranchAdmin> locations { get; set; }
        public object personTypes { get; set; }
        public string phoneNumber { get; set; }
        public int roleID { get; set; }
    }

    /// <summary>
    /// Only Text raises PropertyChanged. Changing disabled, selected or value after binding does
    /// not update the UI.
    /// </summary>
    public class ListofRole : BindableObject
    {
        public bool disabled { get; set; }
        public object group { get; set; }
        public bool selected { get; set; }
        private string text;
        public string Text
        {
            get => text;
            set
            {
                text = value;
                OnPropertyChanged(nameof(Text));
            }
        }
        public string value { get; set; }
    }

    public class LocationBranchAdmin : BindableObject
    {
        public bool disabled { get; set; }
        public object group { get; set; }
        public bool selected { get; set; }
        public string text { get; set; }
        public string value { get; set; }
    }
}
