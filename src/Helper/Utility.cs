using System.Collections.ObjectModel;
using System.Globalization;
using BELVEVAN.APIServices.APIModels.ResponseModels;
using BELVEVAN.APIServices.Interface;
using BELVEVAN.APIServices.Services;
using Plugin.Media;
using Plugin.Media.Abstractions;
using Microsoft.Maui.Networking;
using Microsoft.AppCenter.Crashes;
using Microsoft.Maui.Storage;
using System.Diagnostics;
using BELVEVAN.LanguageResources;
using System.Text.RegularExpressions;
using Microsoft.Maui.Controls;
namespace BELVEVAN.Helper
{
    /// <summary>
    /// Static holder for the signed-in session's flags, ids and permissions, plus lazily created
    /// service clients; every value lives for the whole process until overwritten.
    /// </summary>
    public class Utility
    {
        private static bool noShow;
        public static bool IsCustomerPickerVisible = false;

        public static string Applicantcode { get; set; }

        public static bool NoShow { get => noShow; set => noShow = value; }
        public static int ApplicantId { get; set; }
        public static int CompanyIdForConatiner { get; set; }

        public static int FileID { get; set; }
        public static int QuizId { get; set; }
        public static int ID { get; set; }
        public static int status { get; set; }
        public static string UserId { get; set; }
        public static int DocumentIdForSign { get; set; }
        public static int DocumentId { get; set; }

        public static int CompanyId { get; set; }
        public static int LocationId { get; set; }
        public static double ClosingBalance { get; set; }
        public static CultureInfo cultureInfo { get; set; }

        private static bool isSuperAdminLogin;
        public static bool IsSuperAdminLogin { get => isSuperAdminLogin; set => isSuperAdminLogin = value; }
        private static bool isExecutiveLogin;
        public static bool IsExecutiveLogin { get => isExecutiveLogin; set => isExecutiveLogin = value; }
        private static ObservableCollection<Userpermissiondetails> innerPermissionsList = new ObservableCollection<Userpermissiondetails>();

        public static ObservableCollection<Userpermissiondetails> InnerPermissionsList { get => innerPermissionsList; set => innerPermissionsList = value; }

        public static int i { get; set; }

        private static string employeeID;
        public static string EmployeeID { get => employeeID; set => employeeID = value; }
        private static bool isEmployeeLogin;
        public static bool IsEmployeeLogin { get => isEmployeeLogin; set => isEmployeeLogin = value; }
        private static bool isapplicantlogin;
        public static bool IsApplicantLogin { get => isapplicantlogin; set => isapplicantlogin = value; }

        /// <summary>
        /// Each service client below is created on first read and then reused; creation is not
        /// locked, so two threads reading at once may each build an instance.
        /// </summary>
        private static ILoginServices serviceProvider;
        public static ILoginServices ServiceProvider
        {
            get
            {
                if (serviceProvider == null)
                {
                    serviceProvider = new LoginServices();
                }
                return serviceProvider;
            }
        }

        private static IBranchServices branchServicesProvider;
        public static IBranchServices BranchServicesProvider
        {
            get
            {
                if (branchServicesProvider == null)
                {
                    branchServicesProvider = new BranchServices();
                }
                return branchServicesProvider;
            }
        }

        private static IEmployeeDashboardServices employeeDashboardServiceProvider;
        public static IEmployeeDashboardServices EmployeeDashboardServiceProvider
        {
            get
            {
                if (employeeDashboardServiceProvider == null)
                {
                    employeeDashboardServiceProvider = new EmployeeDashboardServices();
                }
                return employeeDashboardServiceProvider;
            }
        }

        private static IEmployeeServices employeeServiceProvider;
        public static IEmployeeServices EmployeeServiceProvider
        {
            get
            {
                if (employeeServiceProvider == null)
                {
                    employeeServiceProvider = new EmployeeServices();
                }
                return employeeServiceProvider;
            }
        }
        private static ICustomerServices customerServiceProvider;
        public static ICustomerServices CustomerServiceProvider
        {
            get
            {
                if (customerServiceProvider == null)
                {
                    customerServiceProvider = new CustomerServices();
                }
                return customerServiceProvider;
            }
        }

