/*
 * Runs a four-step applicant signup form in a .NET MAUI app. Step 1 collects personal details.
 * Step 2 checks an email code, a phone code or both. Step 3 saves shift preferences, and the last
 * step sends licence, vehicle, experience and resume data. Picker setters turn the chosen display
 * text into the numeric ids the service calls expect, while commands call
 * Utility.ApplicantServiceProvider and switch frame visibility and step colours on
 * ApplicantSignupPage. The ApplicantId that registration stores is shared state: the phone-code
 * resend, the preference save and the final submit all send it.
 */
using BELVEVAN.Model.ApplicantModel;
using Microsoft.AppCenter.Crashes;
using BELVEVAN.Helper;
using Microsoft.Maui.Controls.PlatformConfiguration;
using static BELVEVAN.Model.ApplicantModel.ApplicantSignUpModel;
using System.Collections.ObjectModel;
using BELVEVAN.LanguageResources;
using BELVEVAN.View.LoginView;
using Microsoft.Maui.Storage;
using Microsoft.Maui.Media;
using BELVEVAN.APIServices.APIModels.ResponseModels;
using BELVEVAN.APIServices.APIModels.RequestModels;
using Plugin.Media;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Graphics.Text;
using CommunityToolkit.Mvvm.Input;
using System.Buffers;
using Plugin.Media.Abstractions;
using Microsoft.Maui.Graphics;


namespace BELVEVAN.ViewModel.ApplicantViewModel
{
    /// <summary>
    /// Data Binding and Programing Logic Class For Applicant Signup View
    /// </summary>
    public partial class ApplicationSignupViewModel : BindableObject
    {

        #region Properties
        private ApplicantSignUpModel applicantSignupPage;
        /// <summary>
        /// The setter raises no change notification, so a replacement instance would not be
        /// announced to bindings. The constructor assigns the one instance that every other member
        /// of the class writes into.
        /// </summary>
        public ApplicantSignUpModel ApplicantSignupPage
        {
            get
            {
                return applicantSignupPage;
            }
            set
            {
                applicantSignupPage = value;
            }
        }
        /// <summary>
        /// Creates the model with the stored access token, then starts GetDetailsOfAllTab without
        /// awaiting it. The synchronous list builders inside run before the first await is reached,
        /// so the picker lists are normally filled by the time the constructor returns. The
        /// preference lists arrive later, when GetPrefrences completes, and any exception there is
        /// caught and logged inside that method.
        /// </summary>
        public ApplicationSignupViewModel()
        {
            // The access token is read once here, and the model keeps the value obtained at
            // construction.
            ApplicantSignupPage = new ApplicantSignUpModel() { AccessToken = Utility.GetAccessToken() };
            GetDetailsOfAllTab().ConfigureAwait(true);
        }

        /// <summary>
        /// Holds the chosen salutation text exactly as displayed. It is sent unchanged as the
        /// salutation field of the registration request, and ValidateRegisterEmployee rejects it
        /// when null or empty.
        /// </summary>
        private string salutation;
        public string Salutation
        {
            get { return salutation; }
            set
            {
                salutation = value;
                // OnPropertyChanged comes from BindableObject and tells bound views to read the
                // property again.
                OnPropertyChanged(nameof(Salutation));
            }
        }

        /// <summary>
        /// Country id that SaveRegistrationPage sends and GetStateType uses to fetch states. The
        /// Country setter writes it from the Countrynametype enum.
        /// </summary>
        private int countryId { get; set; }
        /// <summary>
        /// Written only by the FullOrPartTime setter and passed as the first argument of
        /// SavePrefernces.
        /// </summary>
        private string TimeId { get; set; }
        /// <summary>
        /// These ids are written by the matching display-text setters below and read when step 3
        /// and the last step are submitted. Each keeps its previous value when its setter receives
        /// text it does not recognise.
        /// </summary>
        public string WorkPermissionID { get; set; }
        public string ShiftId { get; set; }
        public int ExperienceId { get; set; }
        public string TransportationId { get; set; }
        public int UnloadingExperienceId { get; set; }
        public string WeightId { get; set; }
        /// <summary>
        /// Maps the time picker text to TimeId: "Full Time" gives "1" and "Part Time" gives "2".
        /// GetShift fills TimeList with exactly these two literals, so a picker choice always maps.
        /// Any other text leaves TimeId unchanged.
        /// </summary>
        public string FullOrPartTime
        {
            get { return fullOrPartTime; }
            set
            {
                fullOrPartTime = value;
                OnPropertyChanged(nameof(FullOrPartTime));
                if (FullOrPartTime == "Full Time")
                {
                    TimeId = "1";
                }
                else if (FullOrPartTime == "Part Time")
                {
                    TimeId = "2";
                }
            }
        }

        /// <summary>
        /// Maps the shift picker text to ShiftId: "Day shift" gives "1", "Afternoon shift" gives
        /// "2" and "Graveyard shift" gives "3". These are the same literals GetShiftTime puts in
        /// ShiftList, so each picker entry has an id.
        /// </summary>
        public string Shift
        {
            get { return shift; }
            set
            {
                shift = value;
                OnPropertyChanged(nameof(Shift));
                if (Shift == "Day shift")
                {
                    ShiftId = "1";
                }
                else if (Shift == "Afternoon shift")
                {
                    ShiftId = "2";
                }
                else if (Shift == "Graveyard shift")
                {
                    ShiftId = "3";
                }
            }
        }
        private string fullOrPartTime;
        private string shift;
        /// <summary>
        /// Raw text of the chosen communication method. SaveRegistrationPage and
        /// PreviousFromFrameThree compare it against "Email", "Phone Number" and "Both" to choose
        /// the verification frame. The list itself is filled from MELVAVELResource, so those
        /// resources must resolve to the same text for a frame to appear.
        /// </summary>
        public string CommunicationMethod
        {
            get
            { return communicationMethod; }
            set
            {
                communicationMethod = value;
                OnPropertyChanged(nameof(CommunicationMethod));
            }
        }

        private string communicationMethod;
        /// <summary>
        /// "1" for yes and "2" for no, written by the two vehicle checkbox setters and sent by
        /// SubmitLastFrame. It stays null until either box is checked.
        /// </summary>
        public string VechileId { get; set; }
        private bool yesCheckedForVechile;
        /// <summary>
        /// Only a true value writes VechileId. Setting the box to false leaves the id as it was, so
        /// the id follows whichever of the two vehicle boxes was checked last.
        /// </summary>
        public bool YesCheckedForVechile
        {
            get { return yesCheckedForVechile; }
            set
            {
                yesCheckedForVechile = value;
                OnPropertyChanged(nameof(YesCheckedForVechile));
                if (YesCheckedForVechile == true)
                {
                    VechileId = "1";
                }
            }
        }
        private bool noCheckedForLicensed;
        /// <summary>
        /// Writes LicensedId = "2" when checked. As with the vehicle pair, unchecking writes
        /// nothing.
        /// </summary>
        public bool NoCheckedForLicensed
        {
            get { return noCheckedForLicensed; }
            set
            {
                noCheckedForLicensed = value;
                OnPropertyChanged(nameof(NoCheckedForLicensed));
                if (NoCheckedForLicensed == true)
                {
                    LicensedId = "2";
                }
            }
        }


        /// <summary>
        /// "1" for licensed and "2" for not licensed, null until a box is checked. ValidateLastPage
        /// requires one of the two boxes to be true before SubmitLastFrame sends it.
        /// </summary>
        public string LicensedId { get; set; }

