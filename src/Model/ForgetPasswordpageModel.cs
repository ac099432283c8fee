/*
 * Holds the bindable state of a password-reset screen: email, new and confirmed password, one-time
 * code, a data string, and reset-mode and loading flags. CrossIconImage raises its change notice
 * by hand, and the fields marked [ObservableProperty] get generated notifying properties.
 */
using CommunityToolkit.Mvvm.ComponentModel;

namespace BELVEVAN.Model
{
    public partial class ForgetPasswordpageModel : ObservableObject
    {
        string crossIconImage = "crossIcon";
        public string CrossIconImage
        {
            get => crossIconImage;
            set
            {
                crossIconImage = value;
                OnPropertyChanged(nameof(CrossIconImage));
            }
        }

        /// <summary>
        /// The toolkit generates UserEmail from this field, but the field is also public, so
        /// writing it directly skips the change notice.
        /// </summary>
        [ObservableProperty]
        public string userEmail;

        [ObservableProperty]
        string data;

        [ObservableProperty]
        string newPassword;

        [ObservableProperty]
        string confirmPassword;


        [ObservableProperty]
        string oTP;

        [ObservableProperty]
        bool isResetPassword;

        [ObservableProperty]
        bool isLoading;
    }
}
