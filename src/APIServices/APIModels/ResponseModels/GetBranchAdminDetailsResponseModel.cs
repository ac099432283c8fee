/*
 * Branch admin list reply, nested like the branch detail reply: the outer data is a
 * BranchAdminDetailsModel whose data holds one BranchAdminListModel per admin, so callers read
 * response.data.data. Each row carries the admin's identity, location and isEmailConfirmed fields
 * plus three icon-visibility flags that raise PropertyChanged through BindableObject.
 */
using System.Collections.Generic;

namespace BELVEVAN.APIServices.APIModels.ResponseModels
{
    public class GetBranchAdminDetailsResponseModel
    {
        public int code { get; set; }
        public string message { get; set; }
        public BranchAdminDetailsModel data { get; set; }
    }
    public class BranchAdminDetailsModel
    {
        public List<BranchAdminListModel> data { get; set; }
    }

    /// <summary>
    /// The three visibility flags start false and are not derived from isEmailConfirmed or isActive
    /// here, so code that builds the list must set them per row for any icon to show.
    /// </summary>
    public class BranchAdminListModel:BindableObject
    {
        private bool isvisibleResendVerificationIcon;
        public int locationAdminID { get; set; }
        public string userName { get; set; }
        public string location { get; set; }
        public int locationID { get; set; }
        public string email { get; set; }
        public string fullName { get; set; }
        public string userId { get; set; }
        public bool isActive { get; set; }
        public int personId { get; set; }
        public bool isEmailConfirmed { get; set; }


        /// <summary>
        /// Stores the value then raises PropertyChanged on every set, even for an unchanged value;
        /// IsvisibleValidateEmailIcon and IsvisiblePasswordIcon follow the same pattern.
        /// </summary>
        public bool IsvisibleResendVerificationIcon
        {
            get
            {
                return isvisibleResendVerificationIcon;
            }
            set
            {
                isvisibleResendVerificationIcon = value;
                OnPropertyChanged(nameof(IsvisibleResendVerificationIcon));
            }
        }

        private bool isvisibleValidateEmailIcon;
        public bool IsvisibleValidateEmailIcon
        {
            get
            {
                return isvisibleValidateEmailIcon;
            }
            set
            {
                isvisibleValidateEmailIcon = value;
                OnPropertyChanged(nameof(IsvisibleValidateEmailIcon));
            }
        }

        private bool isvisiblePasswordIcon;
        public bool IsvisiblePasswordIcon
        {
            get
            {
                return isvisiblePasswordIcon;
            }
            set
            {
                isvisiblePasswordIcon = value;
                OnPropertyChanged(nameof(IsvisiblePasswordIcon));
            }
        }
    }
}
