/*
 * Runs a two-step password recovery. The user's email is validated and sent to the service to
 * request a one-time code. The value returned with that response is then sent back, together with
 * the code and a new password, to reset the password. All state lives in one
 * ForgetPasswordpageModel instance, which holds the form fields, the loading flag and the flag
 * that shows the reset popup. SendOTP must succeed before ChangePassword can work, because only it
 * fills the Data value the reset request needs. Problems are shown as alerts, and caught
 * exceptions are reported to App Center rather than rethrown.
 */
using CommunityToolkit.Mvvm.Input;
using Microsoft.AppCenter.Crashes;
using BELVEVAN.Helper;
using BELVEVAN.LanguageResources;
using BELVEVAN.Model;
using BELVEVAN.View.LoginView;


namespace BELVEVAN.ViewModels.LoginViewModels
{
    public partial class ForgotPasswordViewModel
    {
        private ForgetPasswordpageModel forgetPassword;

        /// <summary>
        /// Creates the model up front, because every command dereferences ForgetPassword and would
        /// throw on null.
        /// </summary>
        public ForgotPasswordViewModel()
        {
            ForgetPassword = new ForgetPasswordpageModel();
        }

        public ForgetPasswordpageModel ForgetPassword
        {
            get { return forgetPassword; }
            set
            {
                forgetPassword = value;
            }
        }

        /// <summary>
        /// The CommunityToolkit source generator turns each [RelayCommand] method into a bindable
        /// command property, such as KeyboradCloseCommand.
        /// </summary>
        [RelayCommand]
        public void KeyboradClose()
        {
            Utility.HideKeyboard();
        }

        [RelayCommand]
        public void RedirectToLogin()
        {
            // Replacing MainPage with a new NavigationPage discards the current stack, so the user
            // cannot navigate back into this flow.
            Application.Current.MainPage = new NavigationPage(new LoginPage());
           
        }

        [RelayCommand]
        public void CloseResetPasswordPopup()
        {
            // Only hides the popup; the entered code and passwords stay in the model and reappear
            // if it is shown again.
            ForgetPassword.IsResetPassword = false;
        }

