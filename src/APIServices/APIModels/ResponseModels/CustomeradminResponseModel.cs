/*
 * Company admin replies: a list of Customeradmin items, and a delete reply whose message is typed
 * object and whose data is a string. Each admin item carries account fields plus four icon flags
 * that notify bound views.
 */
using Microsoft.Maui.Controls;
using System.Collections.Generic;

namespace BELVEVAN.APIServices.APIModels.ResponseModels
{
    /// <summary>
    /// message is typed object, so any JSON value under that key deserializes into it; convert it
    /// before showing it as text.
    /// </summary>
    public class Customeradmindeleteresponsemodel
    {
        public int code { get; set; }
        public object message { get; set; }
        public string data { get; set; }
    }

    public class CustomerAdminResponseModel
    {
        public int code { get; set; }
        public string message { get; set; }
        public List<Customeradmin> data { get; set; }
    }

    /// <summary>
    /// Account fields are plain auto-properties and do not notify; only the four icon flags below
    /// raise PropertyChanged, each on every assignment.
    /// </summary>
    public class Customeradmin : BindableObject
    {
        public int companyAdminID { get; set; }
        public int companyID { get; set; }
        public int personID { get; set; }
        public string company { get; set; }
        public string email { get; set; }
        public string userName { get; set; }
        public string userID { get; set; }
        public string fullName { get; set; }
        public bool isActive { get; set; }
        public bool isEmailConfirmed { get; set; }

        // Adding the custom bool property
        private bool isvisibleValidateEmailIcon = false;
        public bool IsvisibleValidateEmailIcon
        {
            get => isvisibleValidateEmailIcon;
            set
            {
                isvisibleValidateEmailIcon = value;
                OnPropertyChanged(nameof(IsvisibleValidateEmailIcon)); // Notify the UI of the change
            }
        }

        // Adding the custom bool property
        private bool isEditIconVisible = true;
        public bool IsEditIconVisible
        {
            get => isEditIconVisible;
            set
            {
                isEditIconVisible = value;
                OnPropertyChanged(nameof(IsEditIconVisible)); // Notify the UI of the change
            }
        }

        private bool isvisibleDeleteIcon = true;
        public bool IsvisibleDeleteIcon
        {
            get => isvisibleDeleteIcon;
            set
            {
                isvisibleDeleteIcon = value;
                OnPropertyChanged(nameof(IsvisibleDeleteIcon)); // Notify the UI of the change
            }
        }
    
        /// <summary>
        /// No initializer, so this defaults to false like the validate-email flag.
        /// </summary>
        private bool isvisiblePasswordIcon;
        public bool IsvisiblePasswordIcon
        {
            get => isvisiblePasswordIcon;
            set
            {
                isvisiblePasswordIcon = value;
                OnPropertyChanged(nameof(IsvisiblePasswordIcon)); // Notify the UI of the change
            }
        }

    }

}