        private bool yesCheckedForLicensed;
        /// <summary>
        /// Licensed counterpart of NoCheckedForLicensed, writing "1" when set to true.
        /// </summary>
        public bool YesCheckedForLicensed
        {
            get { return yesCheckedForLicensed; }
            set
            {
                yesCheckedForLicensed = value;
                OnPropertyChanged(nameof(YesCheckedForLicensed));
                if (YesCheckedForLicensed == true)
                {
                    LicensedId = "1";
                }
            }
        }
        private bool nocheckedForVechile;
        /// <summary>
        /// Writes VechileId = "2" when set to true; false writes nothing.
        /// </summary>
        public bool NocheckedForVechile
        {
            get { return nocheckedForVechile; }
            set
            {
                nocheckedForVechile = value;
                OnPropertyChanged(nameof(NocheckedForVechile));
                if (NocheckedForVechile == true)
                {
                    VechileId = "2";
                }
            }
        }
        private string weight;
        /// <summary>
        /// Display text of the weight range. ValidateLastPage only checks that it is non-null, and
        /// the mapped WeightId is what SubmitLastFrame sends. For example, "61 to 80 lbs" gives
        /// WeightId "4" and "All of the Above." gives "6".
        /// </summary>
        public string Weight
        {
            get { return weight; }
            set
            {
                weight = value;
                OnPropertyChanged(nameof(Weight));
                // The cases compare against fixed English text, while WeightList is filled from
                // MELVAVELResource. If a resource string differs from these literals, WeightId
                // keeps its old value (null at first).
                switch (Weight)
                {
                    case "1 to 20 lbs":
                        WeightId = "1";
                        break;
                    case "21 to 40 lbs":
                        WeightId = "2";
                        break;
                    case "41 to 60 lbs":
                        WeightId = "3";
                        break;
                    case "61 to 80 lbs":
                        WeightId = "4";
                        break;
                    case "80+ lbs":
                        WeightId = "5";
                        break;
                    case "All of the Above.":
                        WeightId = "6";
                        break;
                }
            }
        }
        private string transportationName;
        /// <summary>
        /// Display text of the transport choice. Only the mapped TransportationId is sent with the
        /// final registration; this text is checked for null in ValidateLastPage.
        /// </summary>
        public string TransportationName
        {
            get { return transportationName; }
            set
            {
                transportationName = value;
                OnPropertyChanged(nameof(TransportationName));
                // The literals must match MELVAVELResource.Car, Public and Other. Otherwise
                // TransportationId is never set.
                if (TransportationName == "Car")
                {
                    TransportationId = "1";
                }
                else if (TransportationName == "Public Transit")
                {
                    TransportationId = "2";
                }
                else if (TransportationName == "Other")
                {
                    TransportationId = "3";
                }
            }
        }

        private string unloadingExperience;
        /// <summary>
        /// Maps the chosen count to UnloadingExperienceId. "0" through "5" map to the same number
        /// and "5+" maps to 6, so "3" gives 3 and "5+" gives 6. Any other text leaves the id at its
        /// previous value, which starts at the int default of 0.
        /// </summary>
        public string UnloadingExperience
        {
            get { return unloadingExperience; }
            set
            {
                unloadingExperience = value;
                OnPropertyChanged(nameof(UnloadingExperience));
                switch (UnloadingExperience)
                {
                    case "0":
                        UnloadingExperienceId = 0;
                        break;
                    case "1":
                        UnloadingExperienceId = 1;
                        break;
                    case "2":
                        UnloadingExperienceId = 2;
                        break;
                    case "3":
                        UnloadingExperienceId = 3;
                        break;
                    case "4":
                        UnloadingExperienceId = 4;
                        break;
                    case "5":
                        UnloadingExperienceId = 5;
                        break;
                    case "5+":
                        UnloadingExperienceId = 6;
                        break;
                }
            }
        }
        private string experience;
        /// <summary>
        /// Same mapping as UnloadingExperience, written to ExperienceId: "4" gives 4 and "5+" gives
        /// 6.
        /// </summary>
        public string Experience
        {
            get { return experience; }
            set
            {
                experience = value;
                OnPropertyChanged(nameof(Experience));
                // The picker is filled from MELVAVELResource.Zero through Six. These cases only
                // match if those resources resolve to "0" through "5+".
                switch (Experience)
                {
                    case "0":
                        ExperienceId = 0;
                        break;
                    case "1":
                        ExperienceId = 1;
                        break;
                    case "2":
                        ExperienceId = 2;
                        break;
                    case "3":
                        ExperienceId = 3;
                        break;
                    case "4":
                        ExperienceId = 4;
                        break;
                    case "5":
                        ExperienceId = 5;
                        break;
                    case "5+":
                        ExperienceId = 6;
                        break;
                }
            }
        }
        private string workPermission;
        /// <summary>
        /// Maps the work-permission text to WorkPermissionID. The USA text gives "1" and the Canada
        /// text gives "2", the reverse of their order in WorkPermissionList. The literals must
        /// match the MELVAVELResource strings the list is built from. Otherwise WorkPermissionID
        /// keeps its previous value, null at first, and the registration request sends that.
        /// </summary>
        public string WorkPermission
        {
            get { return workPermission; }
            set
            {
                workPermission = value;
                OnPropertyChanged(nameof(WorkPermission));
                if (WorkPermission == "I am legally allowed to work in CANADA")
                {
                    WorkPermissionID = "2";
                }
                else if (WorkPermission == "I am legally allowed to work in USA")
                {
                    WorkPermissionID = "1";
                }
            }
        }
        private StateModel state;
        /// <summary>
        /// Selected state from StateList. Its Value becomes stateID in the registration request,
        /// and ValidateRegisterEmployee requires it to be non-null.
        /// </summary>
        public StateModel State
        {
            get { return state; }
            set
            {
                state = value;
                OnPropertyChanged(nameof(State));
            }
        }
        private string country;
        /// <summary>
        /// Any text other than "Canada", null included, selects UnitedStates. Each assignment
        /// converts the enum to countryId and starts GetStateType without awaiting it. The setter
        /// therefore returns before StateList is replaced, and the selected State is left as it
        /// was. The same text also decides the zip code rule in ValidateRegisterEmployee.
        /// </summary>
        public string Country
        {
            get { return country; }
            set
            {
                country = value;
                OnPropertyChanged(nameof(Country));
                if (Country == "Canada")
                {
                    countryId = Convert.ToInt32(ApplicantSignUpModel.Countrynametype.Canada);
                    GetStateType().ConfigureAwait(true);
                }
                else
                {
                    countryId = Convert.ToInt32(ApplicantSignUpModel.Countrynametype.UnitedStates);
                    GetStateType().ConfigureAwait(true);
                }
            }
        }

        #endregion

