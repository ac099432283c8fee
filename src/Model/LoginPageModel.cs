/*
 * Holds login page state for data binding. The CommunityToolkit source generator turns each
 * [ObservableProperty] field into a public property with a capitalized name that raises change
 * notifications, which is why the class must be partial.
 */
using CommunityToolkit.Mvvm.ComponentModel;

namespace BELVEVAN.Model
{
    public partial class LoginPageModel : ObservableObject
    {
        [ObservableProperty]
        public string username;
        [ObservableProperty]
        public string password;
        [ObservableProperty]
        public bool isLoading;
        [ObservableProperty]
        public string checkIcon;
        [ObservableProperty]
        public string backGroundImageForLoginPage;
        [ObservableProperty]
        public string logoforlogin;
        [ObservableProperty]
        public string logoforusername;
        [ObservableProperty]
        public string logoforpassword;

        /// <summary>
        /// Written by hand rather than generated, so it notifies on every set, even when the value
        /// is unchanged.
        /// </summary>
        private bool isClicked;
        public bool IsClicked
        {
            get => isClicked;
            set
            {
                isClicked = value;
                OnPropertyChanged(nameof(IsClicked));
            }
        }
    }
}
