/*
 * Backs the employee order-history screen. It loads orders page by page from the earning-history
 * service, swaps each order's status for localized text, and exposes commands to show an order's
 * employees, open order details, toggle the menu and switch screens. All view state lives in one
 * EmployeeEarningHistoryModel shared by the commands and loaders: PageIndex and ItemId track
 * paging and row ids, and IsLoading, IsRunningTimer and the visibility flags drive the view.
 * Typing three or more search characters starts a 700 ms ticking timer that waits for typing to
 * pause before reloading page 1, while clearing the box reloads at once. GetHistory replaces the
 * list with page 1, GetHistoryWithIndex appends the next page, and a 401 from any loader refreshes
 * the token and repeats the call, falling back to the login page.
 */
using BELVEVAN.APIServices.APIModels.ResponseModels;
using BELVEVAN.Helper;
using BELVEVAN.LanguageResources;
using BELVEVAN.Model.EmployeeModel;
using BELVEVAN.View.EmployeeView;
using BELVEVAN.View.LoginView;
using BELVEVAN.Views.PartialViews;
using System.Collections.ObjectModel;

namespace BELVEVAN.ViewModel.EmployeeViewModel
{
    public class HistoryViewModel : BindableObject
    {
        private string searchKeyword;
        public string SearchKeyword
        {
            get { return searchKeyword; }
            // Every write resets the tick counter to 0, so a running timer starts its wait over
            // from the latest keystroke. Text of length 1 or 2 is only stored, 3 or more starts
            // the timer (or keeps the running one), and 0 drops the filter at once.
            set
            {
                searchKeyword = value;
                EmpEarningHistoryModel.count = 0;

                // For example, typing "abc" starts the timer on the third character, and a fourth
                // character only resets count, because ExecuteTimer does not start a second timer
                // while one runs.
                if (searchKeyword.Length >= 3)
                {
                    ExecuteTimer();
                }
                else if (searchKeyword.Length == 0)
                {
                    // An empty box means no filter, so the reset button is hidden and paging and
                    // row ids start over before GetData reloads the unfiltered page 1.
                    Utility.HideKeyboard();
                    EmpEarningHistoryModel.IsResetButton = false;
                    EmpEarningHistoryModel.PageIndex = 1;
                    EmpEarningHistoryModel.ItemId = 0;
                    GetData();
                }
                // GetData is async void and returns at its first await, so this notification is
                // raised while the reload is still running.
                OnPropertyChanged("SearchKeyword");
            }
        }

        private EmployeeEarningHistoryModel empEarningHistoryModel;

        /// <summary>
        /// Created once in the constructor. The setter raises no change notification, and the code
        /// below changes state only through the model's own properties.
        /// </summary>
        public EmployeeEarningHistoryModel EmpEarningHistoryModel
        {
            get { return empEarningHistoryModel; }
            set
            {
                empEarningHistoryModel = value;
            }
        }

        private StackLayout header;

        /// <summary>
        /// Holds the ToolbarView that the constructor adds, for the view to place as its header.
        /// </summary>
        public StackLayout Header
        {
            get { return header; }
            set { header = value; OnPropertyChanged("Header"); }
        }

        private string title = MELVAVEL.TextHistory;
        public string Title
        {
            get { return MELVAVEL.TextHistory; }
            set
            {
                title = value;
                OnPropertyChanged("Title");
            }
        }

        private string icon = "historyIcon.png";
        /// <summary>
        /// Defaults to the history icon file name.
        /// </summary>
        public string Icon
        {
            get { return icon; }
            set { icon = value; OnPropertyChanged("Icon"); }
        }

        private Command commandEmployeeView;