        #region Commands
        private Command verifyBothCodeCommand;
        /// <summary>
        /// Created on first read through ??= and reused after that. It sends phone, phone code,
        /// email and email code in one call. On success it hides EmailIdAndPhoneNumberFrame, the
        /// frame SaveRegistrationPage shows when CommunicationMethod is "Both".
        /// </summary>
        public Command VerifyBothCodeCommand
        {
            get
            {
                verifyBothCodeCommand ??= new Command(async () =>
                {
                    try
                    {
                        // With no connection only the network alert appears and IsLoading is never
                        // raised; the finally block still clears it.
                        if (Utility.CheckConnection() == true)
                        {
                            ApplicantSignupPage.IsLoading = true;
                            var result = await Utility.ApplicantServiceProvider.ApplicantVerifyBothCode(ApplicantSignupPage.PhoneNumber, ApplicantSignupPage.VerificationPhoneNumberCode, ApplicantSignupPage.EmailId, ApplicantSignupPage.VerificationEmailCode);
                            if (result != null)
                            {
                                // On 200, step 2 is marked green, the shift pickers are filled
                                // and step three is shown, as for the phone code alone.
                                if (result.code == 200)
                                {
                                    Utility.AlertMethod(MELVAVEL.AlertText, result.message);
                                    ApplicantSignupPage.Step2BgColor = Microsoft.Maui.Graphics.Color.FromArgb("#008000");
                                    ApplicantSignupPage.EmailIdAndPhoneNumberFrame = false;
                                    ApplicantSignupPage.IsvisibleFrameStepThree = true;
                                    GetShift();
                                    GetShiftTime();
                                }
                                else if (result.code == 400)
                                {
                                    // A 400 shows the server's own message so the user sees why
                                    // the codes were refused. Any other code, or a null result,
                                    // shows the generic processing text.
                                    Utility.AlertMethod(MELVAVEL.AlertText, result.message);
                                }
                                else
                                {
                                    Utility.AlertMethod(MELVAVEL.AlertText, MELVAVEL.ProcessingRequestText);
                                }
                            }
                            else
                            {
                                Utility.AlertMethod(MELVAVEL.AlertText, MELVAVEL.ProcessingRequestText);

                            }
                        }
                        else
                        {
                            Utility.AlertMethod(MELVAVEL.NetworkErrorText, MELVAVEL.NetworkErrorMessageText);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Exceptions are reported to App Center so they do not escape the
                        // command's async lambda. No alert is shown in this path; only the finally
                        // block runs after it.
                        Microsoft.AppCenter.Crashes.Crashes.TrackError(ex);
                    }
                    finally
                    {
                        ApplicantSignupPage.IsLoading = false;
                    }
                });
                return verifyBothCodeCommand;
            }
        }
        private Command resendEmailCodeCommand;
        /// <summary>
        /// Asks the service to send a new email code to EmailId. Unlike the verify commands, this
        /// one shows the server's message for both 200 and 500, and the generic processing text for
        /// any other code or a null result.
        /// </summary>
        public Command ResendEmailCodeCommand
        {
            get
            {
                resendEmailCodeCommand ??= new Command(async () =>
                {
                    try
                    {
                        if (Utility.CheckConnection() == true)
                        {
                            ApplicantSignupPage.IsLoading = true;
                            var result = await Utility.ApplicantServiceProvider.ApplicantVerifyEmail(ApplicantSignupPage.EmailId);
                            if (result != null)
                            {
                                if (result.code == 200)
                                {
                                    Utility.AlertMethod(MELVAVEL.AlertText, result.message);
                                }
                                else if (result.code == 500)
                                {
                                    Utility.AlertMethod(MELVAVEL.AlertText, result.message);
                                }
                                else
                                {
                                    Utility.AlertMethod(MELVAVEL.AlertText, MELVAVEL.ProcessingRequestText);
                                }
                            }
                            else
                            {
                                Utility.AlertMethod(MELVAVEL.AlertText, MELVAVEL.ProcessingRequestText);
                            }
                        }
                        else
                        {
                            Utility.AlertMethod(MELVAVEL.NetworkErrorText, MELVAVEL.NetworkErrorMessageText);
                        }
                    }
                    catch (Exception ex)
                    {
                        Microsoft.AppCenter.Crashes.Crashes.TrackError(ex);
                    }
                    finally
                    {
                        ApplicantSignupPage.IsLoading = false;
                    }
                });
                return resendEmailCodeCommand;
            }
        }
        private Command resendPhoneNumberCodeCommand;
        /// <summary>
        /// Requests a new phone code. A 400 shows the local invalid-phone text rather than the
        /// server message, while 200 shows the server message.
        /// </summary>
        public Command ResendPhoneNumberCodeCommand
        {
            get
            {
                resendPhoneNumberCodeCommand ??= new Command(async () =>
                {
                    try
                    {
                        if (Utility.CheckConnection() == true)
                        {
                            ApplicantSignupPage.IsLoading = true;
                            // The id sent is the one registration returned.
                            var result = await Utility.ApplicantServiceProvider.ApplicantVerifyPhoneNumber(ApplicantSignupPage.PhoneNumber, ApplicantSignupPage.ApplicantId);
                            if (result != null)
                            {
                                if (result.code == 200)
                                {
                                    ApplicantSignupPage.IsLoading = false;
                                    Utility.AlertMethod(MELVAVEL.AlertText, result.message);
                                }
                                else if (result.code == 400)
                                {
                                    Utility.AlertMethod(MELVAVEL.AlertText, MELVAVEL.TextErrorvalidPhoneNumber);
                                }
                                else
                                {
                                    Utility.AlertMethod(MELVAVEL.AlertText, MELVAVEL.ProcessingRequestText);
                                }
                            }
                            else
                            {
                                Utility.AlertMethod(MELVAVEL.AlertText, MELVAVEL.ProcessingRequestText);
                            }
                        }
                        else
                        {
                            Utility.AlertMethod(MELVAVEL.NetworkErrorText, MELVAVEL.NetworkErrorMessageText);
                        }
                    }
                    catch (Exception ex)
                    {
                        Microsoft.AppCenter.Crashes.Crashes.TrackError(ex);
                    }
                    finally
                    {
                        ApplicantSignupPage.IsLoading = false;
                    }

                });
                return resendPhoneNumberCodeCommand;
            }
        }

        /// <summary>
        /// Replacing MainPage with a new login navigation stack drops this page and its view model,
        /// so everything typed into the signup form is discarded.
        /// </summary>
        [RelayCommand]
        public static void BackButton()
        {
            Application.Current.MainPage = new NavigationPage(new LoginPage());
        }

        /// <summary>
        /// Final step, exposed to the view as the generated SubmitLastFrameCommand. After
        /// ValidateLastPage passes, it sends the resume bytes, the mapped ids and the ApplicantId
        /// stored at registration. Only code 200 shows the thank-you alert and returns to the login
        /// page; other codes leave the last frame on screen with no alert. IsLoading is raised
        /// before the connection check, so it also covers the offline alert path.
        /// </summary>
        [RelayCommand]
        public async Task SubmitLastFrame()
        {

            try
            {
                ApplicantSignupPage.IsLoading = true;
                if (Helper.Utility.CheckConnection() == true)
                {
                    if (ValidateLastPage())
                    {

                        // A file picked from the gallery or camera is sent as read from disk.
                        if (ApplicantSignupPage.UploadResume != null)
                        {

                            // The ids come from the picker and checkbox setters above, and
                            // ApplicantId comes from SaveRegistrationPage.
                            var result = await Helper.Utility.ApplicantServiceProvider.ApplicantFullyRegistered(ApplicantSignupPage.UploadResume, ExperienceId, VechileId, TransportationId, LicensedId, WeightId, UnloadingExperienceId, ApplicantSignupPage.ApplicantId);
                            if (result.Code == 200)
                            {
                                // The alert is awaited first, so the user dismisses it before the
                                // signup page is replaced by the login page.
                                await Application.Current.MainPage.DisplayAlert(MELVAVEL.TextThankyou, MELVAVEL.TextfinalSubmit, MELVAVEL.OKText);
                                Application.Current.MainPage = new NavigationPage(new LoginPage());

                            }
                        }
                        else
                        {
                            // Taken when no file was picked. The registration call goes out with a
                            // new 64-byte zeroed array in the resume argument, and every other
                            // argument is the same as above.
                            byte[] bytes = new byte[64];
                            Array.Clear(bytes, 0, bytes.Length);
                            var result = await Helper.Utility.ApplicantServiceProvider.ApplicantFullyRegistered(bytes,ExperienceId, VechileId, TransportationId, LicensedId, WeightId, UnloadingExperienceId, ApplicantSignupPage.ApplicantId);
                            if (result.Code == 200)
                            {
                                await Application.Current.MainPage.DisplayAlert(MELVAVEL.TextThankyou, MELVAVEL.TextfinalSubmit, MELVAVEL.OKText);
                                Application.Current.MainPage = new NavigationPage(new LoginPage());

                            }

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
                Microsoft.AppCenter.Crashes.Crashes.TrackError(ex);
            }
            finally
            {
                ApplicantSignupPage.IsLoading = false;
            }
        }

        /// <summary>
        /// Step 1 entry point. The chain runs ValidateRegisterEmployee, then GetUserName, which on
        /// success stores the generated user name and calls SaveRegistrationPage. That method
        /// validates the form a second time before sending it. The generated async command does not
        /// allow concurrent runs by default, so it reports CanExecute false while a run is in
        /// progress.
        /// </summary>
        [RelayCommand]
        private async Task NextPageFromRegistration()
        {
            try
            {

                if (Helper.Utility.CheckConnection() == true)
                {
                    if (ValidateRegisterEmployee())
                    {
                        await GetUserName();
                    }

                }
                else
                {
                    Utility.AlertMethod(MELVAVEL.NetworkErrorText, MELVAVEL.NetworkErrorMessageText);
                }
            }
            catch (Exception ex)
            {
                Microsoft.AppCenter.Crashes.Crashes.TrackError(ex);
            }
        }

        /// <summary>
        /// Moves from step 2 to step 3 without checking any code. Every step-2 frame is hidden,
        /// step 1 is coloured green, step 2 red and step 3 orange, and the last frame stays hidden.
        /// The shift pickers are filled here because step 3 needs TimeList and ShiftList.
        /// </summary>
        [RelayCommand]
        public void SkipFrametwo()
        {
            try
            {
                ApplicantSignupPage.IsLoading = true;
                GetShift();
                GetShiftTime();
                ApplicantSignupPage.IsVisibleDeatilsFrame = false;
                ApplicantSignupPage.IsVisibleEmailIdFrame = false;
                ApplicantSignupPage.IsVisiblePhoneNumberFrame = false;
                ApplicantSignupPage.EmailIdAndPhoneNumberFrame = false;
                ApplicantSignupPage.Step1BgColor = Microsoft.Maui.Graphics.Color.FromArgb("#008000");
                ApplicantSignupPage.Step2BgColor = Microsoft.Maui.Graphics.Color.FromArgb("#DC3545");
                ApplicantSignupPage.Step3BgColor = Microsoft.Maui.Graphics.Color.FromArgb("#FFA500");
                ApplicantSignupPage.IsvisibleFrameStepThree = true;
                ApplicantSignupPage.IsVisibleLastFrame = false;
            }
            catch (Exception ex)
            {
                Microsoft.AppCenter.Crashes.Crashes.TrackError(ex);
            }
            finally
            {
                ApplicantSignupPage.IsLoading = false;
            }
        }

        private Command verifyEmailOtpCommand;
        /// <summary>
        /// Runs the email-code check and then fills the shift pickers. VerifyOTPOfEmail handles its
        /// own errors and returns normally, so the pickers are filled whatever the verification
        /// result. Only a 200 result makes step three visible.
        /// </summary>
        public Command VerifyEmailOtpCommand
        {
            get
            {
                verifyEmailOtpCommand ??= new Command(async () =>
                {
                    try
                    {
                        await VerifyOTPOfEmail();
                        GetShift();
                        GetShiftTime();

                    }
                    catch (Exception ex)
                    {
                        Microsoft.AppCenter.Crashes.Crashes.TrackError(ex);
                    }
                });
                return verifyEmailOtpCommand;
            }
        }

        private Command verifyPhoneNumberCommand;
        /// <summary>
        /// Same sequence as VerifyEmailOtpCommand, using the phone-code check in
        /// VerifyOTPOfPhoneNumber.
        /// </summary>
        public Command VerifyPhoneNumberCommand
        {
            get
            {

                verifyPhoneNumberCommand ??= new Command(async () =>
                {
                    try
                    {
                        await VerifyOTPOfPhoneNumber();
                        GetShift();
                        GetShiftTime();
                    }
                    catch (Exception ex)
                    {
                        Microsoft.AppCenter.Crashes.Crashes.TrackError(ex);
                    }
                });
                return verifyPhoneNumberCommand;
            }
        }

        #endregion

        #region StepNavigationCommands


        private Command previousFromFrameThree;
        /// <summary>
        /// Goes back from step 3 to the verification frame that matches CommunicationMethod. It
        /// copies the email and phone into the fields the verification frames display, and sets the
        /// step 1 and step 2 colours to green.
        /// </summary>
        public Command PreviousFromFrameThree
        {
            get
            {
                previousFromFrameThree ??= new Command(() =>
                {
                    try
                    {
                        ApplicantSignupPage.IsLoading = true;
                        ApplicantSignupPage.IsVisibleDeatilsFrame = false;
                        ApplicantSignupPage.IsvisibleFrameStepThree = false;
                        if (CommunicationMethod == "Email")
                        {
                            ApplicantSignupPage.EmailIdVerify = ApplicantSignupPage.EmailId;
                            ApplicantSignupPage.IsVisibleDeatilsFrame = false;
                            ApplicantSignupPage.IsVisibleEmailIdFrame = true;

                        }
                        else if (CommunicationMethod == "Phone Number")
                        {
                            ApplicantSignupPage.PhoneNumberVerify = ApplicantSignupPage.PhoneNumber;
                            ApplicantSignupPage.IsVisibleDeatilsFrame = false;
                            ApplicantSignupPage.IsVisiblePhoneNumberFrame = true;

                        }
                        else if (CommunicationMethod == "Both")
                        {
                            ApplicantSignupPage.EmailIdVerify = ApplicantSignupPage.EmailId;
                            ApplicantSignupPage.PhoneNumberVerify = ApplicantSignupPage.PhoneNumber;
                            ApplicantSignupPage.IsVisibleDeatilsFrame = false;
                            ApplicantSignupPage.EmailIdAndPhoneNumberFrame = true;

                        }
                        ApplicantSignupPage.Step1BgColor = Microsoft.Maui.Graphics.Color.FromArgb("#008000");
                        ApplicantSignupPage.Step2BgColor = Microsoft.Maui.Graphics.Color.FromArgb("#008000");
                    }
                    catch (Exception ex)
                    {
                        Microsoft.AppCenter.Crashes.Crashes.TrackError(ex);
                    }
                    finally
                    {
                        ApplicantSignupPage.IsLoading = false;
                    }
                });
                return previousFromFrameThree;
            }
        }
        private Command previousFromlastFrame;
        /// <summary>
        /// Returns from the last frame to step 3 and marks step 3 green. The step 3 selections live
        /// in this view model's properties, so they are still set when the frame reappears.
        /// </summary>
        public Command PreviousFromlastFrame
        {
            get
            {
                previousFromlastFrame ??= new Command(() =>
                {
                    try
                    {
                        ApplicantSignupPage.IsLoading = true;
                        ApplicantSignupPage.IsvisibleFrameStepThree = true;
                        ApplicantSignupPage.Step3BgColor = Microsoft.Maui.Graphics.Color.FromArgb("#008000");
                        ApplicantSignupPage.IsVisibleLastFrame = false;
                    }
                    catch (Exception ex)
                    {
                        Microsoft.AppCenter.Crashes.Crashes.TrackError(ex);
                    }
                    finally
                    {
                        ApplicantSignupPage.IsLoading = false;
                    }
                });
                return previousFromlastFrame;
            }
        }
        #endregion

        #region ImageChoiceCommands

        /// <summary>
        /// Lets the user pick an image from the device gallery and stores its bytes as the resume
        /// that SubmitLastFrame sends. It also sets the file name and shows the green tick to
        /// confirm the choice. File.ReadAllBytes reads the whole file into memory.
        /// </summary>
        [RelayCommand]
        private async Task UploadGallery()
        {
            try
            {

                var image = await Microsoft.Maui.Media.MediaPicker.PickPhotoAsync();
                byte[] bytes = File.ReadAllBytes(image.FullPath);

                ApplicantSignupPage.UploadResume = bytes;
                if (image != null)
                {
                    ApplicantSignupPage.FileName = image.FileName;
                    ApplicantSignupPage.IsVisibleGreenTick = true;
                }
            }
            catch (Exception ex)
            {
                Microsoft.AppCenter.Crashes.Crashes.TrackError(ex);
            }
        }

        /// <summary>
        /// Takes a photo to use as the resume. CrossMedia is initialised before any capture. iOS
        /// goes through Plugin.Media with a medium photo size, while other platforms use the MAUI
        /// MediaPicker.
        /// </summary>
        [RelayCommand]
        private async Task UploadCamera()
        {
            try
            {
                await CrossMedia.Current.Initialize().ConfigureAwait(true);
                if (DeviceInfo.Current.Platform == DevicePlatform.iOS)
                {
                    var file = await Plugin.Media.CrossMedia.Current.TakePhotoAsync(new StoreCameraMediaOptions
                    {
                        PhotoSize = PhotoSize.Medium,
                    });
                    // A null file means the capture ended without a photo, so the method returns
                    // and nothing on the model changes.
                    if (file == null)
                        return;
                    var determineClass = file.Path;
                }
                else
                {
                    var pickedImage = await Microsoft.Maui.Media.MediaPicker.CapturePhotoAsync();
                    // CapturePhotoAsync gives null when the user cancels. In that case the
                    // previous resume, file name and tick are kept.
                    if (pickedImage != null)
                    {
                        ApplicantSignupPage.UploadResume = File.ReadAllBytes(pickedImage.FullPath);
                        // Path.GetFileName takes the last segment of FullPath, so a path such as
                        // a/b/photo.jpg yields photo.jpg.
                        ApplicantSignupPage.FileName = System.IO.Path.GetFileName(pickedImage.FullPath);
                        ApplicantSignupPage.IsVisibleGreenTick = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Microsoft.AppCenter.Crashes.Crashes.TrackError(ex);
            }
        }
        #endregion

        #region StepNavigationMethods
        /// <summary>
        /// Saves step 3. After ValidateStep3 passes, it gathers the checked items from the day,
        /// afternoon and graveyard lists, in that order. It then sends their ShiftName values with
        /// TimeId, ShiftId and ApplicantId. At least one checked item is required; otherwise a
        /// shift-days alert is shown and nothing is sent.
        /// </summary>
        [RelayCommand]
        public async Task NextPageFromStepThree()
        {
            try
            {

                if (Utility.CheckConnection() == true)
                {
                    if (ValidateStep3())
                    {
                        // A local buffer of checked items; nothing binds to this collection.
                        ObservableCollection<PrefrencesModel> prefencesList = new ObservableCollection<PrefrencesModel>();
                        ApplicantSignupPage.IsLoading = true;
                        foreach (PrefrencesModel item in ApplicantSignupPage.PreferencesDayList)
                        {
                            // IsChecked is a nullable bool. The ?? false counts null as unchecked,
                            // so only items explicitly set to true are kept.
                            if ((bool)(item.IsChecked ?? false) == true)
                                prefencesList.Add(item);
                        }
                        foreach (PrefrencesModel item in ApplicantSignupPage.PreferencesAfternoonList)
                        {
                            if ((bool)(item.IsChecked ?? false) == true)
                                prefencesList.Add(item);
                        }
                        foreach (PrefrencesModel item in ApplicantSignupPage.PreferencesGraveyardList)
                        {
                            if ((bool)(item.IsChecked ?? false) == true)
                                prefencesList.Add(item);
                        }

                        // Example: with one day item and two graveyard items checked, this list
                        // holds three names, the day name first, and that is what SavePrefernces
                        // receives.
                        List<string> preferences = new List<string>();

                        foreach (PrefrencesModel model in prefencesList)
                        {
                            preferences.Add(model.ShiftName);
                        }
                        if (prefencesList.Count > 0)
                        {
                            var result = await Helper.Utility.ApplicantServiceProvider.SavePrefernces(TimeId, ShiftId, ApplicantSignupPage.ApplicantId, preferences);
                            if (result != null)
                            {
                                // On 200, step 3 turns green, step 4 orange and the last frame
                                // appears. Other codes return with no alert and the step 3 frame
                                // stays visible.
                                if (result.Code == 200)
                                {
                                    Utility.AlertMethod(MELVAVEL.TextSuccess, MELVAVEL.TextPreferncesSuccessfulllySaved);
                                    ApplicantSignupPage.IsvisibleFrameStepThree = false;
                                    ApplicantSignupPage.Step3BgColor = Microsoft.Maui.Graphics.Color.FromArgb("#008000");
                                    ApplicantSignupPage.Step4BgColor = Microsoft.Maui.Graphics.Color.FromArgb("#FFA500");
                                    ApplicantSignupPage.IsVisibleLastFrame = true;
                                }
                            }
                            else
                            {
                                Utility.AlertMethod(MELVAVEL.AlertText, MELVAVEL.ProcessingRequestText);
                            }
                        }
                        else
                        {
                            Utility.AlertMethod(MELVAVEL.AlertText, MELVAVEL.TextErrorShiftDays);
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
                Microsoft.AppCenter.Crashes.Crashes.TrackError(ex);
            }
            finally
            {
                ApplicantSignupPage.IsLoading = false;
            }
        }
        /// <summary>
        /// Verify Otp Of Registration using phonenumber.
        /// </summary>
        /// <returns></returns>
        public async Task VerifyOTPOfPhoneNumber()
        {
            try
            {
                if (Utility.CheckConnection() == true)
                {
                    ApplicantSignupPage.IsLoading = true;
                    var result = await Utility.ApplicantServiceProvider.ApplicantVerifyPhoneCode(ApplicantSignupPage.PhoneNumber, ApplicantSignupPage.VerificationPhoneNumberCode);
                    if (result != null)
                    {
                        if (result.code == 200)
                        {
                            Utility.AlertMethod(MELVAVEL.AlertText, result.message);
                            ApplicantSignupPage.Step2BgColor = Microsoft.Maui.Graphics.Color.FromArgb("#008000");
                            ApplicantSignupPage.IsVisiblePhoneNumberFrame = false;
                            ApplicantSignupPage.IsvisibleFrameStepThree = true;
                        }
                        else if (result.code == 400)
                        {
                            Utility.AlertMethod(MELVAVEL.AlertText, result.message);
                        }
                        else
                        {
                            Utility.AlertMethod(MELVAVEL.AlertText, MELVAVEL.ProcessingRequestText);
                        }
                    }
                    else
                    {
                        Utility.AlertMethod(MELVAVEL.AlertText, MELVAVEL.ProcessingRequestText);
                    }
                }
                else
                {
                    Utility.AlertMethod(MELVAVEL.NetworkErrorText, MELVAVEL.NetworkErrorMessageText);
                }
            }
            catch (Exception ex)
            {
                Microsoft.AppCenter.Crashes.Crashes.TrackError(ex);
            }
            finally
            {
                ApplicantSignupPage.IsLoading = false;
            }
        }
        /// <summary>
        /// Verify Otp Of Registration using Email.
        /// </summary>
        /// <returns></returns>
        public async Task VerifyOTPOfEmail()
        {
            try
            {
                if (Utility.CheckConnection() == true)
                {
                    ApplicantSignupPage.IsLoading = true;
                    var result = await Utility.ApplicantServiceProvider.ApplicantVerifyEmailCode(ApplicantSignupPage.EmailId, ApplicantSignupPage.VerificationEmailCode);
                    if (result != null)
                    {
                        switch (result.Code)
                        {
                            case 200:
                                Utility.AlertMethod(MELVAVEL.AlertText, MELVAVEL.TextEmailVerificationmessage);
                                ApplicantSignupPage.Step2BgColor = Microsoft.Maui.Graphics.Color.FromArgb("#008000");
                                ApplicantSignupPage.Step3BgColor = Microsoft.Maui.Graphics.Color.FromArgb("#FFA500");
                                ApplicantSignupPage.IsVisibleEmailIdFrame = false;
                                ApplicantSignupPage.IsvisibleFrameStepThree = true;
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
                        // A null result shows the verification-error text here, not the generic
                        // processing text used by the phone version.
                        Utility.AlertMethod(MELVAVEL.AlertText, MELVAVEL.TextErrorVerificationmessage);
                    }
                }
                else
                {
                    Utility.AlertMethod(MELVAVEL.NetworkErrorText, MELVAVEL.NetworkErrorMessageText);
                }
            }
            catch (Exception ex)
            {
                Microsoft.AppCenter.Crashes.Crashes.TrackError(ex);
            }
            finally
            {
                ApplicantSignupPage.IsLoading = false;
            }
        }
        /// <summary>
        /// Upload From Gallery
        /// </summary>
        /// <returns></returns>
        public async Task UploadFromGallery()
        {
            try
            {
                ApplicantSignupPage.IsLoading = true;
                var image = await Microsoft.Maui.Media.MediaPicker.PickPhotoAsync();
                var extension = System.IO.Path.GetExtension(image.FileName);

                var imagePath = image.FullPath;


                byte[] bytes = File.ReadAllBytes(image.FullPath);
                ApplicantSignupPage.UploadResume = bytes;
                if (image != null)
                {
                    ApplicantSignupPage.FileName = image.FileName;
                    ApplicantSignupPage.IsVisibleGreenTick = true;
                }
            }
            catch (Exception ex)
            {
                Microsoft.AppCenter.Crashes.Crashes.TrackError(ex);
            }
            finally
            {
                ApplicantSignupPage.IsLoading = false;
            }
        }
        /// <summary>
        /// Checks the last frame in a fixed order: licence pair, vehicle pair, Experience,
        /// TransportationName, Weight, UnloadingExperience. Only the first failure shows an alert,
        /// and the result is false. A thrown exception is logged and also returns false, so
        /// SubmitLastFrame sends nothing.
        /// </summary>
        public bool ValidateLastPage()
        {
            try
            {
                bool valid = true;
                
                // Each yes/no pair passes when either of its two boxes is true.
                if(YesCheckedForLicensed==false && NoCheckedForLicensed == false)
                {
                    Utility.AlertMethod(MELVAVEL.AlertText, MELVAVEL.TextErrorLicesed);
                    valid = false;
                }
                else if(YesCheckedForVechile==false && NocheckedForVechile == false)
                {
                    Utility.AlertMethod(MELVAVEL.AlertText, MELVAVEL.TextErrorVechile);
                    valid = false;
                }

                else if (Experience == null)
                {
                    Utility.AlertMethod(MELVAVEL.AlertText, MELVAVEL.TextErrorunloading);
                    valid = false;
                }
               
                else if (TransportationName == null)
                {
                    Utility.AlertMethod(MELVAVEL.AlertText, MELVAVEL.TextErrortransportation);
                    valid = false;
                }
                else if(Weight==null)
                {
                    Utility.AlertMethod(MELVAVEL.AlertText, MELVAVEL.TextErrorWeight);
                    valid = false;
                }
                else if(UnloadingExperience==null)
                {
                    Utility.AlertMethod(MELVAVEL.AlertText, MELVAVEL.TextErrorunloading);
                    valid = false;
                }
                return valid;
            }
            catch (Exception ex)
            {
                Microsoft.AppCenter.Crashes.Crashes.TrackError(ex);
                return false;
            }
        }
        #endregion
        #region GetMethods

        /// <summary>
        /// Get Details of AllTab
        /// </summary>
        /// <returns></returns>
        public async Task GetDetailsOfAllTab()
        {
            try
            {
                ApplicantSignupPage.IsLoading = true;
                GetSalutation();
                GetCommunication();
                GetCountries();
                GetWorkPermissionList();
                GetQuestionAns();
                GetTransporatation();
                GetExperienceTime();
                GetWeighttype();
                await GetPrefrences();

            }
            catch (Exception ex)
            {
                Microsoft.AppCenter.Crashes.Crashes.TrackError(ex);
            }
            finally
            {
                ApplicantSignupPage.IsLoading = false;
            }
        }
        /// <summary>
        /// Get Salutation
        /// </summary>

        public void GetSalutation()
        {
            try
            {
                ApplicantSignupPage.IsLoading = true;
                ApplicantSignupPage.SalutationList = new ObservableCollection<string>
                       {MELVAVELResource.Mr,MELVAVELResource.Mrs,MELVAVELResource.Ms,MELVAVELResource.Professor,MELVAVELResource.Dr};
            }
            catch (Exception ex)
            {
                Microsoft.AppCenter.Crashes.Crashes.TrackError(ex);
            }
            finally
            {
                ApplicantSignupPage.IsLoading = false;
            }
        }
        /// <summary>
        /// Builds TransportationList from the three resource strings that the TransportationName
        /// setter compares against.
        /// </summary>
        public void GetTransporatation()
        {
            try
            {
                ApplicantSignupPage.IsLoading = true;
                ApplicantSignupPage.TransportationList = new ObservableCollection<string>
                       {MELVAVELResource.Car,MELVAVELResource.Public,MELVAVELResource.Other};
            }
            catch (Exception ex)
            {
                Microsoft.AppCenter.Crashes.Crashes.TrackError(ex);
            }
            finally
            {
                ApplicantSignupPage.IsLoading = false;
            }
        }
        /// <summary>
        /// Seven choices, Zero through Six, built from resources. The Experience setter maps them
        /// to ids 0 to 6 when the resources resolve to "0" through "5+".
        /// </summary>
        public void GetExperienceTime()
        {
            try
            {
                ApplicantSignupPage.IsLoading = true;
                ApplicantSignupPage.ExperienceList = new ObservableCollection<string>
                       {MELVAVELResource.Zero,MELVAVELResource.One,MELVAVELResource.Two, MELVAVELResource.Three, MELVAVELResource.Four, MELVAVELResource.Five, MELVAVELResource.Six,};
            }
            catch (Exception ex)
            {
                Microsoft.AppCenter.Crashes.Crashes.TrackError(ex);
            }
            finally
            {
                ApplicantSignupPage.IsLoading = false;
            }
        }

        /// <summary>
        /// Loads the shift preference items and sorts them into day, afternoon and graveyard lists
        /// by the second word of each ShiftName. The three lists replace the model's lists only
        /// after every item has been sorted. An exception part-way through therefore leaves the
        /// previous lists in place.
        /// </summary>
        public async Task GetPrefrences()
        {
            try
            {
                ApplicantSignupPage.IsLoading = true;
                // With no connection, the preference lists are not assigned and the network alert
                // appears during start-up.
                if (Utility.CheckConnection() == true)
                {
                    var result = await Utility.ApplicantServiceProvider.GetPreferences();
                    if (result != null)
                    {
                        if (result != null)
                        {
                            var Day = new ObservableCollection<PrefrencesModel>();
                            var Afternoon = new ObservableCollection<PrefrencesModel>();
                            var Graveyard = new ObservableCollection<PrefrencesModel>();
                            foreach (PrefrencesModel model in result.Data)
                            {
                                // Split(' ')[1] takes the second space-separated word, so a
                                // ShiftName whose second word is Day goes to the Day list. A name
                                // whose second word is none of the three cases is dropped. A name
                                // with no space throws, and the catch block ends the loop.
                                var name = model.ShiftName.Split(' ')[1];
                                switch (name)
                                {
                                    case "Day":
                                        Day.Add(model);
                                        break;
                                    case "Afternoon":
                                        Afternoon.Add(model);
                                        break;
                                    case "Graveyard":
                                        Graveyard.Add(model);
                                        break;
                                }
                            }
                            ApplicantSignupPage.PreferencesDayList = Day;
                            ApplicantSignupPage.PreferencesAfternoonList = Afternoon;
                            ApplicantSignupPage.PreferencesGraveyardList = Graveyard;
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
                Microsoft.AppCenter.Crashes.Crashes.TrackError(ex);
            }
            finally
            {
                ApplicantSignupPage.IsLoading = false;
            }
        }

        /// <summary>
        /// Six weight ranges from resources; the Weight setter turns each text into a WeightId from
        /// 1 to 6.
        /// </summary>
        public void GetWeighttype()
        {
            try
            {
                ApplicantSignupPage.IsLoading = true;
                ApplicantSignupPage.WeightList = new ObservableCollection<string>
                {MELVAVELResource.OnetoTwenty,MELVAVELResource.tweentyonetoFourty,MELVAVELResource.fourtyonetosix,MELVAVELResource.SixonetoEighty,MELVAVELResource.eightplus,MELVAVELResource.All};
            }
            catch (Exception ex)
            {
                Microsoft.AppCenter.Crashes.Crashes.TrackError(ex);
            }
            finally
            {
                ApplicantSignupPage.IsLoading = false;
            }
        }
        /// <summary>
        /// Two entries, USA first. Unlike most of the list builders, this one leaves IsLoading
        /// untouched.
        /// </summary>
        public void GetWorkPermissionList()
        {
            try
            {
                ApplicantSignupPage.WorkPermissionList = new ObservableCollection<string> { MELVAVELResource.IamLegallyallowedtoworkinUSA, MELVAVELResource.IamLegallyallowedtoworkinCANADA };
            }
            catch (Exception ex)
            {
                Microsoft.AppCenter.Crashes.Crashes.TrackError(ex);
            }
        }
        /// <summary>
        /// QuestionList holds the names of five SocialListType members produced by Enum.ToString,
        /// so the picker shows text such as Instagram or Indeed.
        /// </summary>
        public void GetQuestionAns()
        {
            try
            {
                ApplicantSignupPage.IsLoading = true;
                ApplicantSignupPage.QuestionList = new ObservableCollection<string>
                {SocialListType.Instagram.ToString(),SocialListType.Facebook.ToString(),SocialListType.LinkedIn.ToString(),SocialListType.Website.ToString(),SocialListType.Indeed.ToString()
            };

            }
            catch (Exception ex)
            {
                Microsoft.AppCenter.Crashes.Crashes.TrackError(ex);
            }
            finally
            {
                ApplicantSignupPage.IsLoading = false;
            }
        }
        /// <summary>
        /// Getting User Name from Api
        /// </summary>
        /// <returns>string</returns>
        public async Task GetUserName()
        {
            try
            {
                ApplicantSignupPage.IsLoading = true;
                if (Utility.CheckConnection() == true)
                {
                    var result = await Utility.ApplicantServiceProvider.GetCreateUserName(ApplicantSignupPage.FirstName, ApplicantSignupPage.LastName);
                    if (result != null)
                    {
                        switch (result.Code)
                        {
                            case 200:
                                // This value is what SaveRegistrationPage puts in the request's
                                // userName field.
                                ApplicantSignupPage.UserName = result.Data;
                                await SaveRegistrationPage();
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
                        Utility.AlertMethod(MELVAVEL.AlertText, MELVAVEL.DefaultMessage);
                    }

                }
                else
                {
                    Utility.AlertMethod(MELVAVEL.NetworkErrorText, MELVAVEL.NetworkErrorMessageText);
                }
            }
            catch (Exception ex)
            {
                Microsoft.AppCenter.Crashes.Crashes.TrackError(ex);
            }
            finally
            {
                ApplicantSignupPage.IsLoading = false;
            }
        }
        /// <summary>
        /// Register As Employee
        /// </summary>
        public bool ValidateRegisterEmployee()
        {
            try
            {
                bool valid = true;
                bool isValidEmail = Utility.IsValidEmail(ApplicantSignupPage.EmailId);
                if (string.IsNullOrEmpty(Salutation))
                {
                    Utility.AlertMethod(MELVAVEL.AlertText, MELVAVEL.TextErrorSalutation);
                    valid = false;
                }
                else if (string.IsNullOrWhiteSpace(ApplicantSignupPage.FirstName))
                {
                    Utility.AlertMethod(MELVAVEL.AlertText, MELVAVEL.TextErrorFirstName);
                    valid = false;
                }
                else if (string.IsNullOrWhiteSpace(ApplicantSignupPage.LastName))
                {
                    Utility.AlertMethod(MELVAVEL.AlertText, MELVAVEL.TextErrorLastName);
                    valid = false;
                }
                else if (string.IsNullOrEmpty(ApplicantSignupPage.PhoneNumber))
                {
                    Utility.AlertMethod(MELVAVEL.AlertText, MELVAVEL.TextErrorPhoneNumber);
                    valid = false;
                }
                else if (string.IsNullOrWhiteSpace(ApplicantSignupPage.EmailId))
                {
                    Utility.AlertMethod(MELVAVEL.AlertText, MELVAVEL.TextErrorEmailID);
                    valid = false;
                }
                else if (!isValidEmail)
                {
                    Utility.AlertMethod(MELVAVEL.AlertText, MELVAVEL.TextErrorValidEmailId);
                    valid = false;
                }
                else if (string.IsNullOrEmpty(WorkPermission))
                {
                    Utility.AlertMethod(MELVAVEL.AlertText, MELVAVEL.TextErrorWorkPermission);
                    valid = false;
                }
                else if (string.IsNullOrEmpty(CommunicationMethod))
                {
                    Utility.AlertMethod(MELVAVEL.AlertText, MELVAVEL.TextErrorComuunication);
                    valid = false;
                }
                else
                if (string.IsNullOrEmpty(Country))
                {
                    Utility.AlertMethod(MELVAVEL.AlertText, MELVAVEL.TextErrorCountry);
                    valid = false;
                }
                else
                if (State == null)
                {
                    Utility.AlertMethod(MELVAVEL.AlertText, MELVAVEL.TextErrorState);
                    valid = false;
                }
                else if (string.IsNullOrEmpty(ApplicantSignupPage.Address))
                {
                    Utility.AlertMethod(MELVAVEL.AlertText, MELVAVEL.TextErrorAddress);
                    valid = false;
                }
                else if (string.IsNullOrEmpty(ApplicantSignupPage.City))
                {
                    Utility.AlertMethod(MELVAVEL.AlertText, MELVAVEL.TextErrorcity);
                    valid = false;
                }
                else if (string.IsNullOrWhiteSpace(ApplicantSignupPage.ZipCode))
                {
                    Utility.AlertMethod(MELVAVEL.AlertText, MELVAVEL.TextErrorZipCode);
                    valid = false;
                }
                else
                if (Country != null)
                {
                    // For Canada, the code must be exactly 6 characters and nothing else is
                    // checked: "A1B2C3" passes, and "A1B 2C3" fails on length. For any other
                    // country, it must be 5 characters and pass Utility.IsValidNumber: "12345"
                    // passes, and "1234" fails on length.
                    if (Country == "Canada")
                    {
                        if (ApplicantSignupPage.ZipCode.Length != 6)
                        {
                            Utility.AlertMethod(MELVAVEL.AlertText, MELVAVEL.TextErrorValidZipCode);
                            valid = false;
                        }
                    }
                    else
                        if (ApplicantSignupPage.ZipCode.Length != 5)
                    {
                        Utility.AlertMethod(MELVAVEL.AlertText, MELVAVEL.TextErrorValidZipCode);
                        valid = false;
                    }
                    else if (!Utility.IsValidNumber(ApplicantSignupPage.ZipCode))
                    {
                        Utility.AlertMethod(MELVAVEL.AlertText, MELVAVEL.TextErrorZipCode);
                        valid = false;
                    }
                }
                else if (string.IsNullOrEmpty(ApplicantSignupPage.Question))
                {
                    Utility.AlertMethod(MELVAVEL.AlertText, MELVAVEL.TextErrorQuestion);
                    valid = false;
                }
                return valid;
            }
            catch (Exception ex)
            {
                Microsoft.AppCenter.Crashes.Crashes.TrackError(ex);
                return false;
            }
        }
        /// <summary>
        /// Save RegistrationPage
        /// </summary>

        public async Task SaveRegistrationPage()
        {
            try
            {
                ApplicantSignupPage.IsLoading = true;
                if (ValidateRegisterEmployee())

                {
                    if (ApplicantSignupPage.PhoneNumber.Length == 14)
                    {
                        if (Utility.CheckConnection() == true)
                        {
                            ApplicantSignupPage.IsLoading = true;
                            // countryId comes from the Country setter and stateID from the
                            // selected StateModel. socialList takes QuestionId from the model, not
                            // the Question text.
                            var reqModel = new ApplicantRegistrationRequestModel
                            {
                                salutation = Salutation,
                                firstName = ApplicantSignupPage.FirstName,
                                lastName = ApplicantSignupPage.LastName,
                                contact1 = ApplicantSignupPage.PhoneNumber,
                                email = ApplicantSignupPage.EmailId,
                                countryID = countryId,
                                stateID = State.Value,
                                workPermission = WorkPermissionID,
                                communicationMethod = CommunicationMethod,
                                city = ApplicantSignupPage.City,
                                address1 = ApplicantSignupPage.Address,
                                postalCode = ApplicantSignupPage.ZipCode,
                                socialList = ApplicantSignupPage.QuestionId,
                                userName = ApplicantSignupPage.UserName
                            };

                            var result = await Utility.ApplicantServiceProvider.ApplicantRegistration(reqModel);
                            if (result != null)
                            {
                                switch (result.Code)
                                {
                                    case 200:
                                        //Showing success alert message
                                        ApplicantSignupPage.IsLoading = true;
                                        Utility.AlertMethod(MELVAVEL.TextSuccess, MELVAVEL.TextRegistration);
                                        ApplicantSignupPage.Step1BgColor = Microsoft.Maui.Graphics.Color.FromArgb("#008000");
                                        ApplicantSignupPage.Step2BgColor = Microsoft.Maui.Graphics.Color.FromArgb("#FFA500");
                                        // These literals choose which verification frame appears.
                                        // A CommunicationMethod with any other text shows the
                                        // select-method alert, but the applicant id is still
                                        // stored below.
                                        switch (CommunicationMethod)
                                        {
                                            case "Email":
                                                ApplicantSignupPage.EmailIdVerify = ApplicantSignupPage.EmailId;
                                                ApplicantSignupPage.IsVisibleDeatilsFrame = false;
                                                ApplicantSignupPage.IsVisibleEmailIdFrame = true;
                                                ApplicantSignupPage.IsLoading = false;
                                                break;
                                            case "Phone Number":
                                                ApplicantSignupPage.PhoneNumberVerify = ApplicantSignupPage.PhoneNumber;
                                                ApplicantSignupPage.IsVisibleDeatilsFrame = false;
                                                ApplicantSignupPage.IsVisiblePhoneNumberFrame = true;
                                                ApplicantSignupPage.IsLoading = false;
                                                break;
                                            case "Both":
                                                ApplicantSignupPage.EmailIdVerify = ApplicantSignupPage.EmailId;
                                                ApplicantSignupPage.PhoneNumberVerify = ApplicantSignupPage.PhoneNumber;
                                                ApplicantSignupPage.IsVisibleDeatilsFrame = false;
                                                ApplicantSignupPage.EmailIdAndPhoneNumberFrame = true;
                                                ApplicantSignupPage.IsLoading = false;
                                                break;
                                            default:
                                                Utility.AlertMethod(MELVAVEL.AlertText, MELVAVEL.SelectCommMethText);
                                                break;
                                        }

                                        // Whatever frame was chosen, the language button and the
                                        // later frames are hidden. The ApplicantId returned in
                                        // Data is kept for the later resend, preference and final
                                        // submit calls.
                                        ApplicantSignupPage.IsLanguageButttonVisible = false;
                                        ApplicantSignupPage.IsvisibleFrameStepThree = false;
                                        ApplicantSignupPage.IsVisibleLastFrame = false;
                                        var obj = new Object();
                                        obj = result.Data;
                                        // Convert.ToString turns the returned Data into text; for
                                        // example, a numeric id 42 becomes "42".
                                        ApplicantSignupPage.ApplicantId = Convert.ToString(obj);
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
                                Utility.AlertMethod(MELVAVEL.AlertText, MELVAVEL.DefaultMessage);
                            }
                        }
                        else
                        {
                            Utility.AlertMethod(MELVAVEL.NetworkErrorText, MELVAVEL.NetworkErrorMessageText);
                        }
                    }
                    else
                    {
                        Utility.AlertMethod(MELVAVEL.AlertText, MELVAVEL.EnterValidPhoneNumText);
                    }


                }
            }
            catch (Exception ex)
            {
                Microsoft.AppCenter.Crashes.Crashes.TrackError(ex);
            }
            finally
            {
                ApplicantSignupPage.IsLoading = false;
            }
        }
        /// <summary>
        /// Get Shift
        /// </summary>
        public void GetShift()
        {
            try
            {
                ApplicantSignupPage.IsLoading = true;
                ApplicantSignupPage.TimeList = new ObservableCollection<string>
                {"Full Time","Part Time"};
            }
            catch (Exception ex)
            {
                Microsoft.AppCenter.Crashes.Crashes.TrackError(ex);
            }
            finally
            {
                ApplicantSignupPage.IsLoading = false;
            }
        }
        /// <summary>
        /// ShiftList holds the three literals the Shift setter recognises, which keeps ShiftId
        /// mapping in step with the picker.
        /// </summary>
        public void GetShiftTime()
        {
            try
            {
                ApplicantSignupPage.IsLoading = true;
                ApplicantSignupPage.ShiftList = new ObservableCollection<string>
                {"Day shift","Afternoon shift","Graveyard shift"};
            }
            catch (Exception ex)
            {
                Microsoft.AppCenter.Crashes.Crashes.TrackError(ex);
            }
            finally
            {
                ApplicantSignupPage.IsLoading = false;
            }
        }
        /// <summary>
        /// Validate Step3
        /// </summary>
        /// <returns></returns>
        public bool ValidateStep3()
        {
            try
            {
                bool valid = true;
                if (string.IsNullOrEmpty(FullOrPartTime))
                {
                    Utility.AlertMethod(MELVAVEL.AlertText, MELVAVEL.TextErrorTime);
                    valid = false;
                }
                else if (string.IsNullOrEmpty(Shift))
                {
                    Utility.AlertMethod(MELVAVEL.AlertText, MELVAVEL.TextErrorShift);
                    valid = false;
                }
                return valid;
            }
            catch (Exception ex)
            {
                Microsoft.AppCenter.Crashes.Crashes.TrackError(ex);
                return false;
            }
        }
        /// <summary>
        /// Get StateType
        /// </summary>        
        public async Task GetStateType()
        {
            try
            {
                ApplicantSignupPage.IsLoading = true;
                if (Utility.CheckConnection() == true)
                {
                    var result = await Utility.ApplicantServiceProvider.GetStateNameByCountryId(countryId);
                    if (result != null)
                    {
                        switch (result.Code)
                        {
                            case 200:
                                ApplicantSignupPage.StateList = new ObservableCollection<StateModel>((IEnumerable<StateModel>)result.Data.Select(stateItem => new StateModel() { Text = stateItem.Text, Value = stateItem.Value }).ToList());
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

                }
                else
                {
                    Utility.AlertMethod(MELVAVEL.NetworkErrorText, MELVAVEL.NetworkErrorMessageText);
                }
            }
            catch (Exception ex)
            {
                Microsoft.AppCenter.Crashes.Crashes.TrackError(ex);
            }
            finally
            {
                ApplicantSignupPage.IsLoading = false;
            }
        }
        /// <summary>
        /// Get Communication 
        /// </summary>
        public void GetCommunication()
        {
            try
            {
                ApplicantSignupPage.CommunicationMethodList = new ObservableCollection<string>
            {MELVAVELResource.Email,
            MELVAVELResource.PhoneNumber,
            MELVAVELResource.Both};
            }
            catch (Exception ex)
            {
                Microsoft.AppCenter.Crashes.Crashes.TrackError(ex);
            }
        }
        /// <summary>
        /// Get Countries
        /// </summary>
        public void GetCountries()
        {
            try
            {
                // The Country setter compares against "Canada", so MELVAVELResource.Canada must
                // resolve to that text, or Canada is treated as the United States.
                ApplicantSignupPage.CountryList = new ObservableCollection<string>
            {MELVAVELResource.Canada,
            MELVAVELResource.UnitedStates,
            };
            }
            catch (Exception ex)
            {
                Microsoft.AppCenter.Crashes.Crashes.TrackError(ex);
            }
        }
        #endregion
    }
}