        private static IApplicantServices applicantServiceProvider;
        public static IApplicantServices ApplicantServiceProvider
        {
            get
            {
                if (applicantServiceProvider == null)
                {
                    applicantServiceProvider = new ApplicantServices();
                }
                return applicantServiceProvider;
            }
        }

        private static ICompanyDashboradServices companyDashboardServiceProvider;
        public static ICompanyDashboradServices CompanyDashboardServiceProvider
        {
            get
            {
                if (companyDashboardServiceProvider == null)
                {
                    companyDashboardServiceProvider = new CompanyDashboradServices();
                }
                return companyDashboardServiceProvider;
            }
        }
        private static IBranchAdminDashboardServices branchDashboardServiceProvider;

        public static IBranchAdminDashboardServices BranchDashboardServiceProvider
        {
            get
            {
                if (branchDashboardServiceProvider == null)
                {
                    branchDashboardServiceProvider = new BranchAdminDashboardServices();
                }
                return branchDashboardServiceProvider;
            }
        }

        private static IEmployeeEarningHistoryServices employeeEarningHistoryServiceProvider;
        public static IEmployeeEarningHistoryServices EmployeeEarningHistoryServiceProvider
        {
            get
            {
                if (employeeEarningHistoryServiceProvider == null)
                {
                    employeeEarningHistoryServiceProvider = new EmployeeEarningHistoryServices();
                }
                return employeeEarningHistoryServiceProvider;
            }
        }
        private static IExecutiveDashboardService executiveDashboardServiceProvider;
        public static IExecutiveDashboardService ExecutiveDashboardServiceProvider
        {
            get
            {
                if (executiveDashboardServiceProvider == null)
                {
                    executiveDashboardServiceProvider = new ExecutiveDashboardService();
                }
                return executiveDashboardServiceProvider;
            }
        }
        private static IEmployeeOrderServices employeeOrderServiceProvider;
        public static IEmployeeOrderServices EmployeeOrderServiceProvider
        {
            get
            {
                if (employeeOrderServiceProvider == null)
                {
                    employeeOrderServiceProvider = new EmployeeOrderServices();
                }
                return employeeOrderServiceProvider;
            }
        }

        private static ILoadOutHistoryServices employeeLoadOutProvider;
        public static ILoadOutHistoryServices EmployeeLoadOutProvider
        {
            get
            {
                if (employeeLoadOutProvider == null)
                {
                    employeeLoadOutProvider = new LoadOutHistoryServices();
                }
                return employeeLoadOutProvider;
            }
        }


        private static bool isBranchAdminLogin;
        public static bool IsBranchAdminLogin { get => isBranchAdminLogin; set => isBranchAdminLogin = value; }
        public static string BranchSelected { get; set; }
        private static bool employeeLogin;
        public static bool EmployeeLogin { get => employeeLogin; set => employeeLogin = value; }

