/*
 * Backs an employee list screen: GetEmployeeList fetches a location's employees through
 * Utility.EmployeeServiceProvider and fills EmployeeListItemSource. For the "Admin" login type it
 * also shows or hides the add, edit and delete controls from the "Employees" entries of
 * Utility.InnerPermissionsList. Each row is given the view model's commands, so a tap on a row
 * comes back here with that EmpDatum as the parameter. Delete and resend-verification ask for
 * confirmation and then call DeleteEmployee or ResendVericationMail, and a successful delete
 * reloads the list for EmployeeListPage.LocationId. A 401 reply triggers a token refresh and a
 * retry, or sends the user back to the login page.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Microsoft.AppCenter.Crashes;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Storage;
using BELVEVAN.APIServices.APIModels.ResponseModels;
using BELVEVAN.Helper;
using BELVEVAN.View.CommonView;
using BELVEVAN.View.BranchAdminView;
using BELVEVAN.LanguageResources;
using BELVEVAN.View.SuperAdminView;

namespace BELVEVAN.ViewModel.BranchAdminViewModel
{
    /// <summary>
    /// Every property setter below calls OnPropertyChanged, which BindableObject supplies, so bound
    /// controls pick up each change.
    /// </summary>
    public class EmployeeListViewModel : BindableObject
    {
        #region Implementation
        /// <summary>
        /// Get Admin list Async
        /// </summary>
        public void GetEmpList()
        {
            IsLoading = true;
            // The location comes from the static EmployeeListPage.LocationId. GetEmployeeList sets
            // IsLoading itself and clears it in its own finally block.
            GetEmployeeList(EmployeeListPage.LocationId).ConfigureAwait(true);
            IsLoading = false;
        }

        /// <summary>
        /// Deletus Employee
        /// </summary>
        public async Task DeleteEmployee(int EmpId)
        {
            // Errors from the service call or the dialogs go to App Center through
            // Crashes.TrackError and are swallowed, so callers such as DeleteEmployeeCommand never
            // see an exception. The finally block clears IsLoading on every path.
            try
            {
                // When Utility.CheckConnection returns false, no request is made and only the
                // network-error alert is shown.
                if (Utility.CheckConnection())
                {
                    IsLoading = true;
                    DeleteCustomerOrderResponse res = null;
                    // A null response and any code other than 200 both end in the same generic
                    // processing alert.
                    res = await Utility.EmployeeServiceProvider.DeleteEmployee(EmpId);
                    if (res != null)
                    {
                        if (res.Code == 200)
                        {
                            // On success the Data text returned by the server is shown. The alert
                            // is awaited, so the refreshed list is requested only after the user
                            // dismisses it.
                            await Application.Current.MainPage.DisplayAlert(string.Empty, res.Data.ToString(), MELVAVEL.OKText);
                            // The reload uses the location held statically on EmployeeListPage
                            // rather than a value passed to this method.
                            await GetEmployeeList(EmployeeListPage.LocationId);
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
                Crashes.TrackError(ex);
            }
            finally
            {
                IsLoading = false;
            }
        }

        /// <summary>
        /// Send verification link To Email
        /// </summary>
        /// <param name="EmpId"></param>
        public async void ResendVericationMail(string EmpId)
        {
            // Follows the same connection check, response check and error tracking as
            // DeleteEmployee, but the list is not reloaded afterwards.
            try
            {
                if (Utility.CheckConnection())
                {
                    DeleteCustomerOrderResponse res = null;
                    // The id is the employee's userID string, taken from SendVerificationCommand.
                    // It is not the numeric employeeID that delete and edit use.
                    res = await Utility.EmployeeServiceProvider.ResendVerificationMail(EmpId);
                    if (res != null)
                    {
                        if (res.Code == 200)
                        {
                            Utility.AlertMethod(string.Empty, res.Data.ToString());
                            IsLoading = true;
                            IsLoading = false;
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
                Crashes.TrackError(ex);
            }
        }

        /// <summary>
        /// Get Admin list
        /// </summary>
        public async Task GetEmployeeList(int locationId)
        {
            // The whole body is guarded: any exception is tracked and IsLoading is cleared in
            // finally. If Utility.CheckConnection returns false, the method returns without an
            // alert and leaves the current collection as it was.
            try
            {
                if (Utility.CheckConnection())
                {
                    IsLoading = true;
                    // A fresh empty collection replaces the old one before the request is sent, so
                    // the bound list clears at once. It stays empty when the reply is null or
                    // carries no data.
                    EmployeeListItemSource = new ObservableCollection<EmpDatum>();
                    EmployeeListResponse res = await Utility.EmployeeServiceProvider.GetEmployeeList(locationId);
                    if (res != null)
                    {
                        // Only codes 200 and 401 are handled. Any other code leaves the new
                        // collection empty and shows no alert.
                        switch (res.code)
                        {
                            case 200:
                                // When data.data is null, IsEmployee keeps its previous value even
                                // though the collection is now empty.
                                if (res.data.data != null)
                                {
                                    IsLoading = true;
                                    foreach (EmpDatum item in res.data.data)
                                    {
                                        // Permissions are applied only for the "Admin" login type.
                                        // For other types, each item keeps the IsVisibleDeleteIcon
                                        // and IsEditIconVisible values from the response, and
                                        // IsVisibleAddButton is left alone with its default of
                                        // true.
                                        if (Preferences.Get("LoginType", string.Empty) == "Admin")
                                        {
                                            // Every control starts hidden and is turned on only
                                            // when a permission grants it. Example: an "Employees"
                                            // entry with the values AddOnly and EditOnly leaves
                                            // the add button and this row's edit icon visible and
                                            // its delete icon hidden. The permission list is the
                                            // same for every row, so all rows end with the same
                                            // flags.
                                            IsVisibleAddButton = false;
                                            item.IsVisibleDeleteIcon = false;
                                            item.IsEditIconVisible = false;
                                            // InnerListForPermission is rebuilt for each row, so
                                            // after the loop it holds the values gathered for the
                                            // last row. If several entries have Menus equal to
                                            // "Employees", all their values are added, and any one
                                            // of them can switch a control on.
                                            InnerListForPermission = new List<string>();
                                            foreach (var itemss in Utility.InnerPermissionsList)
                                            {
                                                IsLoading = true;
                                                if (itemss.Menus == "Employees")
                                                {
                                                    foreach (var assign in itemss.Values)
                                                    {
                                                        InnerListForPermission.Add(assign);
                                                        switch (assign)
                                                        {
                                                            // Values other than these three are still recorded
                                                            // in InnerListForPermission but change no
                                                            // visibility.
                                                            case "AddOnly":
                                                                IsVisibleAddButton = true;
                                                                break;
                                                            case "DeleteOnly":
                                                                item.IsVisibleDeleteIcon = true;
                                                                break;
                                                            case "EditOnly":
                                                                item.IsEditIconVisible = true;
                                                                break;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        // Each row stores the view model's commands. Commands that
                                        // are rebuilt on every read give each row its own Command
                                        // instance, while CommandEmployeeView and
                                        // CommandEarninghistory are one shared instance.
                                        item.CommandAddViewDocument = AddViewDocumentCommand;
                                        item.CommandDeleteEmployee = DeleteEmployeeCommand;
                                        item.CommandSendVerification = SendVerificationCommand;
                                        item.CommandEditEmployee = CommandEmployeeView;
                                        item.CommandEmployeeEarnHistory = CommandEarninghistory;
                                        // Each row gets the opposite of the view model's flag.
                                        // That flag starts as false, so by default every row shows
                                        // its send-verification control.
                                        item.IsVisbleSendVerification = !IsVisbleSendVerification;
                                        EmployeeListItemSource.Add(item);
                                    }
                                    // IsEmployee is true only when no row was added. Example: a
                                    // reply whose data list is empty sets it to true.
                                    IsEmployee = EmployeeListItemSource.Count > 0 ? false : true;
                                }
                                break;

                            case 401:
                                // A 401 reply leads to a token refresh through
                                // Utility.ServiceProvider.RefreshToken, after the connection is
                                // checked again.
                                if (Utility.CheckConnection())
                                {
                                    LoginResponse res2 = null;
                                    res2 = await Utility.ServiceProvider.RefreshToken();
                                    // A null refresh reply, or one with a code other than 200,
                                    // replaces the app's whole navigation stack with a new login
                                    // page.
                                    if (res2 != null)
                                    {
                                        if (res2.Code == 200)
                                        {
                                            // The list is requested again through this method, so
                                            // the repeated response fills the collection.
                                            await GetEmployeeList(locationId);
                                        }
                                        else
                                        {
                                            Application.Current.MainPage = new NavigationPage(new View.LoginView.LoginPage());
                                        }
                                    }
                                    else
                                    {
                                        Application.Current.MainPage = new NavigationPage(new View.LoginView.LoginPage());
                                    }
                                }
                                else
                                {
                                    // Unlike the first check, losing the connection at this point
                                    // does show the network-error alert.
                                    Utility.AlertMethod(MELVAVEL.NetworkErrorText, MELVAVEL.NetworkErrorMessageText);
                                }
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            finally
            {
                // On a retried call this runs after the nested call's own finally, which has
                // already cleared the flag once.
                IsLoading = false;
            }
        }
        #endregion

        #region Variable Declaration
        /// <summary>
        /// These are the backing fields for the bindable properties below. isVisibleAddButton
        /// starts as true, so the add button shows until the Admin permission pass in
        /// GetEmployeeList hides it.
        /// </summary>
        private List<string> innerListForPermission;
        private bool isVisibleAddButton = true;
        private bool isRefreshing;
        private bool isLoading;
        private bool isEmployee;
        private bool isVisbleSendVerification;
        private bool isAddressPopupVisible;
        private string employeeSearchTextComm;
        private bool isAddDocumentVisible;
        private bool isAddDocumentVisible2;
        private ObservableCollection<EmpDatum> employeeListItemSource;
        /// <summary>
        /// These are the backing fields for the commands. Only commandEmployeeView,
        /// commandEarninghistory and addDocumentsCommand are reused across reads; the others are
        /// replaced with a new Command each time their property is read.
        /// </summary>
        private Command commandEmployeeView, commandEarninghistory, addViewDocumentCommand, addEmployeeCommand, deleteEmployeeCommand, sendVerificationCommand, addDocumentsCommand;
        #endregion

        #region Public Properties
        public List<EmpDatum> LstTextSender { get; set; }
        public List<EmpDatum> LstEmployee { get; set; }
        /// <summary>
        /// Holds the raw permission values that GetEmployeeList gathered for the "Employees" menu.
        /// The setter raises a change notification, but the later Add calls on the list do not.
        /// </summary>
        public List<string> InnerListForPermission
        {
            get
            {
                return innerListForPermission;
            }
            set
            {
                innerListForPermission = value;
                OnPropertyChanged(nameof(InnerListForPermission));
            }
        }


        /// <summary>
        /// Starts as true. Only for the Admin login type does GetEmployeeList set it to false and
        /// then back to true when AddOnly is granted.
        /// </summary>
        public bool IsVisibleAddButton
        {
            get
            {
                return isVisibleAddButton;
            }
            set
            {
                isVisibleAddButton = value;
                OnPropertyChanged(nameof(IsVisibleAddButton));
            }
        }

        public bool IsRefreshing
        {
            get { return isRefreshing; }
            set
            {
                isRefreshing = value;
                OnPropertyChanged(nameof(IsRefreshing));
            }
        }

        /// <summary>
        /// The busy flag is written by the loading methods and by most commands before and after
        /// their work. This setter, like every other setter here, raises a notification even when
        /// the value does not change.
        /// </summary>
        public bool IsLoading
        {
            get { return isLoading; }
            set
            {
                isLoading = value;
                OnPropertyChanged(nameof(IsLoading));
            }
        }

        /// <summary>
        /// Set by GetEmployeeList: true after a load that added no rows.
        /// </summary>
        public bool IsEmployee
        {
            get { return isEmployee; }
            set
            {
                isEmployee = value;
                OnPropertyChanged(nameof(IsEmployee));
            }
        }

        /// <summary>
        /// Read only in GetEmployeeList, where each row receives its opposite.
        /// </summary>
        public bool IsVisbleSendVerification
        {
            get { return isVisbleSendVerification; }
            set
            {
                isVisbleSendVerification = value;
                OnPropertyChanged(nameof(IsVisbleSendVerification));
            }
        }

        /// <summary>
        /// Visible Or Hide Address Input PopUp
        /// </summary>
        public bool IsAddressPopupVisible
        {
            get { return isAddressPopupVisible; }
            set
            {
                isAddressPopupVisible = value;
                OnPropertyChanged(nameof(IsAddressPopupVisible));
            }
        }

        /// <summary>
        /// Employee Search Comm Property For Filter
        /// </summary>
        public string EmployeeSearchTextComm
        {
            get { return employeeSearchTextComm; }
            set
            {
                employeeSearchTextComm = value;
                OnPropertyChanged(nameof(EmployeeSearchTextComm));
            }
        }

        public bool IsAddDocumentVisible
        {
            get { return isAddDocumentVisible; }
            set
            {
                isAddDocumentVisible = value;
                OnPropertyChanged(nameof(IsAddDocumentVisible));
            }
        }

        public bool IsAddDocumentVisible2
        {
            get { return isAddDocumentVisible2; }
            set
            {
                isAddDocumentVisible2 = value;
                OnPropertyChanged(nameof(IsAddDocumentVisible2));
            }
        }

        /// <summary>
        /// Employee List Property
        /// </summary>
        public ObservableCollection<EmpDatum> EmployeeListItemSource
        {
            // GetEmployeeList replaces this collection on each load instead of clearing it, so the
            // setter's notification is what moves bound views to the new collection.
            get { return employeeListItemSource; }
            set
            {
                employeeListItemSource = value;
                OnPropertyChanged(nameof(EmployeeListItemSource));
            }
        }

        #endregion

        #region Command Region
        /// <summary>
        /// Back Command Property
        /// </summary>
        public Command BackCommand
        {
            get
            {
                // A new Command is built on every read of this property. A branch admin gets a
                // dashboard pushed onto the stack; a super admin goes back to the dashboard at the
                // stack's root.
                return new Command(async () =>
                {
                    IsLoading = true;
                    // The LoginType preference is read the same way as in GetEmployeeList, so a
                    // missing or empty value counts as non-Admin.
                    if (Preferences.Get("LoginType", string.Empty) == "Admin")
                    {
                        await Application.Current.MainPage.Navigation.PushAsync(new BranchAdminDashboard());
                    }
                    else
                    {
                        await Application.Current.MainPage.Navigation.PopToRootAsync();
                    }
                    IsLoading = false;
                });
            }
        }

        /// <summary>
        /// Menu Order PopUp Page Appearing
        /// </summary>
        public Command CommandEmployeeView
        {
            get
            {
                // Created on the first read and then reused, so every row's edit command is the
                // same instance. The tapped row's EmpDatum arrives as req.
                if (commandEmployeeView == null)
                {
                    commandEmployeeView = new Command(async req =>
                    {
                        IsLoading = true;
                        // IsLoading is raised before the 500 ms wait, so the indicator is shown
                        // during the wait and during navigation.
                        await Task.Delay(500);
                        try
                        {
                            // If the parameter is not an EmpDatum, navigation is skipped without
                            // any alert.
                            if (req is EmpDatum UserDetail)
                            {
                                // Opens the edit page with the row's employeeID and 2, while
                                // AddEmployeeCommand opens the same page with 0 and 1.
                                await Application.Current.MainPage.Navigation.PushAsync(new EmployeeEditPage(UserDetail.employeeID, 2));
                            }
                        }
                        catch (Exception ex)
                        {
                            Crashes.TrackError(ex);
                        }
                        IsLoading = false;
                    });
                }
                return commandEmployeeView;
            }
        }

        /// <summary>
        /// To Show  EarningHistory 
        /// </summary>
        public Command CommandEarninghistory
        {
            get
            {
                // Built once and reused, like CommandEmployeeView.
                if (commandEarninghistory == null)
                {
                    commandEarninghistory = new Command(async req =>
                    {
                        IsLoading = true;
                        await Task.Delay(500);
                        try
                        {
                        }
                        catch (Exception ex)
                        {
                            Crashes.TrackError(ex);
                        }
                        IsLoading = false;
                    });
                }
                return commandEarninghistory;
            }
        }

        /// <summary>
        /// To Show add or view documents popup
        /// </summary>
        public Command AddViewDocumentCommand
        {
            get
            {
                // Rebuilt on every read. Rows filled by GetEmployeeList keep the instance they
                // received at that time.
                addViewDocumentCommand = new Command(async param =>
                {
                    try
                    {
                        IsLoading = true;
                        if (param is EmpDatum UserDetail)
                        {
                            // Opens the document list for the tapped row's employeeID.
                            await Application.Current.MainPage.Navigation.PushAsync(new DocumentListPage(UserDetail.employeeID));
                        }
                        IsLoading = false;
                    }
                    catch (Exception ex)
                    {
                        Crashes.TrackError(ex);
                    }
                    finally
                    {
                        IsLoading = false;
                    }
                });
                return addViewDocumentCommand;
            }
        }

        /// <summary>
        /// To Navigate AddEmployee Page
        /// </summary>
        public Command AddEmployeeCommand
        {
            get
            {
                addEmployeeCommand = new Command(async param =>
                {
                    try
                    {
                        IsLoading = true;
                        // Opens EmployeeEditPage with 0 and 1, where the edit command passes a
                        // real employeeID and 2.
                        await Application.Current.MainPage.Navigation.PushAsync(new EmployeeEditPage(0, 1));
                        IsLoading = false;
                    }
                    catch (Exception ex)
                    {
                        Crashes.TrackError(ex);
                    }
                    finally
                    {
                        IsLoading = false;
                    }
                });
                return addEmployeeCommand;
            }
        }

        /// <summary>
        /// To Delete Admin
        /// </summary>
        public Command DeleteEmployeeCommand
        {
            get
            {
                // Rebuilt on every read, like AddViewDocumentCommand.
                deleteEmployeeCommand = new Command(async param =>
                {
                    try
                    {
                        if (Utility.CheckConnection())
                        {
                            IsLoading = true;
                            // DisplayAlert with two buttons returns true for the first one (OK),
                            // so the delete runs only after confirmation. Choosing Cancel only
                            // clears IsLoading.
                            if (await Application.Current.MainPage.DisplayAlert(MELVAVEL.AlertText, MELVAVEL.TextDeleteEmployee, MELVAVEL.OKText, MELVAVEL.TextCancel))
                            {
                                if (param is EmpDatum UserDetail)
                                {
                                    // DeleteEmployee checks the connection again, shows its own
                                    // result alert and reloads the list on success.
                                    await DeleteEmployee(UserDetail.employeeID);
                                }
                            }
                            IsLoading = false;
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
                        IsLoading = false;
                    }
                });
                return deleteEmployeeCommand;
            }
        }

        /// <summary>
        /// To Send Verification Email
        /// </summary>
        public Command SendVerificationCommand
        {
            get
            {
                sendVerificationCommand = new Command(async param =>
                {
                    try
                    {
                        if (Utility.CheckConnection())
                        {
                            IsLoading = true;
                            // Uses the same confirmation pattern as the delete command: the mail
                            // is requested only when the user presses OK.
                            if (await Application.Current.MainPage.DisplayAlert(MELVAVEL.AlertText, MELVAVEL.TextVerification, MELVAVEL.OKText, MELVAVEL.TextCancel))
                            {
                                if (param is EmpDatum UserDetail)
                                {
                                    // ResendVericationMail returns void, so the command goes on to
                                    // clear IsLoading without waiting for the request. That method
                                    // shows its own alerts and tracks its own errors.
                                    ResendVericationMail(UserDetail.userID);
                                }
                            }
                            IsLoading = false;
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
                        IsLoading = false;
                    }
                });
                return sendVerificationCommand;
            }
        }

        /// <summary>
        /// Documents Command Property
        /// </summary>
        public Command AddDocumentsCommand
        {
            get
            {
                // Created once and reused. It only sets IsAddDocumentVisible to true, and nothing
                // in this class sets it back to false.
                return addDocumentsCommand ?? (addDocumentsCommand = new Command((req) =>
                {
                    try
                    {
                        IsLoading = true;
                        IsAddDocumentVisible = true;
                        IsLoading = false;
                    }
                    catch (Exception ex)
                    {
                        Crashes.TrackError(ex);
                    }
                    finally
                    {
                        IsLoading = false;
                    }
                }));
            }
        }
        #endregion
    }
}
