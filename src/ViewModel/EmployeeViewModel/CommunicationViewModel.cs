/*
 * Loads and saves an employee's chat, text and email notification choices through the employee
 * dashboard service. GetChatPreferences reads the stored user ID from Preferences, fetches the
 * server's flags and copies them into three bindable properties that raise change notifications
 * for the view. SubmitPreferenceCommand requires at least one channel to be on, sends all three
 * flags, and on success reloads them from the server, shows a confirmation and pops the current
 * page. Exceptions in either path are caught and sent to App Center Crashes rather than thrown to
 * the caller.
 */
using System;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.Input;
using BELVEVAN.APIServices.APIModels.ResponseModels;
using BELVEVAN.Model;
using Microsoft.AppCenter.Crashes;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Storage;
using Newtonsoft.Json;

namespace BELVEVAN.ViewModel.EmployeeViewModel
{
    public partial class CommunicationViewModel : BindableObject
    {
        #region variables
        private bool isChatNotification;

        public bool IsChatNotification
        {
            get
            {
                return isChatNotification;
            }
            set
            {
                isChatNotification = value;
                OnPropertyChanged(nameof(IsChatNotification));
            }
        }
        private bool isTextNotification;

        public bool IsTextNotification
        {
            get
            {
                return isTextNotification;
            }
            set
            {
                isTextNotification = value;
                OnPropertyChanged(nameof(IsTextNotification));
            }
        }
        private bool isEmailNotification;

        public bool IsEmailNotification
        {
            get
            {
                return isEmailNotification;
            }
            set
            {
                isEmailNotification = value;
                OnPropertyChanged(nameof(IsEmailNotification));
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// To Get Chat Preferences
        /// </summary>
        public async Task GetChatPreferences()
        {
            try
            {
                if (Helper.Utility.CheckConnection())
                {
                    // When no UserId has been stored, the empty default is still passed to the
                    // service.
                    var userID = Preferences.Get("UserId", string.Empty);
                    var chatPrefRes = await Helper.Utility.EmployeeDashboardServiceProvider.GetChatPreference(userID);
                    // Any code other than 200 leaves the flags as they were. A null response makes
                    // reading Code throw, and the catch below records that exception.
                    if (chatPrefRes.Code == 200)
                    {
                        // If Person holds several entries, each one overwrites the flags, so the
                        // values of the last entry remain.
                        foreach (var item in chatPrefRes.Data.Person)
                        {
                            IsChatNotification = item.IsChatNotification;
                            IsEmailNotification = item.IsEmailNotification;
                            IsTextNotification = item.IsTextNotification;
                        }
                    }
                }
                else
                {
                    Helper.Utility.AlertMethod(LanguageResources.MELVAVEL.NetworkErrorText, LanguageResources.MELVAVEL.NetworkErrorMessageText);
                    
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
        }
        public Command SubmitPreferenceCommand => new Command(async param =>
        {

            try
            {
                // Rejects the case where every channel is off. For example, false/false/false
                // shows the validation alert and sends nothing to the server.
                if (!IsChatNotification && !IsTextNotification && !IsEmailNotification)
                {
                    Helper.Utility.AlertMethod(LanguageResources.MELVAVEL.AlertText, LanguageResources.MELVAVEL.TextChatPreferenceValidation);
                    
                }
                else
                {
                    var userID = Preferences.Get("UserId", string.Empty);
                    var chatPrefRes = await Helper.Utility.EmployeeDashboardServiceProvider.UpdateChatPreference(userID, IsChatNotification, IsEmailNotification, IsTextNotification);
                    // A false result skips the reload, the alert and the navigation, so the page
                    // stays open and no message is shown.
                    if (chatPrefRes == true)
                    {
                        // Reloading before popping makes the flags match what the server stored,
                        // not only what was sent.
                        await GetChatPreferences();
                        Helper.Utility.AlertMethod(LanguageResources.MELVAVEL.KeySuccessfull, LanguageResources.MELVAVEL.TextChatPreferenceUpdated);
                        await Application.Current.MainPage.Navigation.PopAsync();
                    }
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
        });
        /// <summary>
        /// The toolkit attribute generates a BackCommand property that runs this method.
        /// </summary>
        [RelayCommand]
        public void Back()
        {
            Application.Current.MainPage.Navigation.PopAsync();
        }
        #endregion

    }
}
