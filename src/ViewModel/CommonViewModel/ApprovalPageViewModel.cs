/*
 * Loads billing orders from the branch service and lets the user narrow them by date range,
 * branch, customer, billing type and search text. The constructor starts LoadFilters without
 * awaiting it; that fills the branch and type pickers and then calls GetBillingOrders, which
 * Search, Reset and Process Bill also call to refresh the list. Choosing a branch clears the
 * customer choice and fetches that branch's customers. Every loaded row is handed this view
 * model's tick, customer and employee commands, so row taps come back here, and ticks go through
 * Tick, which writes to the server before changing the row. Each service path checks connectivity
 * first, raises IsLoading, reports failures by alert or crash tracking, and clears IsLoading in
 * its finally block.
 */
using BELVEVAN.APIServices.APIModels.RequestModels;
using BELVEVAN.APIServices.APIModels.ResponseModels;
using BELVEVAN.Helper;
using BELVEVAN.Model.EmployeeModel;
using Microsoft.AppCenter.Crashes;
using System.Collections.ObjectModel;
using System.Globalization;

namespace BELVEVAN.ViewModel.CommonViewModel
{
    /// <summary>
    /// Backs the billing approvals page (ApprovalsPage): the billing orders of a branch, customer,
    /// billing type and date range, their billable and payable ticks, Process Bill, and the
    /// employees of an order. Every call goes through IBranchServices.
    /// </summary>
    public class ApprovalPageViewModel : BindableObject
    {
        #region Properties
        /// <summary>
        /// One busy flag shared by every load. Each method clears it in finally, so when one method
        /// awaits another (LoadFilters or Process Bill calling GetBillingOrders), the inner call
        /// turns it off before the outer one ends.
        /// </summary>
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

