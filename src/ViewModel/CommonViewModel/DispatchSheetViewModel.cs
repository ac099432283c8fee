/*
 * Backs a dispatch sheet screen. It loads branches for the logged-in role, then loads customers
 * and a dated list of dispatches for the chosen branch and customer. It also drives popups for
 * viewing, removing and assigning employees on an order, and for emailing about an order. The role
 * stored under the LoginType preference decides in the constructor which branch list loads and
 * which picker shows. Picking a branch or customer sets LocationId or CompanyID and reloads the
 * sheet. Row commands copy IDs from the tapped item into properties that the service methods then
 * read, and most loaders are started without being awaited and manage IsLoading themselves.
 */
using BELVEVAN.APIServices.APIModels.RequestModels;
using BELVEVAN.APIServices.APIModels.ResponseModels;
using BELVEVAN.Helper;
using Microsoft.AppCenter.Crashes;
using Microsoft.Maui.Graphics;
using System.Collections.ObjectModel;

namespace BELVEVAN.ViewModel.CommonViewModel
{
    /// <summary>
    /// Every bindable property raises OnPropertyChanged after storing its value, so the UI
    /// refreshes on each assignment, even when the new value equals the old one.
    /// </summary>
    public class DispatchSheetViewModel : BindableObject
    {
        /// <summary>
        /// Shows the branch picker filled by GetAllBranch; the constructor sets it only for the
        /// SuperAdmin login type. AdminBranchPicker below is the matching flag for the Admin login
        /// type.
        /// </summary>
        bool superAdminBranchList;
        public bool SuperAdminBranchList
        {
            get => superAdminBranchList;
            set
            {
                superAdminBranchList = value;
                OnPropertyChanged();
            }
        }
        bool adminBranchPicker;
        public bool AdminBranchPicker
        {
            get => adminBranchPicker;
            set
            {
                adminBranchPicker = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Copied from the tapped order in ViewassignedEmployeeCommand and read by
        /// GetassignedEmployee, where a value of 4 changes the icons for employees whose request
        /// status is 1.
        /// </summary>
        public int OrderStatusID { get; set; }
        /// <summary>
        /// Rebuilt by GetUnassignedEmployees as the numbers 1 through Ordercount, and shared by
        /// every employee row as its choice of container counts.
        /// </summary>
        public List<int> CountainerCountList { get; set; }
        public int Ordercount { get; set; }
        /// <summary>
        /// Sent as the branch ID to the customer and dispatch sheet requests; it is set only by the
        /// two branch setters.
        /// </summary>
        public int LocationId { get; set; }
        /// <summary>
        /// Sent as the customer ID with the sheet request and the mail request. It is written by
        /// CustomerSelected and also overwritten by GetEmailFromOrderId.
        /// </summary>
        public int CompanyID { get; set; }
        /// <summary>
        /// Passed as the search term to GetUnassignedEmployees; nothing in this class assigns it.
        /// </summary>
        public string EmployeeSearchText { get; set; }

        string emailto;

        public string Emailto
        {
            get => emailto;
            set
            {
                emailto = value;
                OnPropertyChanged();
            }
        }
        string emailcc;
        public string EmailCc

        {
            get => emailcc;
            set
            {
                emailcc = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// Filled from the last employee row returned by GetUnassignedEmployees and sent with the
        /// assignment request, so it keeps its previous value when that list is empty.
        /// </summary>
        public int SelectedOrderLocationID { get; set; }
        /// <summary>
        /// The order being assigned, copied from the tapped row in ViewUnassignedCommand and used
        /// both to load candidates and to save the assignment.
        /// </summary>
        public int SelectedOrderID { get; set; }
        public int EmployeeId { get; set; }
        public int OrderAssignmentRequestId { get; set; }
        /// <summary>
        /// Sent to the container type request; nothing in this class sets it, so it stays false
        /// unless assigned from outside.
        /// </summary>
        public bool IsSelectedOrderAccepted { get; set; }
        /// <summary>
        /// Starts at today's date, and nothing in this class changes it afterwards.
        /// </summary>
        DateTime endMaximumDate = DateTime.Today;
        public DateTime EndMaximumDate
        {
            get => endMaximumDate;
            set
            {
                endMaximumDate = value;
                OnPropertyChanged();
            }
        }

        int orderid;
        /// <summary>
        /// Shared by three flows: the email popup, the assigned employee list, and employee
        /// removal. Each command that opens one of these flows overwrites it from the tapped row
        /// first.
        /// </summary>
        public int OrderIdForAssignedEmployee
        {
            get => orderid;
            set
            {
                orderid = value;
                OnPropertyChanged();
            }
        }

        bool isEmployeeNamePopup;
        public bool IsEmployeeNamePopup
        {
            get => isEmployeeNamePopup;
            set
            {
                isEmployeeNamePopup = value;
                OnPropertyChanged();
            }
        }
        bool isvisiblesendemailpopup;
        public bool Isvisiblesendemailpopup
        {
            get => isvisiblesendemailpopup;
            set
            {
                isvisiblesendemailpopup = value;
                OnPropertyChanged();
            }
        }

        bool dateSelectionPopup;
        public bool DateSelectionPopup
        {
            get => dateSelectionPopup;
            set
            {
                dateSelectionPopup = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// Held as text in the current culture's format and parsed back with Convert.ToDateTime
        /// when the sheet loads. StartDate and EndDate are initialised at almost the same moment,
        /// so the start-not-after-end check normally passes on the first load.
        /// </summary>
        string startDate = DateTime.Now.ToString();
        public string StartDate
        {
            get => startDate;
            set
            {
                startDate = value;
                OnPropertyChanged();
            }
        }
        string endDate = DateTime.Now.ToString();

        public string EndDate
        {
            get => endDate;
            set
            {
                endDate = value;
                OnPropertyChanged();
            }
        }

       

        bool isEmployeeListPopup;

        public bool IsEmployeeListPopup
        {
            get => isEmployeeListPopup;
            set
            {
                isEmployeeListPopup = value;
                OnPropertyChanged();
            }
        }
        ObservableCollection<UnassignedEmployeesData> employeeListItemSource;
        public ObservableCollection<UnassignedEmployeesData> EmployeeListItemSource
        {
            // The getter creates an empty collection on first read, so callers never get null. A
            // later assignment replaces the whole collection and raises a change notification.
            get => employeeListItemSource = employeeListItemSource ?? new ObservableCollection<UnassignedEmployeesData>();
            set
            {
                employeeListItemSource = value;
                OnPropertyChanged();
            }
        }
        ObservableCollection<EmployeeData> employeeListItem;
        public ObservableCollection<EmployeeData> EmployeeListItem
        {
            // Also created lazily on first read. GetassignedEmployee swaps in a new sorted
            // instance while it fills the list.
            get => employeeListItem = employeeListItem ?? new ObservableCollection<EmployeeData>();
            set
            {
                employeeListItem = value;
                OnPropertyChanged();
            }
        }


        bool isRefreshing;
        public bool IsRefreshing
        {
            get => isRefreshing;
            set
            {
                isRefreshing = value;
                OnPropertyChanged();
            }
        }
        bool iscustomerPickerEnabled;
        public bool IscustomerPickerEnabled
        {
            get => iscustomerPickerEnabled;
            set
            {
                iscustomerPickerEnabled = value;
                OnPropertyChanged();
            }
        }

        bool isStartSearchButton;
        public bool IsStartSearchButton
        {
            get => isStartSearchButton;
            set
            {
                isStartSearchButton = value;
                OnPropertyChanged();
            }
        }
        bool isCenterSearchButton;
        public bool IsCenterSearchButton
        {
            get => isCenterSearchButton;
            set
            {
                isCenterSearchButton = value;
                OnPropertyChanged();
            }
        }
        bool isSearchbarVisible;
        public bool IsSearchbarVisible
        {
            get => isSearchbarVisible;
            set
            {
                isSearchbarVisible = value;
                OnPropertyChanged();
            }
        }
        ObservableCollection<DispatchList> dispatchSheetItemSource;
        public ObservableCollection<DispatchList> DispatchSheetItemSource
        {
            // Created on first read and then kept. GetDispatachSheetList clears and refills this
            // same instance rather than replacing it.
            get => dispatchSheetItemSource = dispatchSheetItemSource ?? new ObservableCollection<DispatchList>();
            set
            {
                dispatchSheetItemSource = value;
                OnPropertyChanged();
            }
        }

        bool isDispatchSheetNoRecordLabel;
        public bool IsDispatchSheetNoRecordLabel
        {
            get => isDispatchSheetNoRecordLabel;
            set
            {
                isDispatchSheetNoRecordLabel = value;
                OnPropertyChanged();
            }
        }
        ObservableCollection<CompanyList> customerList;

        /// <summary>
        /// Unlike the list properties above, this one is not created lazily and stays null until
        /// GetCustomerByLocationId succeeds.
        /// </summary>
        public ObservableCollection<CompanyList> CustomerList
        {
            get => customerList;
            set
            {
                customerList = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// Setting a customer immediately reloads the sheet for that customer. A null value (the
        /// picker clears it when a branch without customers is chosen) gives CompanyID 0.
        /// </summary>
        CompanyList customerSelected;
        public CompanyList CustomerSelected
        {
            get => customerSelected;
            set
            {
                customerSelected = value;
                // The sheet reload is async void and is not awaited. The setter finishes and
                // notifies before the dispatches arrive.
                CompanyID = Convert.ToInt32(CustomerSelected?.Value);
                GetDispatachSheetList();
                OnPropertyChanged();
            }
        }
        bool isLoading;
        public bool IsLoading
        {
            get => isLoading;
            set
            {
                isLoading = value;
                OnPropertyChanged();
            }
        }

        Branches branchSelected;
        /// <summary>
        /// Setting a branch enables the customer picker and starts two loads: one for that branch's
        /// customers and one for the dispatch sheet. Neither load is awaited.
        /// </summary>
        public Branches BranchSelected
        {
            get => branchSelected;
            set
            {
                branchSelected = value;
                if (BranchSelected != null)
                {
                    IscustomerPickerEnabled = true;
                }
                // Value is converted to the branch ID; for example, a Value of "7" gives
                // LocationId 7.
                LocationId = Convert.ToInt32(BranchSelected.Value);
                GetCustomerByLocationId().ConfigureAwait(true);
                // CompanyID is not reset here, so this request uses whatever customer ID CompanyID
                // holds at that moment, which is 0 until a customer has been chosen.
                GetDispatachSheetList();
               
                OnPropertyChanged();
            }
        }

        ObservableCollection<Branches> branchList;
        public ObservableCollection<Branches> BranchList
        {
            get => branchList;
            set
            {
                branchList = value;
                OnPropertyChanged();
            }
        }
        BranchList adminbranchSelected;
        /// <summary>
        /// Same flow as BranchSelected, for the Admin role's branch type, which stores its ID in a
        /// lowercase value member.
        /// </summary>
        public BranchList AdminBranchSelected
        {
            get => adminbranchSelected;
            set
            {
                adminbranchSelected = value;
                if (AdminBranchSelected != null)
                {
                    IscustomerPickerEnabled = true;
                }
                LocationId = Convert.ToInt32(AdminBranchSelected.value);
                GetCustomerByLocationId().ConfigureAwait(true);
                GetDispatachSheetList();
                OnPropertyChanged();
            }
        }

        ObservableCollection<BranchList> adminbranchList;
        public ObservableCollection<BranchList> AdminBranchList
        {
            get => adminbranchList;
            set
            {
                adminbranchList = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// Each screen instance reads the role once, and the role picks which picker is shown and
        /// which branch request runs. A login type other than SuperAdmin or Admin shows neither
        /// picker and loads no branches.
        /// </summary>
        public DispatchSheetViewModel()
        {
            if (Preferences.Get("LoginType", string.Empty) == "SuperAdmin")
            {
                SuperAdminBranchList = true;
               // The task is started but not awaited, so the constructor returns while branches
               // load. Errors are caught and tracked inside GetAllBranch.
               GetAllBranch().ConfigureAwait(true);
            }
            else if (Preferences.Get("LoginType", string.Empty) == "Admin")
            {
                AdminBranchPicker = true;
               GetassignedBranch().ConfigureAwait(true);
            }
            // Until a search succeeds, the no-record label is shown. The search button starts in
            // the centre position and the search bar starts hidden.
            IsDispatchSheetNoRecordLabel = true;
            IsStartSearchButton = false;
            IsCenterSearchButton = true;
            IsSearchbarVisible = false;
        }

        Command refreshCommand;
        /// <summary>
        /// The command is built once and cached in refreshCommand, whereas most commands below
        /// build a new Command each time their property is read.
        /// </summary>
        public Command RefreshCommand
        {
            get
            {
                return refreshCommand = refreshCommand ?? new Command(() =>
                {
                    try
                    {
                        if (Utility.CheckConnection())
                        {
                            IsRefreshing = true;
                            // GetDispatachSheetList is async void, so IsRefreshing returns to
                            // false as soon as that call reaches its first await, not when the
                            // rows arrive.
                            GetDispatachSheetList();
                            IsRefreshing = false;
                        }
                        else
                        {
                            Utility.AlertMethod(LanguageResources.MELVAVEL.NetworkErrorText, LanguageResources.MELVAVEL.NetworkErrorMessageText);
                        }
                    }
                    catch (Exception ex)
                    {
                        Crashes.TrackError(ex);
                    }
                    finally
                    {
                        // This runs even when the device is offline and the alert path is taken.
                        IsLoading = false;
                    }
                });
            }
        }
        public Command BackCommand
        {
            get => new Command(async () =>
            {
                IsLoading = true;
                await Application.Current.MainPage.Navigation.PopAsync();
                IsLoading = false;
            });
        }
        public Command SendmailCommand
        {
            get => new Command(async () =>
            {
                IsLoading = true;
                await Sendmailtoemployee();
                IsLoading = false;
            });
        }
        /// <summary>
        /// The tapped row arrives as the command parameter and must be a DispatchList; any other
        /// type makes itemdata null, and reading orderId then throws.
        /// </summary>
        public Command SendMailIconCommand
        {
            get => new Command((param) =>
            {
                IsLoading = true;
                var itemdata = param as DispatchList;
                OrderIdForAssignedEmployee = itemdata.orderId;
                // The lookup is not awaited, so IsLoading is cleared right after the popup opens
                // while the email fields are still being fetched.
                GetEmailFromOrderId().ConfigureAwait(true);
                IsLoading = false;
            });
        }
        public Command ViewassignedEmployeeCommand
        {
            // The old names are cleared first, so names from a previous order do not show while
            // the new list loads. IsLoading stays true until GetassignedEmployee clears it in its
            // finally block.
            get => new Command((param) =>
            {
                IsLoading = true;
                EmployeeListItem.Clear();
                var itemdata = param as DispatchList;
                OrderStatusID = itemdata.orderStatusID;
                OrderIdForAssignedEmployee = itemdata.orderId;
                // Uses both values stored just above: OrderIdForAssignedEmployee selects the
                // order, and OrderStatusID steers the icon rules.
                GetassignedEmployee();
            });
        }
        public Command DateSelectionCommand
        {
            get => new Command(() =>
            {
                IsLoading = true;
                // Hides the no-record label while the date popup is open. GetDispatachSheetList
                // sets the label again when a load finishes.
                IsDispatchSheetNoRecordLabel = false;
                DateSelectionPopup = true;
                IsLoading = false;

            });
        }
        public Command IsCustomerListOpenCommand
        {
            // Shows only the branch selection alert and changes no state.
            get => new Command(() =>
            {
                IsLoading = true;
                Utility.AlertMethod(LanguageResources.MELVAVEL.AlertText, LanguageResources.MELVAVEL.BranchSelectionText);
                IsLoading = false;
            });
        }
        public Command ViewUnassignedCommand
        {
            // The order's container count sets how many choices each employee gets for container
            // count. For example, a containersCount of 3 offers 1, 2 and 3.
            get => new Command((param) =>
            {
                IsLoading = true;
                var itemdata = param as DispatchList;
                Ordercount = itemdata.containersCount;
                SelectedOrderID = itemdata.orderId;
                IsEmployeeListPopup = true;
                // The popup is already visible when this load starts, and the rows fill in once
                // both requests return.
                GetUnassignedEmployees().ConfigureAwait(true);
                IsLoading = false;
            });
        }
        public Command CloseAssignEmployeePopupCommand
        {
            get => new Command(() =>
            {
                IsLoading = true;
                IsEmployeeListPopup = false;
                IsLoading = false;
            });
        }
        public Command CloseDateSelectionPopup
        {
            get => new Command(() =>
            {
                IsLoading = true;
                DateSelectionPopup = false;
                // Closing the popup discards the chosen range: both dates return to the current
                // time, so the next load covers that moment only.
                StartDate = DateTime.Now.ToString();
                EndDate = DateTime.Now.ToString();
                IsLoading = false;
            });
        }
        public Command CloseEmployeeListPopup
        {
            get => new Command(() =>
            {
                IsLoading = true;
                IsEmployeeNamePopup = false;
                IsLoading = false;
            });
        }
        public Command CloseMailCommand
        {
            get => new Command(() =>
            {
                IsLoading = true;
                Isvisiblesendemailpopup = false;
                IsLoading = false;
            });
        }
        public Command SearchCommand
        {
            // Requires a branch for the current role before loading. With any other login type the
            // command does nothing.
            get => new Command(() =>
            {
                if (Preferences.Get("LoginType", string.Empty) == "SuperAdmin")
                {
                    if (BranchSelected == null)
                    {
                        Utility.AlertMethod(LanguageResources.MELVAVEL.AlertText, LanguageResources.MELVAVEL.BranchSelectionText);
                        return;
                    }
                    GetDispatachSheetList();
                }
                else if (Preferences.Get("LoginType", string.Empty) == "Admin")
                {
                    if (AdminBranchSelected == null)
                    {
                        Utility.AlertMethod(LanguageResources.MELVAVEL.AlertText, LanguageResources.MELVAVEL.BranchSelectionText);
                        return;
                    }
                    GetDispatachSheetList();
                }
            });
        }
        public Command DeleteEmployeeCommand
        {
            // Stores the row's request ID and employee ID for DeleteEmployeeName, which reads them
            // together with OrderIdForAssignedEmployee. IsLoading is cleared by that method's
            // finally block.
            get => new Command((param) =>
            {
                IsLoading = true;
                var itemdata = param as EmployeeData;
                OrderAssignmentRequestId = itemdata.orderAssignmentRequestID;
                EmployeeId = itemdata.employeeId;
                DeleteEmployeeName();
            });
        }
        Command saveAssignedEmployeeCommand;
        public Command SaveAssignedEmployeeCommand
        {
            get
            {
                // A new Command is built and stored in the field on every read of this property.
                return saveAssignedEmployeeCommand = new Command(async () =>
                {
                    try
                    {
                        IsLoading = true;
                        List<AssignOrderEmployeeModel> selectedEmployeeList = new List<AssignOrderEmployeeModel>();
                        // Every checked row is validated in order, and the first row missing a
                        // container type or a count stops the whole save with an alert, so nothing
                        // is sent. For example, with two checked rows where the second has count
                        // 0, the first row is never submitted on its own. Rows whose request was
                        // already sent start checked, so they are included again.
                        foreach (var item in EmployeeListItemSource)
                        {
                            if (item.isItemChecked)
                            {
                                if (item.selectedContainerType == null)
                                {
                                    Utility.AlertMethod(LanguageResources.MELVAVEL.AlertText, LanguageResources.MELVAVEL.TextSelectContainerType);
                                    return;
                                }
                                if (item.selectedContainerCount == 0)
                                {
                                    Utility.AlertMethod(LanguageResources.MELVAVEL.AlertText, LanguageResources.MELVAVEL.TextMinimumContainerCount);
                                    return;
                                }
                                // containerId is the container's value parsed as a number. Solo
                                // or Team comes from the job-type checkbox.
                                selectedEmployeeList.Add(new AssignOrderEmployeeModel { id = item.employeeID, containerId = Convert.ToInt32(item.selectedContainerType.value), count = item.selectedContainerCount, type = item.IsSoloJobTypeChecked ? "Solo" : "Team", note = item.employeeNote });
                            }
                        }
                        // An empty selection shows the select-an-employee alert instead of calling
                        // the service.
                        if (selectedEmployeeList.Count != 0)
                        {
                            var result = await Utility.ServiceProvider.AssignOrderToEmployees(SelectedOrderID, SelectedOrderLocationID, selectedEmployeeList);
                            // A false result leaves the popup open and shows no message. In every
                            // case, including the early returns above, the finally block clears
                            // IsLoading.
                            if (result)
                            {
                                Utility.AlertMethod(LanguageResources.MELVAVEL.TextThankyou, LanguageResources.MELVAVEL.OrderReqestText);
                                IsEmployeeListPopup = false;
                            }
                        }
                        else
                        {
                            Utility.AlertMethod(LanguageResources.MELVAVEL.AlertText, LanguageResources.MELVAVEL.TextSelectanEmployee);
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
            }
        }
        Command commandReset;
        public Command ResetCommand
        {
            // Cached like RefreshCommand. Both dates are set to the current time, so the range
            // check in GetDispatachSheetList passes on the next load.
            get => commandReset = commandReset ?? new Command(() =>
            {
                try
                {
                    IsLoading = true;
                    StartDate = DateTime.Now.ToString();
                    EndDate = DateTime.Now.ToString();
                }
                catch (Exception ex)
                {
                    Crashes.TrackError(ex);
                }
                IsLoading = false;
            });
        }
        /// <summary>
        /// Fills the email popup for the order in OrderIdForAssignedEmployee. It has no finally
        /// block and does not clear IsLoading itself; SendMailIconCommand does that.
        /// </summary>
        public async Task GetEmailFromOrderId()
        {
            try
            {

                IsLoading = true;
                // The popup opens before the request is made, so it still appears with the
                // previous addresses if the lookup fails.
                Isvisiblesendemailpopup = true;
                var result = await Utility.ServiceProvider.GetEmaildeatils(OrderIdForAssignedEmployee);
                Emailto = result.data.emailto;
                EmailCc = result.data.emailcc;
                // Overwrites the customer ID with the order's company, and Sendmailtoemployee
                // sends that value. The sheet keeps using the new CompanyID on later reloads as
                // well.
                CompanyID = result.data.companyID;
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }

        }
        /// <summary>
        /// Loads the employees who can take SelectedOrderID and the container types for that order,
        /// then prepares each row for the assignment popup. It needs Ordercount and SelectedOrderID
        /// to be set first, as ViewUnassignedCommand does.
        /// </summary>
        public async Task GetUnassignedEmployees()
        {
            try
            {
                IsLoading = true;
                var employeeListResponse = await Utility.BranchDashboardServiceProvider.GetUnassignedEmployees(EmployeeSearchText, SelectedOrderID);
                // A new list is built on each call. When Ordercount is 0 the list is empty, so no
                // count can be chosen.
                CountainerCountList = new List<int>();
                for (var i = 1; i <= Ordercount; i++)
                {
                    CountainerCountList.Add(i);
                }
                var containerTypeListResponse = await Utility.BranchDashboardServiceProvider.GetContainerTypeList(SelectedOrderID, IsSelectedOrderAccepted);
                // The ObservableCollection constructor runs the Select at once, so every row is
                // prepared before the loop below.
                EmployeeListItemSource = new ObservableCollection<UnassignedEmployeesData>(employeeListResponse.data.Select(x =>
                {
                    x.containerCountList = CountainerCountList;
                    x.containerTypeList = containerTypeListResponse.data.containers;
                    // With exactly one container type, it is preselected. Otherwise the type whose
                    // value, read as a number, equals the employee's containerId is chosen. If
                    // none matches, the type stays null and saving is blocked for that row.
                    x.selectedContainerType = containerTypeListResponse.data.containers.Count == 1 ? containerTypeListResponse.data.containers.FirstOrDefault() : containerTypeListResponse.data.containers.Where(y => Convert.ToInt32(y.value) == x.containerId).FirstOrDefault();
                    // Rows whose request was already sent start checked and their checkbox is
                    // disabled. Rows that can still be picked start unchecked and enabled.
                    x.isItemChecked = x.isRequestSent;
                    // The count and job type are taken from the service row. The solo box is
                    // checked only when jobTypeId is 2.
                    x.selectedContainerCount = x.containerCount;
                    x.isCheckBoxEnabled = !x.isRequestSent;
                    x.IsSoloJobTypeChecked = x.jobTypeId == 2;
                    return x;
                }));
                // Each row overwrites the location, so the last row's locationID is the one sent
                // when the assignment is saved.
                foreach (var item in employeeListResponse.data)
                {
                    SelectedOrderLocationID = item.locationID;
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
        /// Replaces CustomerList with the customers of the branch in LocationId, copying only the
        /// text and value of each one. The branch setters start this without awaiting it.
        /// </summary>
        public async Task GetCustomerByLocationId()
        {
            try
            {
                if (Utility.CheckConnection())
                {
                    IsLoading = true;
                    var result = await Utility.ServiceProvider.GetAllCompanyByBranchId(LocationId);
                    // A null result leaves the previous customer list in place.
                    if (result != null)
                    {
                        CustomerList = new ObservableCollection<CompanyList>(result.Data.Select(a =>
                        new CompanyList { Text = a.Text, Value = a.Value }
                         ).ToList());
                    }
                }
                else
                {
                    Utility.AlertMethod(LanguageResources.MELVAVEL.NetworkErrorText, LanguageResources.MELVAVEL.NetworkErrorMessageText);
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
        /// Fills BranchList for the SuperAdmin picker. Unlike the loaders that follow, it never
        /// touches IsLoading.
        /// </summary>
        public async Task GetAllBranch()
        {
            try
            {
                if (Utility.CheckConnection())
                {
                    var result = await Utility.ServiceProvider.GetBranchForSuperAdmin();
                    if (result != null)
                    {
                        BranchList = new ObservableCollection<Branches>(result.data.Select(a =>
                                               new Branches { Text = a.Text, Value = a.Value }
                                               ).ToList());
                    }
                }
                else
                {
                    Utility.AlertMethod(LanguageResources.MELVAVEL.NetworkErrorText, LanguageResources.MELVAVEL.NetworkErrorMessageText);
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
        }
        /// <summary>
        /// Fills AdminBranchList from the branchList inside the response for the Admin picker. It
        /// also leaves IsLoading alone.
        /// </summary>
        public async Task GetassignedBranch()
        {
            try
            {
                if (Utility.CheckConnection())
                {
                    var result = await Utility.BranchServicesProvider.GetBranchForAdmin();
                    if (result != null)
                    {
                        AdminBranchList = new ObservableCollection<BranchList>(result.data.branchList.Select(a =>
                                               new BranchList { Text = a.Text, value = a.value }
                                               ).ToList());
                    }                   
                }
                else
                {
                    Utility.AlertMethod(LanguageResources.MELVAVEL.NetworkErrorText, LanguageResources.MELVAVEL.NetworkErrorMessageText);
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
        }
        /// <summary>
        /// Reloads the dispatch sheet for CompanyID and LocationId over the StartDate to EndDate
        /// range. It is async void, so callers cannot await it or see its errors. Exceptions,
        /// including date text that cannot be parsed, are tracked here instead.
        /// </summary>
        public async void GetDispatachSheetList()
        {
            try
            {
                // When the device is offline this method does nothing and shows no alert, unlike
                // the other loaders.
                if (Utility.CheckConnection())
                {
                    // Both dates are parsed in the current culture. A start later than the end
                    // shows the date error alert and leaves the current rows unchanged.
                    if(Convert.ToDateTime(EndDate) >= Convert.ToDateTime(StartDate))
                    {
                        IsLoading = true;
                        var result = await Utility.ServiceProvider.GetdispatchSheetDetails(CompanyID, LocationId, StartDate, EndDate);
                        if (result != null)
                        {
                            // The collection is cleared only after a non-null response arrives, so
                            // a failed call keeps the rows already shown.
                            if (DispatchSheetItemSource.Count >= 1)
                            {
                                DispatchSheetItemSource.Clear();
                            }
                            foreach (DispatchList item in result.data.dispatches)
                            {
                                DispatchSheetItemSource.Add(item);

                                // Status 3 and status 5 each get their own name colour, and every
                                // other status gets black.
                                if (item.orderStatusID == 3)
                                {
                                    item.CustomerNameColor = Color.FromArgb("#FFA500");
                                }
                                else if (item.orderStatusID == 5)
                                {
                                    item.CustomerNameColor = Color.FromArgb("#008000");
                                }
                                else
                                {
                                    item.CustomerNameColor = Color.FromArgb("#000000");
                                }
                                // The assign icon is shown for statuses 1, 2, 3, 4, 10, 11 and 12.
                                // Status 3 reaches the last branch because the colour chain above
                                // is a separate if. All other statuses keep the model's own value.
                                if (item.orderStatusID == 2)
                                {
                                    item.IsAssignEmployeeIconVisible = true;
                                }
                                else if (item.orderStatusID == 10)
                                {
                                    item.IsAssignEmployeeIconVisible = true;
                                }
                                else if (item.orderStatusID == 11)
                                {
                                    item.IsAssignEmployeeIconVisible = true;
                                }
                                else if (item.orderStatusID == 12)
                                {
                                    item.IsAssignEmployeeIconVisible = true;
                                }
                                else if (item.orderStatusID == 1)
                                {
                                    item.IsAssignEmployeeIconVisible = true;
                                }
                                else if (item.orderStatusID == 4)
                                {
                                    item.IsAssignEmployeeIconVisible = true;
                                }
                                else if( item.orderStatusID == 3)
                                {
                                    item.IsAssignEmployeeIconVisible = true;
                                }
                                // The add-note icon is shown only when the row has no note, either
                                // null or empty.
                                if (item.dispatchNote == null || item.dispatchNote == "") 
                                {
                                    item.IsVisibleAddnoteIcon = true;
                                }
                               
                            }
                            // Both branches close the date popup, so a successful date search
                            // always returns to the list. The no-record label is shown exactly
                            // when no rows came back.
                            if (DispatchSheetItemSource.Count == 0)
                            {
                                IsDispatchSheetNoRecordLabel = true;
                                DateSelectionPopup = false;
                            }
                            else
                            {
                                IsDispatchSheetNoRecordLabel = false;
                                DateSelectionPopup = false;
                            }
                        }
                    }
                    else
                    {
                        Utility.AlertMethod(LanguageResources.MELVAVEL.AlertText, LanguageResources.MELVAVEL.DateErrorText);
                    }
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
        /// Loads the employees assigned to OrderIdForAssignedEmployee and sets each one's name
        /// colour and icons from its request status, its checkout flag and OrderStatusID. It is
        /// async void and is called by ViewassignedEmployeeCommand and again after a removal.
        /// </summary>
        public async void GetassignedEmployee()
        {
            try
            {
                if (Utility.CheckConnection())
                {
                    IsLoading = true;
                    var result = await Utility.ServiceProvider.GetassignedEmployeeByOrderId(OrderIdForAssignedEmployee);
                    if (result != null)
                    {
                        // The list is cleared only after a non-null response, so a failed request
                        // leaves the previous names.
                        if (EmployeeListItem.Count >= 1)
                        {
                            EmployeeListItem.Clear();
                        }
                        foreach (EmployeeData item in result.data)
                        {
                            EmployeeListItem.Add(item);
                            // After each add, the property is replaced by a new collection sorted
                            // by employeeId. Rows are shared between the old and new collections,
                            // so the colour and icon changes made below still appear in the final
                            // list. For example, employee IDs arriving as 9 then 4 end up ordered
                            // 4, 9.
                            ObservableCollection<EmployeeData> orderedList = new ObservableCollection<EmployeeData>(EmployeeListItem.OrderBy(a => a.employeeId).ToList());
                            EmployeeListItem = orderedList;
                            // Request statuses 0, 1, 2 and 4 each get their own colour. Any other
                            // value keeps the model's colour.
                            switch (item.orderRequestStatus)
                            {
                                case 0:
                                    item.EmployeeNameColor = "#ffc107";
                                    break;
                                case 1:
                                    item.EmployeeNameColor = "#008000";
                                    break;
                                case 2:
                                    item.EmployeeNameColor = "#FF0000";
                                    break;
                                case 4:
                                    item.EmployeeNameColor = "#0000FF";
                                    break;
                            }
                            // The icon rules for checkout flags 0 and 1 are the same. Statuses 0,
                            // 2 and 4 show the delete icon. Status 1 shows the delete icon only
                            // when OrderStatusID is 4, and otherwise shows the single tick
                            // instead. Rows with any other checkout flag are left to the block
                            // below.
                            if (item.checkOutOrder == 0)
                            {
                                switch (item.orderRequestStatus)
                                {
                                    case 0:
                                        item.DeleteIcon = true;
                                        break;
                                    case 1:
                                        if (OrderStatusID == 4)
                                        {
                                            item.DeleteIcon = true;
                                            item.SingleTickIcon = false;
                                        }
                                        else
                                        {
                                            item.DeleteIcon = false;
                                            item.SingleTickIcon = true;
                                        }
                                        break;
                                    case 2:
                                        item.DeleteIcon = true;
                                        break;
                                    case 4:
                                        item.DeleteIcon = true;
                                        break;
                                }
                            }
                            if (item.checkOutOrder == 1)
                            {
                                switch (item.orderRequestStatus)
                                {
                                    case 0:
                                        item.DeleteIcon = true;
                                        break;
                                    case 1:
                                        if (OrderStatusID == 4)
                                        {
                                            item.DeleteIcon = true;
                                            item.SingleTickIcon = false;
                                        }
                                        else
                                        {
                                            item.DeleteIcon = false;
                                            item.SingleTickIcon = true;
                                        }
                                        break;
                                    case 2:
                                        item.DeleteIcon = true;
                                        break;
                                    case 4:
                                        item.DeleteIcon = true;
                                        break;
                                }
                            }
                            // This block runs only when the request status is 0, and then sets the
                            // delete icon whatever the checkout flag is. Because of the outer
                            // condition, only its case 0 can be reached.
                            var checkvalue = item.orderRequestStatus;
                            if (checkvalue.ToString() != null && item.orderRequestStatus == 0)
                            {
                                switch (item.orderRequestStatus)
                                {
                                    case 0:
                                        item.DeleteIcon = true;
                                        break;
                                    case 1:
                                        item.DeleteIcon = true;
                                        break;
                                    case 2:
                                        item.DeleteIcon = true;
                                        break;
                                    case 4:
                                        item.DeleteIcon = true;
                                        break;
                                }
                            }
                            // The popup opens inside the loop, so an empty employee list leaves it
                            // closed and shows no alert.
                            IsEmployeeNamePopup = true;
                        }
                    }
                    else
                    {
                        // The assigned-employee alert is shown only when the result itself is
                        // null.
                        Utility.AlertMethod(LanguageResources.MELVAVEL.AlertText, LanguageResources.MELVAVEL.AssignedEmpText);
                    }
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
        /// Removes one employee from the order, using the IDs stored by DeleteEmployeeCommand. The
        /// service's own message is shown, and the list is then reloaded.
        /// </summary>
        public async void DeleteEmployeeName()
        {
            try
            {
                if (Utility.CheckConnection())
                {
                    IsLoading = true;
                    var result = await Utility.ServiceProvider.DeleteEmployeeName(OrderAssignmentRequestId, OrderIdForAssignedEmployee, EmployeeId);
                    if (result != null)
                    {
                        Utility.AlertMethod(LanguageResources.MELVAVEL.TextThankyou, result.message);
                        // The reload is not awaited, so this method's finally block clears
                        // IsLoading while the reload may still be running. The reload then sets
                        // and clears IsLoading itself.
                        GetassignedEmployee();
                    }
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
        /// Sends the addresses from the popup fields along with CompanyID and the current order ID.
        /// The caller, SendmailCommand, awaits this method, so its own IsLoading reset comes after
        /// the request completes.
        /// </summary>
        public async Task Sendmailtoemployee()
        {
            try
            {
                if (Utility.CheckConnection())
                {
                    IsLoading = true;
                    // Emailto and EmailCc hold whatever the user left in the popup, starting from
                    // the values GetEmailFromOrderId loaded. They are not checked here before
                    // sending.
                    SendMailRequestModel sendMailRequestModel = new SendMailRequestModel{ emailto= Emailto, emailcc= EmailCc, companyId= CompanyID, orderid= OrderIdForAssignedEmployee};
                    var result = await Utility.ServiceProvider.SendMailToEmployee(sendMailRequestModel);
                    if (result != null)
                    {
                        // Only code 200 counts as success and closes the popup. Any other code
                        // shows the network error text. A null result shows nothing.
                        if (result.code == 200)
                        {
                            Utility.AlertMethod(LanguageResources.MELVAVEL.TextThankyou, result.message + ".");
                            Isvisiblesendemailpopup = false;
                        }
                        else
                        {
                            Utility.AlertMethod(LanguageResources.MELVAVEL.NetworkErrorText, LanguageResources.MELVAVEL.NetworkErrorMessageText);
                        }
                    }
                }
                else
                {
                    Utility.AlertMethod(LanguageResources.MELVAVEL.NetworkErrorText, LanguageResources.MELVAVEL.NetworkErrorMessageText);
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



    }
}
