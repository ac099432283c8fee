/*
 * Drives the login screen: it holds a LoginPageModel whose image names, remember-me icon,
 * credentials and loading flag the page binds to, and exposes commands generated from the
 * [RelayCommand] methods. Login checks connectivity and non-empty credentials, then CheckLogin
 * sends the credentials through the shared service provider and branches on the response code and
 * then on the returned role. On a successful sign-in it records session values in Preferences and
 * the password in SecureStorage, and replaces the application's main page with the dashboard for
 * that role. Every command catches its exceptions and reports them to App Center instead of
 * letting them reach the UI.
 */
using CommunityToolkit.Mvvm.Input;
using BELVEVAN.APIServices.APIModels.RequestModels;
using BELVEVAN.LanguageResources;
using BELVEVAN.Model;
using BELVEVAN.View.ApplicantView;
using BELVEVAN.View.BranchAdminView;
using BELVEVAN.View.EmployeeView;
using BELVEVAN.View.LoginView;
using BELVEVAN.View.SuperAdminView;
using BELVEVAN.ViewModel.BranchAdminViewModel;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Storage;
using Newtonsoft.Json;
using Application = Microsoft.Maui.Controls.Application;
namespace BELVEVAN.ViewModel.LoginViewModel
{
    public partial class LoginViewModel : BindableObject
    {
        /// <summary>
        /// Backing field for LoginModel; the property setter raises no change notification, so the
        /// page only sees updates made through the model's own properties, not a swapped-in model.
        /// </summary>
        private LoginPageModel loginModel;
        public LoginViewModel()
        {
            // The model must exist before GetImages runs, because GetImages writes straight into
            // it.
            LoginModel = new LoginPageModel();
            GetImages();
        }
        public LoginPageModel LoginModel { get { return loginModel; } set { loginModel = value; } }
        /// <summary>
        /// Assigns image resource names the login page binds to; called once from the constructor.
        /// </summary>
        public void GetImages()
        {
            LoginModel.BackGroundImageForLoginPage = "ecmbg";
            LoginModel.Logoforlogin = "logonew";
            LoginModel.Logoforusername = "blackuser";
            LoginModel.Logoforpassword = "blacklock";
        }
        /// <summary>
        /// The generator exposes this as CheckUnCheckCommand. The icon string doubles as the
        /// remember-me state, so any value other than "check.png" (including an initial null)
        /// toggles to checked, and IsRememberMe later reads the same string.
        /// </summary>
        [RelayCommand]
        public void CheckUnCheck()
        {
            try
            {
                if (LoginModel.CheckIcon != "check.png")
                {
                    LoginModel.CheckIcon = "check.png";
                }
                else
                {
                    LoginModel.CheckIcon = "uncheck.png";
                }
            }
            catch (Exception ex)
            {
                Microsoft.AppCenter.Crashes.Crashes.TrackError(ex);
            }
        }

        [RelayCommand]
        public void RedirectToForgotPassword()
        {
            try
            {
                // The forgot-password page only opens with a connection; otherwise the localized
                // network-error alert is shown.
                if (Helper.Utility.CheckConnection())
                {
                    Application.Current.MainPage.Navigation.PushModalAsync(new ForgotPasswordPage());
                }
                else
                {
                    Helper.Utility.AlertMethod(LanguageResources.MELVAVEL.NetworkErrorText, LanguageResources.MELVAVEL.NetworkErrorMessageText);
                }
            }
            catch (Exception ex)
            {
                Microsoft.AppCenter.Crashes.Crashes.TrackError(ex);
            }
        }