        /// <summary>
        /// Built on first read and cached, and GetHistory and GetHistoryWithIndex attach this one
        /// instance to every order row. The parameter is the row's order id, turned into text for
        /// GetInnerEmployee.
        /// </summary>
        public Command CommandEmployeeView
        {
            get
            {
                if (commandEmployeeView == null)
                {
                    commandEmployeeView = new Command(async (req) =>
                    {
                        try
                        {
                            if (Utility.CheckConnection() == true)
                            {
                                // The panel flag is set before the load, so the panel opens while
                                // its employee list is still arriving.
                                EmpEarningHistoryModel.IsInnerEmpoyee = true;
                                EmpEarningHistoryModel.IsLoading = true;
                                await GetInnerEmployee(Convert.ToString(req));
                                EmpEarningHistoryModel.IsLoading = false;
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
                            // Clears the loading flag even when the load throws. On success this
                            // runs after the clear in the try block and has no further effect.
                            EmpEarningHistoryModel.IsLoading = false;
                        }
                    });
                }
                return commandEmployeeView;
            }
        }
        private Command commandResetFilter;

        /// <summary>
        /// Cancels the search filter and reloads the unfiltered first page through the
        /// SearchKeyword setter.
        /// </summary>
        public Command CommandResetFilter
        {
            get
            {
                if (commandResetFilter == null)
                {
                    commandResetFilter = new Command(() =>
                    {
                        try
                        {
                            // Clearing this lets the next ExecuteTimer call start a fresh timer,
                            // because ExecuteTimer only starts one while the flag is false.
                            EmpEarningHistoryModel.IsRunningTimer = false;
                            EmpEarningHistoryModel.IsResetButton = false;
                            EmpEarningHistoryModel.PageIndex = 1;
                            EmpEarningHistoryModel.ItemId = 0;
                            // The assignment goes through the property, not the field, so the
                            // setter's empty-text branch runs: it hides the keyboard, repeats the
                            // paging reset above and calls GetData.
                            SearchKeyword = string.Empty;
                        }
                        catch (Exception ex)
                        {
                            Microsoft.AppCenter.Crashes.Crashes.TrackError(ex);
                        }
                        finally
                        {
                            EmpEarningHistoryModel.IsLoading = false;
                        }
                    });
                }
                return commandResetFilter;
            }
        }

        private Command commandNavigateViewOrder;

        /// <summary>
        /// Cached like CommandEmployeeView and attached to every row. It pushes a HistoryView for
        /// the row's parameter onto the current navigation stack, and the loading flag covers the
        /// push.
        /// </summary>
        public Command CommandHistoryView
        {
            get
            {
                if (commandNavigateViewOrder == null)
                {
                    commandNavigateViewOrder = new Command(async (req) =>
                    {
                        EmpEarningHistoryModel.IsLoading = true;
                        await Application.Current.MainPage.Navigation.PushAsync(new HistoryView(Convert.ToString(req)));
                        EmpEarningHistoryModel.IsLoading = false;
                    });
                }
                return commandNavigateViewOrder;
            }
        }

        private Command commandCloseEmpView;

        /// <summary>
        /// Only hides the employee panel. InnerEmpList keeps its rows until GetInnerEmployee
        /// replaces the list on the next open.
        /// </summary>
        public Command CommandCloseEmpView
        {
            get
            {
                if (commandCloseEmpView == null)
                {
                    commandCloseEmpView = new Command(() =>
                    {
                        EmpEarningHistoryModel.IsInnerEmpoyee = false;
                    });
                }
                return commandCloseEmpView;
            }
        }

        private Command commandOnMenu;

        /// <summary>
        /// Unlike the cached commands, a new Command is built on every read. Each execution flips
        /// the menu between shown and hidden.
        /// </summary>
        public Command CommandOnMenu
        {
            get
            {
                commandOnMenu = new Command(() =>
                {
                    EmpEarningHistoryModel.IsMenuVisible = !EmpEarningHistoryModel.IsMenuVisible;
                });
                return commandOnMenu;
            }
        }

        private Command commandOnBackground;

        /// <summary>
        /// Only ever closes the menu: a tap on the background when the menu is already hidden does
        /// nothing.
        /// </summary>
        public Command CommandOnBackground
        {
            get
            {
                commandOnBackground = new Command(() =>
                {
                    if (EmpEarningHistoryModel.IsMenuVisible == true)
                    {
                        EmpEarningHistoryModel.IsMenuVisible = !EmpEarningHistoryModel.IsMenuVisible;
                    }
                });
                return commandOnBackground;
            }
        }
        private Command commandNavigationMenu;

        /// <summary>
        /// The parameter selects the target screen: 0 is the dashboard, 1 is history, and any other
        /// value logs out.
        /// </summary>
        public Command CommandNavigationMenu
        {
            get
            {
                if (commandNavigationMenu == null)
                {
                    commandNavigationMenu = new Command(async (req) =>
                    {
                        // Convert.ToInt32 returns 0 for a null parameter, so a missing parameter
                        // opens the dashboard.
                        switch (Convert.ToInt32(req))
                        {
                            case 0:
                                // Assigning MainPage replaces the whole navigation stack with a
                                // fresh NavigationPage, so Back cannot return to this screen.
                                Application.Current.MainPage = new NavigationPage(new View.EmployeeView.Dashboard());
                                break;
                            case 1:
                                Application.Current.MainPage = new NavigationPage(new View.EmployeeView.History());
                                break;
                            default:
                                // The loading flag is shown while Utility.Logout runs, and the
                                // login page replaces the stack only after logout completes.
                                EmpEarningHistoryModel.IsLoading = true;
                                await Utility.Logout();
                                EmpEarningHistoryModel.IsLoading = false;
                                Application.Current.MainPage = new NavigationPage(new LoginPage());
                                break;
                        }
                    });
                }
                return commandNavigationMenu;
            }
        }


        /// <summary>
        /// The model must exist before anything else here, because the header setup, the list and
        /// GetData all read or write it.
        /// </summary>
        public HistoryViewModel()
        {
            EmpEarningHistoryModel = new EmployeeEarningHistoryModel();
            EmpEarningHistoryModel.UserName = Utility.GetUserName();
            Header = new StackLayout();
            Header.Children.Add(new ToolbarView());
            EmpEarningHistoryModel.OrderList = new ObservableCollection<HistoryData>();
            // GetData is async void, so the constructor returns before page 1 arrives, and
            // IsLoading shows the load in progress. ItemId is not reset here, so the first rows
            // are numbered from the model's starting value.
            GetData();
        }

        /// <summary>
        /// Waits for typing to pause: a timer ticks every 700 ms and raises count until it reaches
        /// the model's time value, and each keystroke sets count back to 0. For example, with time
        /// at 2, ticks see count 0 and 1 and raise it, and the third tick, about 2.1 s after the
        /// last keystroke, runs the search.
        /// </summary>
        public void ExecuteTimer()
        {
            // The flag guards against stacking timers: while one runs, further keystrokes only
            // reset count.
            if (EmpEarningHistoryModel.IsRunningTimer == false)
            {
                EmpEarningHistoryModel.IsRunningTimer = true;
                Dispatcher.StartTimer(TimeSpan.FromMilliseconds(700), () =>
                {
                    try
                    {
                        if (EmpEarningHistoryModel.count >= EmpEarningHistoryModel.time)
                        {
                            // A search always starts from page 1 with row ids from 0, because
                            // GetHistory numbers rows from ItemId.
                            EmpEarningHistoryModel.PageIndex = 1;
                            EmpEarningHistoryModel.ItemId = 0;
                            GetData();
                            // GetData has only started by this point. The reset button appears
                            // only when text remains, so a box emptied meanwhile hides it.
                            if (string.IsNullOrEmpty(SearchKeyword))
                            {
                                EmpEarningHistoryModel.IsResetButton = false;
                            }
                            else
                            {
                                EmpEarningHistoryModel.IsResetButton = true;
                            }
                            EmpEarningHistoryModel.IsRunningTimer = false;
                            // Returning false stops this timer and clears the flag first, so the
                            // next qualifying keystroke can start a new timer.
                            return false;
                        }
                        else
                        {
                            EmpEarningHistoryModel.count++;
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failing tick is reported and the method falls through to return true,
                        // so the timer keeps ticking.
                        Microsoft.AppCenter.Crashes.Crashes.TrackError(ex);

                    }
                    return true;
                });
            }
        }

        /// <summary>
        /// Loads the next page and appends it. The flag is cleared only after the await, because
        /// GetHistoryWithIndex does not touch IsLoading itself.
        /// </summary>
        public async void GetHistoryData()
        {
            if (Utility.CheckConnection() == true)
            {
                EmpEarningHistoryModel.IsLoading = true;
                await GetHistoryWithIndex();
                EmpEarningHistoryModel.IsLoading = false;
            }
            else
            {
                Utility.AlertMethod(MELVAVEL.NetworkErrorText, MELVAVEL.NetworkErrorMessageText);
            }
        }

        /// <summary>
        /// Fire-and-forget start of a page-1 reload, used by the constructor, the SearchKeyword
        /// setter and the timer. GetHistory repeats the connection check.
        /// </summary>
        public async void GetData()
        {
            if (Utility.CheckConnection() == true)
            {
                await GetHistory();
            }
            else
            {
                Utility.AlertMethod(MELVAVEL.NetworkErrorText, MELVAVEL.NetworkErrorMessageText);
            }
        }
        /// <summary>
        /// Replaces the list with page 1 for the current SearchKeyword. Row ids continue from
        /// ItemId, so callers that start a new search reset ItemId to 0 before calling.
        /// </summary>
        public async Task GetHistory()
        {
            try
            {
                EmpEarningHistoryModel.IsLoading = true;
                if (Utility.CheckConnection() == true)
                {
                    // A new result set starts at page 1; GetHistoryWithIndex asks for the next.
                    EmpEarningHistoryModel.PageIndex = 1;
                    // The list is emptied before the request, so old rows disappear while page 1
                    // loads. It is replaced again below when the server answers 200.
                    EmpEarningHistoryModel.OrderList = new ObservableCollection<HistoryData>();
                    var empEranings = await Utility.EmployeeEarningHistoryServiceProvider.GetHistory(SearchKeyword, EmpEarningHistoryModel.PageIndex);
                    if (empEranings != null)
                    {
                        switch (empEranings.Code)
                        {
                            case 200:
                                if (empEranings.Data != null)
                                {
                                    // TotalCount takes the server's row total for the whole
                                    // search, not the number of rows on this page.
                                    EmpEarningHistoryModel.TotalCount = empEranings.Data.TotalRows;
                                    EmpEarningHistoryModel.OrderList = new ObservableCollection<HistoryData>();
                                    foreach (var data in empEranings.Data.Orders)
                                    {
                                        // Each row gets the next id from the shared counter. For
                                        // example, a 10-row page after a reset gets ids 0 to 9 and
                                        // leaves ItemId at 10.
                                        data.ID = EmpEarningHistoryModel.ItemId++;
                                        data.ViewEmployeeCommand = CommandEmployeeView;
                                        data.ViewDetailsCommand = CommandHistoryView;
                                        // Server status strings are swapped for localized text.
                                        switch (data.Status)
                                        {
                                            case "Accepted":
                                                data.Status = MELVAVEL.TextAccepted;
                                                break;
                                            case "Approved":
                                                data.Status = MELVAVEL.TextApproved;
                                                break;
                                            case "Completed":
                                                data.Status = MELVAVEL.TextCompleted;
                                                break;
                                            case "Unassigned":
                                                data.Status = MELVAVEL.TextUnassigned;
                                                break;
                                            case "Unaccepted":
                                                data.Status = MELVAVEL.TextUnaccepted;
                                                break;
                                            case "In-Progress":
                                                data.Status = MELVAVEL.InProgress;
                                                break;
                                            case "Billed":
                                                data.Status = MELVAVEL.TextBilled;
                                                break;
                                            default:
                                                // Any status not listed above keeps the server's
                                                // text.
                                                data.Status = data.Status;
                                                break;
                                        }
                                        EmpEarningHistoryModel.OrderList.Add(data);
                                    }
                                    // The flag is true only when page 1 came back with no orders.
                                    // When Data is null, the list stays empty and the flag keeps
                                    // its old value.
                                    if (EmpEarningHistoryModel.OrderList.Count <= 0 || EmpEarningHistoryModel.OrderList == null)
                                    {
                                        EmpEarningHistoryModel.IsHistoryData = true;
                                    }
                                    else
                                    {
                                        EmpEarningHistoryModel.IsHistoryData = false;
                                    }
                                }
                                break;
                            // Unauthorized: after a successful token refresh the whole method runs
                            // again, and any other refresh result sends the user to login.
                            case 401:
                                if (Utility.CheckConnection() == true)
                                {
                                    var refreshToken = new LoginResponse();
                                    refreshToken = await Utility.ServiceProvider.RefreshToken();
                                    if (refreshToken != null)
                                    {
                                        if (refreshToken.Code == 200)
                                        {
                                            // The load runs again, so the list is filled from the
                                            // repeated request.
                                            await GetHistory();
                                        }
                                        else
                                        {
                                            // Replacing MainPage drops the navigation stack, so
                                            // the user must sign in again.
                                            Application.Current.MainPage = new NavigationPage(new LoginPage());
                                        }
                                    }
                                    else
                                    {
                                        Application.Current.MainPage = new NavigationPage(new LoginPage());
                                    }
                                }
                                else
                                {
                                    Utility.AlertMethod(MELVAVEL.NetworkErrorText, MELVAVEL.NetworkErrorMessageText);
                                }
                                break;
                            case 500:
                                // A 500 shows a fixed message, a 400 shows the server's own
                                // message, and any other code shows a generic one.
                                Utility.AlertMethod(MELVAVEL.AlertText, MELVAVEL.InternalServerErrorMessage);
                                break;
                            case 400:
                                Utility.AlertMethod(MELVAVEL.AlertText, empEranings.Message);
                                break;
                            default:
                                Utility.AlertMethod(MELVAVEL.AlertText, MELVAVEL.DefaultMessage);
                                break;
                        }
                    }
                    else
                    {
                        // No response object at all is reported as a request still being
                        // processed.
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
                // Cleared on every path. A retried inner call also clears the flag in its own
                // finally.
                EmpEarningHistoryModel.IsLoading = false;
            }
        }

        /// <summary>
        /// Appends the page after PageIndex for the current search and re-sorts the whole list. It
        /// leaves IsLoading to the caller and has no finally block.
        /// </summary>
        public async Task GetHistoryWithIndex()
        {
            try
            {
                // The index moves to the next page only once that page has arrived, so an offline
                // or failed load asks for the same page next time.
                var pageIndex = EmpEarningHistoryModel.PageIndex + 1;
                if (Utility.CheckConnection() == true)
                {
                    var empEranings = await Utility.EmployeeEarningHistoryServiceProvider.GetHistory(SearchKeyword, pageIndex);
                    if (empEranings != null)
                    {
                        switch (empEranings.Code)
                        {
                            case 200:
                                // The new index is committed only on a 200, so a 401 retry asks
                                // for the same page. For example, with PageIndex at 1 this call
                                // requests page 2 and then stores 2.
                                EmpEarningHistoryModel.PageIndex = pageIndex;
                                if (empEranings.Data != null)
                                {
                                    EmpEarningHistoryModel.TotalCount = empEranings.Data.TotalRows;
                                    foreach (var data in empEranings.Data.Orders)
                                    {
                                        // Ids continue the shared counter across pages. After a
                                        // 10-row page 1 with ids 0 to 9, page 2 rows start at 10,
                                        // so ids follow arrival order, not the order after the
                                        // sort below.
                                        data.ID = EmpEarningHistoryModel.ItemId++;
                                        data.ViewEmployeeCommand = CommandEmployeeView;
                                        data.ViewDetailsCommand = CommandHistoryView;
                                        switch (data.Status)
                                        {
                                            case "Accepted":
                                                data.Status = MELVAVEL.TextAccepted;
                                                break;
                                            case "Approved":
                                                data.Status = MELVAVEL.TextApproved;
                                                break;
                                            case "Completed":
                                                data.Status = MELVAVEL.TextCompleted;
                                                break;
                                            case "Unassigned":
                                                data.Status = MELVAVEL.TextUnassigned;
                                                break;
                                            case "Unaccepted":
                                                data.Status = MELVAVEL.TextUnaccepted;
                                                break;
                                            case "In-Progress":
                                                data.Status = MELVAVEL.InProgress;
                                                break;
                                            case "Billed":
                                                data.Status = MELVAVEL.TextBilled;
                                                break;
                                            default:
                                                data.Status = data.Status;
                                                break;
                                        }
                                        EmpEarningHistoryModel.OrderList.Add(data);
                                    }
                                    // The merged rows are sorted newest OrderDate first into a new
                                    // collection, which replaces the old one instead of being
                                    // sorted in place.
                                    var orderbyEmpEarnings = new ObservableCollection<HistoryData>(EmpEarningHistoryModel.OrderList.OrderByDescending(a => a.OrderDate).ToList());
                                    EmpEarningHistoryModel.OrderList = orderbyEmpEarnings;
                                    // After an append the list is empty only if every page so far
                                    // was empty.
                                    if (EmpEarningHistoryModel.OrderList.Count <= 0 || EmpEarningHistoryModel.OrderList == null)
                                    {
                                        EmpEarningHistoryModel.IsHistoryData = true;
                                    }
                                    else
                                    {
                                        EmpEarningHistoryModel.IsHistoryData = false;
                                    }
                                }
                                break;
                            // As in GetHistory, a successful refresh repeats the request, and
                            // PageIndex still points to the last page that loaded.
                            case 401:
                                if (Utility.CheckConnection() == true)
                                {
                                    var refreshToken = new LoginResponse();
                                    refreshToken = await Utility.ServiceProvider.RefreshToken();
                                    if (refreshToken != null)
                                    {
                                        if (refreshToken.Code == 200)
                                        {
                                            // The same page is asked for again and appended.
                                            await GetHistoryWithIndex();
                                        }
                                        else
                                        {
                                            Application.Current.MainPage = new NavigationPage(new LoginPage());
                                        }
                                    }
                                    else
                                    {
                                        Application.Current.MainPage = new NavigationPage(new LoginPage());
                                    }
                                }
                                else
                                {
                                    Utility.AlertMethod(MELVAVEL.NetworkErrorText, MELVAVEL.NetworkErrorMessageText);
                                }
                                break;
                            case 500:
                                Utility.AlertMethod(MELVAVEL.AlertText, MELVAVEL.InternalServerErrorMessage);
                                break;
                            case 400:
                                Utility.AlertMethod(MELVAVEL.AlertText, empEranings.Message);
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
                    Utility.AlertMethod(MELVAVEL.NetworkErrorText, MELVAVEL.NetworkErrorMessageText);
                }
            }
            catch (Exception ex)
            {
                Microsoft.AppCenter.Crashes.Crashes.TrackError(ex);
            }
        }
        /// <summary>
        /// Fills InnerEmpList with the employees of one order for the panel opened by
        /// CommandEmployeeView, which owns the loading flag.
        /// </summary>
        public async Task GetInnerEmployee(string OrderId)
        {
            try
            {
                if (Utility.CheckConnection() == true)
                {
                    // The list is replaced before the request, so rows from an earlier order never
                    // show under this one.
                    EmpEarningHistoryModel.InnerEmpList = new ObservableCollection<Employee>();
                    var empEranings = await Utility.EmployeeEarningHistoryServiceProvider.GetInnerEmployee(OrderId, 1);
                    if (empEranings != null)
                    {
                        if (empEranings.Code == 200)
                        {
                            if (empEranings.Data != null && empEranings.Data.Count > 0)
                            {
                                // IsEmployee is false when there are rows to show and true when
                                // the order has no employees.
                                EmpEarningHistoryModel.IsEmployee = false;
                                foreach (var data in empEranings.Data)
                                {
                                    // Each row's check-in time is converted from UTC to local time
                                    // before it is shown.
                                    data.CheckInTime = Helper.Utility.ConvertUTCToLocal(data.CheckInDateTime);
                                    EmpEarningHistoryModel.InnerEmpList.Add(data);
                                }
                            }
                            else
                            {
                                EmpEarningHistoryModel.IsEmployee = true;
                            }
                        }
                        else if (empEranings.Code == 401)
                        {
                            // A successful token refresh repeats the load for the same order id,
                            // and a failed refresh goes to login.
                            if (Utility.CheckConnection() == true)
                            {
                                var refreshToken = new LoginResponse();
                                refreshToken = await Utility.ServiceProvider.RefreshToken();
                                if (refreshToken != null)
                                {
                                    if (refreshToken.Code == 200)
                                    {
                                        // The load runs again, so the list is filled after a
                                        // token refresh.
                                        await GetInnerEmployee(OrderId);
                                    }
                                    else
                                    {
                                        Application.Current.MainPage = new NavigationPage(new LoginPage());
                                    }
                                }
                                else
                                {
                                    Application.Current.MainPage = new NavigationPage(new LoginPage());
                                }
                            }
                            else
                            {
                                Utility.AlertMethod(MELVAVEL.NetworkErrorText, MELVAVEL.NetworkErrorMessageText);
                            }
                        }
                        else
                        {
                            // Every status other than 200 and 401 shows the same processing
                            // message, without the 400 and 500 cases of the list loaders.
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
        }
    }
}