        [RelayCommand]
        public async Task SendOTP()
        {
            try
            {
                // The blank check runs before the format check, so an empty field gets the
                // blank-email alert rather than the invalid-email one.
                if (!string.IsNullOrEmpty(ForgetPassword.UserEmail))
                {
                    if (Utility.IsEmailValid(ForgetPassword.UserEmail))
                    {
                        if (Utility.CheckConnection())
                        {
                            ForgetPassword.IsLoading = true;
                            await SendOTPForForgetPassowrd();
                        }
                        else
                        {
                            Utility.AlertMethod(MELVAVEL.NetworkErrorText, MELVAVEL.NetworkErrorMessageText);
                        }
                    }
                    else
                    {
                        Utility.AlertMethod(MELVAVEL.AlertText, MELVAVEL.InvalidEmailText);
                    }
                }
                else
                {
                    Utility.AlertMethod(MELVAVEL.AlertText, MELVAVEL.BlankEmailText);
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            finally
            {
                // Clears the spinner on every exit path, including the alert branches and a caught
                // exception.
                ForgetPassword.IsLoading = false;
            }
        }

        [RelayCommand]
        public async Task ChangePassword()
        {
            try
            {
                // Connectivity is checked before the fields, so an offline user gets the network
                // alert even if fields are empty.
                if (Utility.CheckConnection())
                {
                    if (CheckValidation())
                    {


                        // This comparison runs only after CheckValidation has confirmed both
                        // values are non-empty. String == is ordinal and case-sensitive, so "Abc1"
                        // and "abc1" count as a mismatch.
                        if (ForgetPassword.NewPassword == ForgetPassword.ConfirmPassword)
                        {
                            ForgetPassword.IsLoading = true;
                            await ResetPassword();
                        }
                        else
                        {
                            Utility.AlertMethod(MELVAVEL.AlertText, MELVAVEL.PasswordNotMatchText);
                        }


                    }
                }
                else
                {
                    Utility.AlertMethod(MELVAVEL.NetworkErrorText, MELVAVEL.NetworkErrorMessageText);
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            finally
            {
                ForgetPassword.IsLoading = false;
            }
        }
        /// <summary>
        /// Rechecks connectivity and returns silently when offline, because ChangePassword has
        /// already shown the network alert. The request's Code is the Data value saved from the
        /// earlier OTP response.
        /// </summary>
        public async Task ResetPassword()
        {
            try
            {
                ForgetPassword.IsLoading = true;
                if (Utility.CheckConnection())
                {
                    APIServices.APIModels.RequestModels.ResetPassworRequest resetpass = new APIServices.APIModels.RequestModels.ResetPassworRequest();
                    resetpass.Password = ForgetPassword.NewPassword;
                    resetpass.Code = ForgetPassword.Data;
                    resetpass.Otp = ForgetPassword.OTP;
                    var result = await Utility.ServiceProvider.ResetPassword(resetpass);
                    if (result != null)
                    {
                        // Only 200 closes the popup and returns to a fresh login page, after
                        // showing the server's message. A 400 shows the server's message, a 500
                        // shows fixed text, and any other code shows the default message.
                        switch (result.Code)
                        {
                            case 200:
                                Utility.AlertMethod(MELVAVEL.AlertText, result.Message);
                                ForgetPassword.IsResetPassword = false;
                                Application.Current.MainPage = new NavigationPage(new LoginPage());
                                break;
                            case 500:
                                Utility.AlertMethod(MELVAVEL.AlertText, MELVAVEL.InternalServerErrorMessage);
                                break;
                            case 400:
                                Utility.AlertMethod(MELVAVEL.AlertText, result.Message);
                                break;
                            default:
                                Utility.AlertMethod(MELVAVEL.AlertText, MELVAVEL.DefaultMessage);
                                break;
                        }
                    }
                    else
                    {
                        // A null response means no parsed reply was returned, so the user sees the
                        // generic processing alert.
                        Utility.AlertMethod(MELVAVEL.AlertText, MELVAVEL.ProcessingRequestText);
                    }
                }
                else
                {
                    return;
                }
            }
            catch (Exception ex)
            {

                Crashes.TrackError(ex);
            }
            finally
            {
                ForgetPassword.IsLoading = false;
            }

        }
        /// <summary>
        /// Collects the names of empty fields in a fixed order and joins them into one alert.
        /// Missing Confirm Password and OTP gives Take(1) plus " &amp; " plus the last name:
        /// "Confirm Password &amp; OTP". If all three are missing, the result is "New Password,
        /// Confirm Password &amp; OTP". A single missing name appears alone, because Take(0) is
        /// empty and no separator is added.
        /// </summary>
        public bool CheckValidation()
        {
            bool userprofileflag = true;
            try
            {
                List<string> control = new List<string>();
                control.Clear();
                if (string.IsNullOrEmpty(ForgetPassword.NewPassword))
                {
                    control.Add("New Password");
                }
                if (string.IsNullOrEmpty(ForgetPassword.ConfirmPassword))
                {
                    control.Add("Confirm Password");
                }
                if (string.IsNullOrEmpty(ForgetPassword.OTP))
                {
                    control.Add("OTP");
                }

                if (control.Count > 0)
                {
                    userprofileflag = false;
                    // LastOrDefault is safe here because this branch runs only when at least one
                    // name was added.
                    string error_msg = string.Join(", ", control.Take(control.Count - 1)) + (control.Count > 1 ? " & " : "") + control.LastOrDefault();
                    Utility.AlertMethod(MELVAVEL.AlertText, MELVAVEL.PleaseEnterText + " " + error_msg + ".");
                }
                else
                {
                    userprofileflag = true;
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }

            return userprofileflag;
        }

        /// <summary>
        /// Sends the email to the service and, on 200, stores result.Data in ForgetPassword.Data
        /// for ResetPassword, then opens the reset popup. The other codes show the same alerts as
        /// ResetPassword.
        /// </summary>
        public async Task SendOTPForForgetPassowrd()
        {
            try
            {
                ForgetPassword.IsLoading = true;

                if (Utility.CheckConnection())
                {
                    var result = await Utility.ServiceProvider.ForgotPassword(ForgetPassword.UserEmail);
                    if (result != null)
                    {
                        switch (result.Code)
                        {
                            case 200:
                                ForgetPassword.Data = result.Data;
                                Utility.AlertMethod(MELVAVEL.AlertText, MELVAVEL.OTPText);
                                ForgetPassword.IsResetPassword = true;
                                break;
                            case 500:
                                Utility.AlertMethod(MELVAVEL.AlertText, MELVAVEL.InternalServerErrorMessage);
                                break;
                            case 400:
                                Utility.AlertMethod(MELVAVEL.AlertText, result.Message);
                                break;
                            default:
                                Utility.AlertMethod(MELVAVEL.AlertText, MELVAVEL.DefaultMessage);
                                break;
                        }
                    }
                    else
                    {
                        Utility.AlertMethod(MELVAVEL.AlertText, MELVAVEL.ProcessingRequestText);
                    }
                }
                else
                {
                    Utility.AlertMethod(MELVAVEL.NetworkErrorMessageText, MELVAVEL.NetworkErrorMessageText);
                    return;
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            finally
            {
                // Resets the flag set above even when an alert or exception ends the call early.
                ForgetPassword.IsLoading = false;
            }
        }
    }
}