        /// <summary>
        /// Unlike forgot password, the applicant sign-up page opens with no connectivity check.
        /// </summary>
        [RelayCommand]
        private async Task Applicant()
        {
            try
            {
                await Application.Current.MainPage.Navigation.PushModalAsync(new ApplicantSignUp());
            }
            catch (Exception ex)
            {
                Microsoft.AppCenter.Crashes.Crashes.TrackError(ex);
            }
        }
        [RelayCommand]
        public async Task Login()
        {
            try
            {
                // Validation order is connection first, then both credentials non-empty; either
                // failure shows an alert and never calls the service.
                if (Helper.Utility.CheckConnection())
                {
                    if (!string.IsNullOrEmpty(LoginModel.Username) && !string.IsNullOrEmpty(LoginModel.Password))
                    {
                        // IsLoading brackets the server call so the page can show a busy indicator
                        // while CheckLogin runs.
                        LoginModel.IsLoading = true;
                        await CheckLogin();
                        LoginModel.IsLoading = false;
                    }
                    else
                    {
                        Helper.Utility.AlertMethod(MELVAVEL.AlertText, MELVAVEL.BlankText);
                    }
                }
                else
                {
                    Helper.Utility.AlertMethod(MELVAVEL.NetworkErrorText, MELVAVEL.NetworkErrorMessageText);
                }
            }
            catch (Exception ex)
            {
                Microsoft.AppCenter.Crashes.Crashes.TrackError(ex);
            }
            finally
            {
                // Clears the busy flag on every exit path, including alerts and exceptions, so the
                // indicator can't stay on.
                LoginModel.IsLoading = false;
            }
        }
        public async Task CheckLogin()
        {
            try
            {
                // Each attempt sends a freshly generated GUID as ClientID, and DeviceName is the
                // platform's name from DeviceInfo rather than the device's own name.
                var requestModel = new LoginModel
                {
                    UserName = LoginModel.Username,
                    Password = LoginModel.Password,
                    ClientID = Guid.NewGuid().ToString(),
                    DeviceName = DeviceInfo.Platform.ToString()
                };
                var response = await Helper.Utility.ServiceProvider.UserLogin(requestModel);
                // A null response produces no alert; the user just sees loading stop.
                if (response != null)
                {
                    switch (response.Code)
                    {
                        case 200:
                            {
                                // Role matching is exact and case-sensitive; a role matching none
                                // of these cases stores nothing and leaves the login page showing.
                                switch (response.Data.Role)
                                {
                                    case "Employee":
                                        Helper.Utility.IsEmployeeLogin = true;
                                        Helper.Utility.IsBranchAdminLogin = false;
                                        // The remember-me choice is saved alongside the session
                                        // values, taken from the checkbox icon at the moment of
                                        // sign-in.
                                        IsRememberMe();
                                        Preferences.Set("UserId", response.Data.UserId);
                                        Preferences.Set("AccessToken", response.Data.AccessToken);
                                        Preferences.Set("UserName", LoginModel.Username);
                                        // The password goes to SecureStorage while the user name,
                                        // id and token go to plain Preferences.
                                        await SecureStorage.Default.SetAsync("Password", LoginModel.Password);
                                        Preferences.Set("LogedIn", true);
                                        Preferences.Set("LoginType", "Emp");
                                        // Only the employee path records EmployeeID on Utility.
                                        Helper.Utility.EmployeeID = response.Data.UserId;
                                        // Assigning MainPage replaces the whole navigation stack,
                                        // so the back button cannot return to the login page.
                                        Application.Current.MainPage = new NavigationPage(new Dashboard());
                                        break;
                                    // Branch admins get IsBranchAdminLogin set and their own
                                    // dashboard, with LoginType "Admin".
                                    case "Admin":
                                        Helper.Utility.IsEmployeeLogin = false;
                                        Helper.Utility.IsBranchAdminLogin = true;
                                        IsRememberMe();
                                        Preferences.Set("UserId", response.Data.UserId);
                                        Preferences.Set("AccessToken", response.Data.AccessToken);
                                        Preferences.Set("UserName", LoginModel.Username);
                                        await SecureStorage.Default.SetAsync("Password", LoginModel.Password);
                                        Preferences.Set("LogedIn", true);
                                        Preferences.Set("LoginType", "Admin");
                                        Application.Current.MainPage = new NavigationPage(new BranchAdminDashboard());
                                        break;

                                    // Executive and Company share one path; LoginType "Comp"
                                    // separates them from employees even though both open
                                    // Dashboard, and the actual role is stored under "Executive"
                                    // to tell the two apart.
                                    case "Executive":
                                    case "Company":
                                        Helper.Utility.IsEmployeeLogin = false;
                                        Helper.Utility.IsBranchAdminLogin = false;
                                        IsRememberMe();
                                        Preferences.Set("UserId", response.Data.UserId);
                                        Preferences.Set("AccessToken", response.Data.AccessToken);
                                        Preferences.Set("UserName", LoginModel.Username);
                                        await SecureStorage.Default.SetAsync("Password", LoginModel.Password);
                                        Preferences.Set("LogedIn", true);
                                        Preferences.Set("LoginType", "Comp");
                                        Preferences.Set("Executive", response.Data.Role);
                                        Application.Current.MainPage = new NavigationPage(new Dashboard());
                                        break;
                                    // Super admins clear both Utility login flags and open their
                                    // own dashboard.
                                    case "SuperAdmin":
                                        Helper.Utility.IsEmployeeLogin = false;
                                        Helper.Utility.IsBranchAdminLogin = false;
                                        IsRememberMe();
                                        Preferences.Set("UserId", response.Data.UserId);
                                        Preferences.Set("AccessToken", response.Data.AccessToken);
                                        Preferences.Set("UserName", LoginModel.Username);
                                        await SecureStorage.Default.SetAsync("Password", LoginModel.Password);
                                        Preferences.Set("LogedIn", true);
                                        Preferences.Set("LoginType", "SuperAdmin");
                                        Application.Current.MainPage = new NavigationPage(new SuperAdminDashboard());
                                        break;
                                    // Applicants leave the Utility login flags untouched and are
                                    // only signed in when IsDeleted is false; a deleted account
                                    // gets the same invalid-credentials message as a bad password,
                                    // awaited before returning.
                                    case "Applicant":
                                        if (response.Data.IsDeleted == false)
                                        {
                                            IsRememberMe();
                                            Preferences.Set("UserId", response.Data.UserId);
                                            Preferences.Set("AccessToken", response.Data.AccessToken);
                                            Preferences.Set("UserName", LoginModel.Username);
                                            await SecureStorage.Default.SetAsync("Password", LoginModel.Password);
                                            Preferences.Set("LogedIn", true);
                                            Preferences.Set("LoginType", "Applicant");
                                            Application.Current.MainPage = new NavigationPage(new ApplicantDashBoard());
                                        }
                                        else if (response.Data.IsDeleted == true)
                                        {
                                            await Application.Current.MainPage.DisplayAlert("Login failed", "Invalid credentials. Please try again", LanguageResources.MELVAVEL.OKText);
                                        }
                                        break;
                                }
                                break;
                            }
                        // Non-200 codes: 500 shows a generic server-error text, 400 shows the
                        // server's own message, and any other code, for example 401, shows a fixed
                        // invalid-credentials alert.
                        case 500:
                            Helper.Utility.AlertMethod(MELVAVEL.AlertText, MELVAVEL.InternalServerErrorMessage);
                            break;
                        case 400:
                            Helper.Utility.AlertMethod(MELVAVEL.AlertText, response.Message);
                            break;
                        default:
                            Helper.Utility.AlertMethod(MELVAVEL.AlertText, "Invalid credentials. Please try with valid credentials.");
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // CheckLogin swallows its own failures, so Login's await returns normally and
                // resets IsLoading on the next line.
                Microsoft.AppCenter.Crashes.Crashes.TrackError(ex);
            }
        }
        /// <summary>
        /// Persists "Isrememberme" as true only when the icon is exactly "check.png", otherwise
        /// false; called from each successful role branch before the other session values are
        /// written.
        /// </summary>
        public void IsRememberMe()
        {
            try
            {
                if (LoginModel.CheckIcon == "check.png")
                {
                    Preferences.Set("Isrememberme", true);
                }
                else
                {
                    Preferences.Set("Isrememberme", false);
                }
            }
            catch (Exception ex)
            {
                Microsoft.AppCenter.Crashes.Crashes.TrackError(ex);
            }
        }
    }
}