        /// <summary>
        /// Returns the captured photo as bytes, or null if capture fails or is cancelled; errors
        /// are reported to App Center instead of thrown.
        /// </summary>
        public static async Task<byte[]> TakePhoto()
        {
            byte[] ImageBytes = null;


            try
            {
                await CrossMedia.Current.Initialize().ConfigureAwait(true);

                // The alert is not awaited and execution continues, so the capture call below
                // still runs and any failure there is caught below.
                if (!CrossMedia.Current.IsCameraAvailable || !CrossMedia.Current.IsTakePhotoSupported)
                {
                    AlertMethod(MELVAVEL.AlertText, "No camera available");

                }
                // A cancelled capture returns null, so reading the path below throws and the
                // method returns null.
                var file = await CrossMedia.Current.TakePhotoAsync(new StoreCameraMediaOptions
                {
                    SaveToAlbum = false,
                    Directory = "bellenor",
                    SaveMetaData = false,
                    Name = Guid.NewGuid().ToString() + "jpg",
                    PhotoSize = PhotoSize.Medium,
                }).ConfigureAwait(true);


                var imagename = file.Path.Split(new char[] { '/' }).LastOrDefault();
                var streamImage = file.GetStream();
                using var ms = new MemoryStream();
                await streamImage.CopyToAsync(ms).ConfigureAwait(true);
                ImageBytes = ms.ToArray();

                // The stream is copied into memory first so the bytes stay usable after the media
                // file is disposed.
                file.Dispose();
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex, null);
            }
            return ImageBytes;

        }
        /// <summary>
        /// Same contract as TakePhoto: bytes of the picked image, or null on cancel or error.
        /// </summary>
        public static async Task<byte[]> ChoosePhoto()
        {
            byte[] ImageBytes = null;
            try
            {
                await CrossMedia.Current.Initialize().ConfigureAwait(true);
                if (!CrossMedia.Current.IsTakePhotoSupported)
                {
                    AlertMethod(MELVAVEL.AlertText, "Feature Not Supported");
                }
                var file = await CrossMedia.Current.PickPhotoAsync(new PickMediaOptions
                {
                    PhotoSize = PhotoSize.Medium,
                }).ConfigureAwait(true);
                // Last() throws on an empty sequence, but Split always yields at least one
                // element, so only a null file ends up here in the catch.
                var imagename = file.Path.Split(new char[] { '/' }).Last();
                var streamImage = file.GetStream();
                using var ms = new MemoryStream();
                await streamImage.CopyToAsync(ms).ConfigureAwait(true);
                ImageBytes = ms.ToArray();

                file.Dispose();
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex, null);
            }
            return ImageBytes;
        }

        /// <summary>
        /// Parses the input, keeps only its time of day, and lists 49 half-hour labels from there,
        /// for example "9:00 AM" through "9:00 AM" on the next day.
        /// </summary>
        public static List<string> GetTimeSlotsStart(string startDate)
        {
            List<string> listTime = new List<string>();
            List<string> output = new List<string>();
            try
            {
                startDate = Convert.ToDateTime(startDate).ToString("h:mm tt");
                var totalRecords = 48;
                var staTime = Convert.ToDateTime(startDate);
                // The bound is inclusive, so the list has totalRecords + 1 entries.
                for (var i = 0; i <= totalRecords; i++)
                {
                    var time = staTime.ToString("h:mm tt");
                    staTime = staTime.AddMinutes(30);
                    // Labels are upper-cased so they match picker items regardless of culture
                    // casing of AM/PM.
                    listTime.Add(time.ToUpper());
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex, null);
            }
            return listTime;

        }

        /// <summary>
        /// Builds half-hour labels starting from an hour count measured from the arrival time to
        /// 4:30 later; returns an empty list on any parse failure.
        /// </summary>
        public static List<string> GetTimeSlotsStart(DateTime startDate)
        {
            string ApplicantArrivalTime = string.Empty;
            string StartStartTime = string.Empty;
            double diff = 0;
            var listTime = new List<string>();
            try
            {
                // The arrival time is round-tripped through this exact format so the difference
                // below ignores seconds.
                ApplicantArrivalTime = startDate.ToString("MM/dd/yyyy hh:mm tt");

                startDate = startDate.AddHours(4);
                startDate = startDate.AddMinutes(30);
                // The window is always 23:59:59 long, so toalMinutes is about 1440 and the
                // 150-minute check always passes.
                var interviewEndTime = startDate.AddHours(23).AddMinutes(59).AddSeconds(59);
                var difference = interviewEndTime.Subtract(startDate);
                var toalMinutes = difference.TotalMinutes;

                if (toalMinutes > 150)
                {
                    // For example 1439.98 / 30 rounds to 48 slots.
                    var RemainingTime = Convert.ToInt32(toalMinutes / 30);
                    DateTime time;
                    time = default(DateTime);
                    var diffecence = startDate - DateTime.ParseExact(ApplicantArrivalTime, "MM/dd/yyyy hh:mm tt", null);
                    var toalMinutesDiff = diffecence.TotalMinutes;
                    // The difference is always 270 minutes, so diff is 4.5 and the remainder is
                    // 30, giving the "4: 30" branch.
                    diff = toalMinutesDiff / 60;
                    if (toalMinutesDiff % 60 <= 30)
                    {
                        ApplicantArrivalTime = (Math.Floor(Convert.ToDecimal(diff)).ToString()) + ": 30";
                    }
                    else
                    {
                        ApplicantArrivalTime = (Math.Floor(Convert.ToDecimal(diff)).ToString()) + ": 00";
                    }
                    // Converting "4: 30" depends on the current culture's time parsing, and a
                    // failure here lands in the catch and yields an empty list.
                    time = Convert.ToDateTime(ApplicantArrivalTime);

                    for (var i = 0; i < RemainingTime; i++)
                    {
                        StartStartTime = time.ToString("h:mm tt");
                        time = time.AddMinutes(30);
                        listTime.Add(StartStartTime.ToUpper());
                    }
                }

            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex, null);
            }
            return listTime;

        }

        /// <summary>
        /// End-time choices start 2:30 after the given start and run for 20 half-hour steps; for
        /// example, starting at "9:00 AM" gives "11:30 AM" through "9:00 PM".
        /// </summary>
        public static List<string> GetTimeSlotsEnd(string startHour)
        {
            List<string> listTime = new List<string>();
            List<string> output = new List<string>();
            try
            {
                DateTime endHour = Convert.ToDateTime(startHour);

                endHour = endHour.AddHours(2);
                endHour = endHour.AddMinutes(30);
                startHour = endHour.ToString("h:mm tt");
                var totalRecords = 19;
                var staTime = Convert.ToDateTime(startHour);
                for (var i = 0; i <= totalRecords; i++)
                {
                    var time = staTime.ToString("h:mm tt");
                    staTime = staTime.AddMinutes(30);
                    listTime.Add(time.ToUpper());
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex, null);
            }
            return listTime;

        }

        /// <summary>
        /// Lists 48 half-hour labels beginning 30 minutes after startTime; endTime is parsed and
        /// must be valid, but it does not limit the list.
        /// </summary>
        public static List<string> GetTimeSlots(string startTime, string endTime)
        {
            List<string> listTime = new List<string>();
            try
            {
                string time_Start = string.Empty;
                string time_End = string.Empty;


                var dtStartTime = Convert.ToDateTime(startTime);
                dtStartTime = dtStartTime.AddMinutes(30);
                var time_StartTime = dtStartTime.ToString("hh:mm tt");

                var dtEndTime = Convert.ToDateTime(endTime);
                dtEndTime = dtEndTime.AddMinutes(30);
                time_End = dtEndTime.ToString("hh:mm tt");

                var start = Convert.ToDateTime(time_StartTime);
                var difference = start.Subtract(Convert.ToDateTime(time_End));
                var totalRecords = 47;
                var staTime = Convert.ToDateTime(time_StartTime);
                for (var i = 0; i <= totalRecords; i++)
                {
                    var time = staTime.ToString("h:mm tt");
                    staTime = staTime.AddMinutes(30);
                    listTime.Add(time.ToUpper());
                }
            }

            catch (Exception ex)
            {
                // Unlike the other helpers, failures here go only to the console, not to App
                // Center.
                Console.WriteLine(ex.StackTrace);
            }
            return listTime;

        }

        /// <summary>
        /// Only ASCII digits, at least one; an empty string returns false, and a null argument
        /// throws.
        /// </summary>
        public static bool IsValidNumber(string strValue)
        {
            const string strRegex = @"^[0-9]+$";
            return Regex.Match(strValue, strRegex).Success;
        }

        public static bool IsValidEmail(string emailid)
        {
            try
            {
                // Requires a word part of at least two characters after each dot.
                Regex regex = new Regex(@"^([\w\.\-]+)@([\w\-]+)((\.(\w){2,})+)$");
                if (regex.IsMatch(emailid))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
                return false;
            }
        }
        public static bool IsValidPassword(string password)
        {
            try
            {
                // Unanchored, so it matches any 6-20 character stretch with a digit, a lowercase
                // letter, an uppercase letter and a symbol; longer passwords still pass.
                Regex regex = new Regex(@"((?=.*\d)(?=.*[a-z])(?=.*[A-Z])(?=.*[\W_]).{6,20})");
                if (regex.IsMatch(password))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
                return false;
            }
        }
        /// <summary>
        /// Local preferences are cleared before the server call so the user is logged out on the
        /// device even if that call fails.
        /// </summary>
        public static async Task Logout()
        {
            try
            {
                Microsoft.Maui.Storage.Preferences.Remove("ResumeClicked");
                Microsoft.Maui.Storage.Preferences.Remove("ResumeTime");
                Microsoft.Maui.Storage.Preferences.Remove("LogedIn");
                Microsoft.Maui.Storage.Preferences.Remove("Isrememberme");
                InnerPermissionsList.Clear();
                await ServiceProvider.Logout();
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
        }
        /// <summary>
        /// Only formats the value with the resource format string; no time-zone conversion happens
        /// here.
        /// </summary>
        public static string ConvertUTCToLocal(DateTime dateTime)
        {
            var finalDate = string.Empty;
            try
            {
                finalDate = string.Format(MELVAVEL.TextTimeFormat, dateTime);
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            return finalDate;
        }

        /// <summary>
        /// Returns a fresh random id on every call, not a stored one.
        /// </summary>
        public static string GetClientId()
        {
            string clientID = string.Empty;
            try
            {
                clientID = Guid.NewGuid().ToString();

            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            return clientID;
        }

        public static string GetUserName()
        {
            string userName = string.Empty;
            try
            {
                userName = Microsoft.Maui.Storage.Preferences.Get("UserName", string.Empty);
                // Title-cases with en-US rules, so "JOHN SMITH" stays upper-case because all-caps
                // words are left unchanged.
                userName = new CultureInfo("en-US", false).TextInfo.ToTitleCase(userName);
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            return userName;
        }

        /// <summary>
        /// Returns minutes to add to local time to reach UTC, for example -330 for UTC+5:30; it
        /// uses the current offset, so daylight saving is included.
        /// </summary>
        public static int GetTimeZone()
        {
            int timeZoneOffset = 0;
            var dtTimeZone = string.Empty;
            try
            {

                timeZoneOffset = Convert.ToInt32(TimeZoneInfo.Local.GetUtcOffset(DateTime.Now).TotalMinutes);
                timeZoneOffset = timeZoneOffset * -1;


            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            return timeZoneOffset;
        }
        public static string GetAccessToken()
        {
            string token = string.Empty;
            try
            {
                token = Microsoft.Maui.Storage.Preferences.Get("AccessToken", string.Empty);

            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            return token;
        }
        public static bool CheckConnection()
        {
            bool networkStatus = true;

            // Only full internet access counts; constrained or local-only access is treated as
            // offline.
            if (Connectivity.NetworkAccess != NetworkAccess.Internet)
            {
                networkStatus = false;
            }
            return networkStatus;

        }

        /// <summary>
        /// async void: callers cannot await the dialog, and an exception here is not caught by a
        /// caller's try block.
        /// </summary>
        public static async void AlertMethod(string text, string message)
        {
            await Application.Current.MainPage.DisplayAlert(text, message, "Ok");
        }

        /// <summary>
        /// Accepts anything System.Net.Mail.MailAddress can parse, including display-name forms, so
        /// it is looser than IsValidEmail.
        /// </summary>
        public static bool IsEmailValid(string emailaddress)
        {
            try
            {
                var m = new System.Net.Mail.MailAddress(emailaddress);
                return true;
            }
            catch (FormatException fex)
            {
                Crashes.TrackError(fex);
                return false;
            }
            catch (ArgumentException aex)
            {
                Crashes.TrackError(aex);
                return false;
            }
        }

        /// <summary>
        /// Android-only: hides the soft keyboard for the focused view and then clears focus.
        /// </summary>
        public static void HideKeyboard()
        {
#if ANDROID
            if (Microsoft.Maui.ApplicationModel.Platform.AppContext.GetSystemService(Android.Content.Context.InputMethodService) is Android.Views.InputMethods.InputMethodManager imm)
            {
                var activity = Microsoft.Maui.ApplicationModel.Platform.CurrentActivity;

                if (activity != null)
                {
                    var windowToken = activity.CurrentFocus?.WindowToken;
                    // A null token when nothing has focus is passed straight through to the
                    // platform call.
                    imm.HideSoftInputFromWindow(windowToken, Android.Views.InputMethods.HideSoftInputFlags.None);
                }
                activity?.Window?.DecorView.ClearFocus();
            }
#endif
        }

    }
}