        /// <summary>
        /// Shown by OpenFilterPopupCommand and hidden by ResetCommand and by SearchCommand, but
        /// only once the search's date check passes.
        /// </summary>
        bool isFilterPopupVisible;
        public bool IsFilterPopupVisible
        {
            get => isFilterPopupVisible;
            set
            {
                isFilterPopupVisible = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Replaced as a whole by LoadFilters. If the response has no branch list, it keeps its
        /// previous value, which is null before any successful load.
        /// </summary>
        ObservableCollection<BranchList> adminBranchList;
        public ObservableCollection<BranchList> AdminBranchList
        {
            get => adminBranchList;
            set
            {
                adminBranchList = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Choosing a branch loads that branch's customers.
        /// </summary>
        BranchList branchListSelectedItem;
        /// <summary>
        /// The setter stores and notifies, then clears the customer choice before fetching, so a
        /// customer of the previous branch is never sent along with the new branch. Setting null,
        /// as ResetCommand does, clears the customer but fetches nothing.
        /// </summary>
        public BranchList BranchListSelectedItem
        {
            get => branchListSelectedItem;
            set
            {
                branchListSelectedItem = value;
                OnPropertyChanged();
                CustomerListSelectedItem = null;
                if (value != null)
                {
                    // Convert.ToInt32 runs here in the setter, outside GetCustomers' try block, so
                    // a branch value that does not convert throws from the setter itself. The
                    // returned task is not awaited, so the setter returns before the customers
                    // arrive.
                    GetCustomers(Convert.ToInt32(value.value)).ConfigureAwait(true);
                }
            }
        }

        /// <summary>
        /// After GetCustomers this list is never null, because a null response falls back to an
        /// empty list. ResetCommand also empties it.
        /// </summary>
        List<CompaniesList> customerListItemSource;
        public List<CompaniesList> CustomerListItemSource
        {
            get => customerListItemSource;
            set
            {
                customerListItemSource = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Its Value is sent as the customer id in GetBillingOrders, or 0 when nothing is chosen.
        /// </summary>
        CompaniesList customerListSelectedItem;
        public CompaniesList CustomerListSelectedItem
        {
            get => customerListSelectedItem;
            set
            {
                customerListSelectedItem = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Filled once by LoadFilters from the billing type list. It is left as it is when the
        /// response has no data.
        /// </summary>
        List<CompaniesList> typeListItemSource;
        public List<CompaniesList> TypeListItemSource
        {
            get => typeListItemSource;
            set
            {
                typeListItemSource = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Besides filtering the request, this choice decides in GetBillingOrders whether the
        /// unload or the load-out list is shown.
        /// </summary>
        CompaniesList typeListSelectedItem;
        public CompaniesList TypeListSelectedItem
        {
            get => typeListSelectedItem;
            set
            {
                typeListSelectedItem = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Both dates start at today's midnight when the view model is built. They are sent as text
        /// in the TextDateFormat pattern, formatted with the invariant culture.
        /// </summary>
        DateTime startDate = DateTime.Today;
        public DateTime StartDate
        {
            get => startDate;
            set
            {
                startDate = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// SearchCommand rejects an end date before the start date. An equal date is allowed, which
        /// selects a single day.
        /// </summary>
        DateTime endDate = DateTime.Today;
        public DateTime EndDate
        {
            get => endDate;
            set
            {
                endDate = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// A null key is sent to the server as an empty string.
        /// </summary>
        string searchKey;
        public string SearchKey
        {
            get => searchKey;
            set
            {
                searchKey = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The orders shown; both lists of the page show it, the one of the chosen billing type.
        /// </summary>
        List<ApprovalBillHeader> billingOrderList = new List<ApprovalBillHeader>();
        /// <summary>
        /// The list is replaced as a whole, not changed in place, so the setter's notification is
        /// what refreshes both lists. ProcessBillCommand reads each row's IsBillable from here.
        /// </summary>
        public List<ApprovalBillHeader> BillingOrderList
        {
            get => billingOrderList;
            set
            {
                billingOrderList = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Starts true so the unload list is the one shown before the first load. GetBillingOrders
        /// always sets it to the opposite of IsLoadoutOrders.
        /// </summary>
        bool isUnloadOrders = true;
        public bool IsUnloadOrders
        {
            get => isUnloadOrders;
            set
            {
                isUnloadOrders = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// True only when a billing type other than Unload is chosen and its Value is not 0.
        /// </summary>
        bool isLoadoutOrders;
        public bool IsLoadoutOrders
        {
            get => isLoadoutOrders;
            set
            {
                isLoadoutOrders = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Set from the same count in GetBillingOrders as the two button flags below, so the
        /// message shows exactly when both buttons are hidden.
        /// </summary>
        bool isNoDataMessageVisible;
        public bool IsNoDataMessageVisible
        {
            get => isNoDataMessageVisible;
            set
            {
                isNoDataMessageVisible = value;
                OnPropertyChanged();
            }
        }

        bool isApprovalButtonVisible;
        public bool IsApprovalButtonVisible
        {
            get => isApprovalButtonVisible;
            set
            {
                isApprovalButtonVisible = value;
                OnPropertyChanged();
            }
        }

        bool isProcessBillButton;
        public bool IsProcessBillButton
        {
            get => isProcessBillButton;
            set
            {
                isProcessBillButton = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The employees of the order whose employees were asked for; emptied when their popup
        /// closes, because the page ignores order taps while it holds entries.
        /// </summary>
        ObservableCollection<Employee> innerEmpList = new ObservableCollection<Employee>();
        /// <summary>
        /// Filled by GetInnerEmployee with a new collection on each successful load, and replaced
        /// by an empty collection when the popup closes.
        /// </summary>
        public ObservableCollection<Employee> InnerEmpList
        {
            get => innerEmpList;
            set
            {
                innerEmpList = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// ViewEmployeeCommand sets this before loading, so the popup opens while the employees are
        /// still being fetched.
        /// </summary>
        bool isInnerEmpoyee;
        public bool IsInnerEmpoyee
        {
            get => isInnerEmpoyee;
            set
            {
                isInnerEmpoyee = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// True when the order has no employees yet ("order in process" label).
        /// </summary>
        bool isEmployee;
        /// <summary>
        /// Only recomputed on a successful employee load. On failure it keeps the value of the
        /// previous order.
        /// </summary>
        public bool IsEmployee
        {
            get => isEmployee;
            set
            {
                isEmployee = value;
                OnPropertyChanged();
            }
        }
        #endregion

        /// <summary>
        /// Loads the admin's branches and the billing types, then the orders of today.
        /// </summary>
        public ApprovalPageViewModel()
        {
            // The task is not awaited, so construction finishes before any data arrives.
            // LoadFilters catches its own exceptions, so none of them escape to the caller.
            LoadFilters().ConfigureAwait(true);
        }

        #region Commands
        public Command BackCommand => new Command(async () =>
        {
            // The busy flag stays up while the page is popped. This property builds a new Command
            // on every read, unlike the cached commands below.
            IsLoading = true;
            await Application.Current.MainPage.Navigation.PopAsync();
            IsLoading = false;
        });

        /// <summary>
        /// Opens the filter popup; the parameter "0" (its close icon) closes it.
        /// </summary>
        Command openFilterPopupCommand;
        /// <summary>
        /// The ?? assignment builds the command on its first read and returns the same instance
        /// afterwards. The commands below use the same pattern.
        /// </summary>
        public Command OpenFilterPopupCommand => openFilterPopupCommand = openFilterPopupCommand ?? new Command((param) =>
        {
            // Convert.ToString turns a null parameter into an empty string. So "0" gives false,
            // while "1" or null give true and open the popup.
            IsFilterPopupVisible = Convert.ToString(param) != "0";
        });

        Command searchCommand;
        public Command SearchCommand => searchCommand = searchCommand ?? new Command(async () =>
        {
            // This check runs before the popup is hidden, so on a date error the popup stays open
            // for correction. Example: a start of the 10th and an end of the 9th alerts, while the
            // 10th to the 10th loads.
            if (EndDate < StartDate)
            {
                Utility.AlertMethod(LanguageResources.MELVAVEL.AlertText, LanguageResources.MELVAVEL.DateErrorText);
                return;
            }
            IsFilterPopupVisible = false;
            await GetBillingOrders();
        });

        /// <summary>
        /// Clears the filters back to today, every branch, customer and type, and reloads.
        /// </summary>
        Command resetCommand;
        public Command ResetCommand => resetCommand = resetCommand ?? new Command(async () =>
        {
            StartDate = DateTime.Today;
            EndDate = DateTime.Today;
            SearchKey = string.Empty;
            // Setting null here runs the branch setter, which also clears the customer choice. The
            // customer list is then emptied so no customers of the old branch stay selectable.
            BranchListSelectedItem = null;
            CustomerListItemSource = new List<CompaniesList>();
            TypeListSelectedItem = null;
            IsFilterPopupVisible = false;
            // Every filter is reset before this call, so the request carries today's dates, zeros
            // for customer, branch and type, and an empty search key.
            await GetBillingOrders();
        });

        /// <summary>
        /// Bills every order ticked billable.
        /// </summary>
        Command processBillCommand;
        public Command ProcessBillCommand => processBillCommand = processBillCommand ?? new Command(async () =>
        {
            try
            {
                // The request is built from the billable flags of the rows on screen. Example: of
                // three rows with two ticked billable, two entries are sent, each holding an order
                // id and company id.
                var request = BillingOrderList.Where(x => x.IsBillable)
                    .Select(x => new ProcessOrderBillRequest { orderId = x.OrderID, customerId = x.CompanyID }).ToList();
                // This check comes before the connectivity check, so the nothing-selected alert
                // appears even without a network.
                if (request.Count == 0)
                {
                    Utility.AlertMethod(LanguageResources.MELVAVEL.AlertText, LanguageResources.MELVAVEL.PleaseSelectText + " " + LanguageResources.MELVAVEL.BillableText);
                    return;
                }
                if (Utility.CheckConnection())
                {
                    IsLoading = true;
                    var result = await Utility.BranchServicesProvider.ProcessOrderBilling(request);
                    // Only code 200 counts as success. The list is then reloaded so the rows show
                    // the state after billing.
                    if (result != null && result.code == 200)
                    {
                        Utility.AlertMethod(LanguageResources.MELVAVEL.TextThankyou, result.message);
                        await GetBillingOrders();
                    }
                    else
                    {
                        // The server's message is shown when it has one. When the result is null
                        // or the message is empty, the generic processing text is shown instead.
                        Utility.AlertMethod(LanguageResources.MELVAVEL.AlertText, string.IsNullOrEmpty(result?.message) ? LanguageResources.MELVAVEL.ProcessingRequestText : result.message);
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
        });

        Command commandCloseEmpView;
        public Command CommandCloseEmpView => commandCloseEmpView = commandCloseEmpView ?? new Command(() =>
        {
            IsInnerEmpoyee = false;
            // A new empty collection is assigned instead of clearing the old one, so the setter
            // notifies the page, which then accepts order taps again.
            InnerEmpList = new ObservableCollection<Employee>();
        });

        /// <summary>
        /// The row's billable tick: sets the order's billable flag to the opposite value.
        /// </summary>
        Command billableCheckBoxTapped;
        public Command BillableCheckBoxTapped => billableCheckBoxTapped = billableCheckBoxTapped ?? new Command(async (param) =>
        {
            // The server is sent the negated flag. Example: a row with IsBillable false calls
            // UpdateBillable(id, true); if that returns true, the row becomes billable and gets
            // the check icon.
            if (param is BillingOrderData order)
                await Tick(() => Utility.BranchServicesProvider.UpdateBillable(order.OrderID, !order.IsBillable), () =>
                {
                    // Runs only after the server confirms, so the local flag and icon always
                    // follow the stored value. If the server fails, the row is left as it was.
                    order.IsBillable = !order.IsBillable;
                    order.IsBillableChecked = order.IsBillable ? Constants.KeyCheckIcon : Constants.KeyUnCheckIcon;
                });
        });

        /// <summary>
        /// The row's payable tick: sets the order's payable flag to the opposite value.
        /// </summary>
        Command payableCheckBoxTapped;
        public Command PayableCheckBoxTapped => payableCheckBoxTapped = payableCheckBoxTapped ?? new Command(async (param) =>
        {
            // Same order as the billable tick: the server is updated first, and the row's payable
            // flag and icon flip only when that succeeds.
            if (param is BillingOrderData order)
                await Tick(() => Utility.BranchServicesProvider.UpdatePayable(order.OrderID, !order.IsPayable), () =>
                {
                    order.IsPayable = !order.IsPayable;
                    order.IsPayableChecked = order.IsPayable ? Constants.KeyCheckIcon : Constants.KeyUnCheckIcon;
                });
        });

        /// <summary>
        /// Stores a tick on the server and, once stored, shows it on the row.
        /// </summary>
        async Task Tick(Func<Task<bool>> store, Action show)
        {
            // The store delegate reports success as a bool. False leads to the generic alert,
            // while an exception is sent to crash tracking; in both cases show is skipped and the
            // row is unchanged.
            try
            {
                if (Utility.CheckConnection())
                {
                    IsLoading = true;
                    if (await store())
                    {
                        show();
                    }
                    else
                    {
                        Utility.AlertMethod(LanguageResources.MELVAVEL.AlertText, LanguageResources.MELVAVEL.ProcessingRequestText);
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
        /// The row's eye icon: opens the order's customer view.
        /// </summary>
        Command viewCustomerCommand;
        public Command ViewCustomerCommand => viewCustomerCommand = viewCustomerCommand ?? new Command(async (param) =>
        {
            try
            {
                if (param is BillingOrderData order)
                {
                    // The busy flag covers the page push and is cleared in finally once the push
                    // completes. The order id is passed as text together with its status.
                    IsLoading = true;
                    await Application.Current.MainPage.Navigation.PushAsync(new BELVEVAN.View.CustomerView(Convert.ToString(order.OrderID), order.Status));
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

        /// <summary>
        /// Shows the employees of the row's order in the employees popup.
        /// </summary>
        Command viewEmployeeCommand;
        public Command ViewEmployeeCommand => viewEmployeeCommand = viewEmployeeCommand ?? new Command(async (param) =>
        {
            if (param is BillingOrderData order)
            {
                // The popup opens first, then loads. If the load fails, the list keeps whatever it
                // held before, which is empty after the popup was last closed.
                IsInnerEmpoyee = true;
                await GetInnerEmployee(Convert.ToString(order.OrderID));
            }
        });
        #endregion

        #region Methods
        /// <summary>
        /// The admin's branches and the billing types for the filter, then the first load.
        /// </summary>
        public async Task LoadFilters()
        {
            try
            {
                if (Utility.CheckConnection())
                {
                    IsLoading = true;
                    // Branches, then billing types, then orders are loaded one after another. A
                    // null part of a response only skips that step, but an exception skips every
                    // step after it.
                    var branches = await Utility.BranchServicesProvider.GetBranchForAdmin();
                    if (branches?.data?.branchList != null)
                    {
                        AdminBranchList = new ObservableCollection<BranchList>(branches.data.branchList);
                    }
                    var types = await Utility.BranchServicesProvider.GetBillingTypeList();
                    if (types?.Data != null)
                    {
                        TypeListItemSource = types.Data;
                    }
                    await GetBillingOrders();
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

        public async Task GetCustomers(int locationId)
        {
            try
            {
                if (Utility.CheckConnection())
                {
                    IsLoading = true;
                    var result = await Utility.BranchServicesProvider.GetBranchAdminCustomerList(locationId);
                    // A null result or null data leaves an empty customer list instead of null.
                    CustomerListItemSource = result?.Data ?? new List<CompaniesList>();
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
        /// Loads the orders of the filters. A billing type other than Unload shows the load-out
        /// list.
        /// </summary>
        public async Task GetBillingOrders()
        {
            try
            {
                if (Utility.CheckConnection())
                {
                    IsLoading = true;
                    // Filters that are not chosen are sent as 0 for customer, branch and type, and
                    // as an empty string for the search key.
                    var result = await Utility.BranchServicesProvider.GetBillingOrders(
                        StartDate.ToString(LanguageResources.MELVAVEL.TextDateFormat, CultureInfo.InvariantCulture),
                        EndDate.ToString(LanguageResources.MELVAVEL.TextDateFormat, CultureInfo.InvariantCulture),
                        CustomerListSelectedItem?.Value ?? 0,
                        BranchListSelectedItem == null ? 0 : Convert.ToInt32(BranchListSelectedItem.value),
                        TypeListSelectedItem?.Value ?? 0,
                        SearchKey ?? string.Empty);
                    if (result != null && result.Code == 200)
                    {
                        // Each BillingOrderData row is wrapped in an ApprovalBillHeader. Null data
                        // gives an empty list, which shows the no-data message.
                        var orders = (result.Data ?? new List<BillingOrderData>()).Select(x => new ApprovalBillHeader(x)).ToList();
                        foreach (var order in orders)
                        {
                            // The icons are derived from the server flags on load. The tick
                            // commands change them later, after each successful update.
                            order.IsBillableChecked = order.IsBillable ? Constants.KeyCheckIcon : Constants.KeyUnCheckIcon;
                            order.IsPayableChecked = order.IsPayable ? Constants.KeyCheckIcon : Constants.KeyUnCheckIcon;
                            // The rows receive this view model's commands, so taps on a row's
                            // ticks and icons run the commands defined here.
                            order.BillableCheckBoxTapped = BillableCheckBoxTapped;
                            order.PayableCheckBoxTapped = PayableCheckBoxTapped;
                            order.ViewCustomerCommand = ViewCustomerCommand;
                            order.ViewEmployeeCommand = ViewEmployeeCommand;
                        }
                        // Example: no type, or a type whose Value is 0, or the Unload type gives
                        // the unload list; any other type gives the load-out list.
                        IsLoadoutOrders = TypeListSelectedItem != null && TypeListSelectedItem.Value != 0 && TypeListSelectedItem.Text != Constants.KeyforUnload;
                        IsUnloadOrders = !IsLoadoutOrders;
                        BillingOrderList = orders;
                        // The no-data message and the two buttons all follow the row count. Zero
                        // rows shows the message and hides both buttons.
                        IsNoDataMessageVisible = orders.Count == 0;
                        IsApprovalButtonVisible = orders.Count != 0;
                        IsProcessBillButton = orders.Count != 0;
                    }
                    else
                    {
                        Utility.AlertMethod(LanguageResources.MELVAVEL.AlertText, LanguageResources.MELVAVEL.ProcessingRequestText);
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
        /// Loads the employees of one order (GET /api/GetOrderHistoryInnerData).
        /// </summary>
        public async Task GetInnerEmployee(string orderId)
        {
            try
            {
                if (Utility.CheckConnection())
                {
                    IsLoading = true;
                    var result = await Utility.BranchServicesProvider.GetInnerEmployee(orderId, 1);
                    if (result != null && result.Code == 200)
                    {
                        // The response data is copied into a new collection. Null data gives an
                        // empty list, which makes IsEmployee true.
                        InnerEmpList = new ObservableCollection<Employee>(result.Data ?? new ObservableCollection<Employee>());
                        foreach (var employee in InnerEmpList)
                        {
                            // CheckInTime is derived from the UTC check-in time, converted to
                            // local time for display.
                            employee.CheckInTime = Utility.ConvertUTCToLocal(employee.CheckInDateTime);
                        }
                        IsEmployee = InnerEmpList.Count == 0;
                    }
                    else
                    {
                        Utility.AlertMethod(LanguageResources.MELVAVEL.AlertText, LanguageResources.MELVAVEL.ProcessingRequestText);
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
        /// The remote device login that ApprovalsPage's order tap asks for before opening an unload
        /// order. It belongs to another program: this app has no such login, so it never succeeds.
        /// </summary>
        public Task<bool> RemoteLoginAsync(Device device)
        {
            return Task.FromResult(false);
        }
        #endregion

        /// <summary>
        /// The device ApprovalsPage sends to RemoteLoginAsync.
        /// </summary>
        public class Device
        {
            public string IPAddress { get; set; }
            public string Description { get; set; }
            public string Apptype { get; set; }
            public int Mode { get; set; }
            public string DeviceID { get; set; }
            public string MACAddress { get; set; }
        }
    }
}
