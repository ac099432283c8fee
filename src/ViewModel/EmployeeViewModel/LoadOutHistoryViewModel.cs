/*
 * Shows pages of load-out orders with count tiles, an optional customer picker and a search popup.
 * GetData is the only loader: on its first run for an executive it calls GetCustomerList, then it
 * calls GetLoadOutHistory, which sends the current filters and PageIndex and appends the returned
 * orders. ReloadList resets the page and list before calling GetData. A customer change, a tile
 * tap, Search, Reset and a successful approve or delete all go through ReloadList. Nothing loads
 * in the constructor; the first page comes from an outside call to GetData. RefreshTokenOrLogin is
 * static, so the add and join view models call it too.
 */
using CommunityToolkit.Mvvm.Input;
using BELVEVAN.APIServices.APIModels.ResponseModels;
using BELVEVAN.Helper;
using BELVEVAN.LanguageResources;
using BELVEVAN.Model.EmployeeModel;
using BELVEVAN.Models.EmployeeModels;
using BELVEVAN.View.EmployeeView;
using BELVEVAN.View.LoginView;
using Microsoft.AppCenter.Crashes;
using System.Collections.ObjectModel;
using System.Globalization;

namespace BELVEVAN.ViewModel.EmployeeViewModel
{
    /// <summary>
    /// View model for the load-out history page: count tiles, customer picker, search popup,
    /// paged list of load-out orders and the add/join menu.
    /// </summary>
    public partial class LoadOutHistoryViewModel : BindableObject
    {
        private LoadEarningModel empLoadOutModel;
        private CompanyData customerListSelectedItem;
        /// <summary>
        /// Search changes this to "filtericon.png" while the date filter is on, and Reset restores
        /// it.
        /// </summary>
        private string searchIcon = "searchicon.png";
        /// <summary>
        /// True once the search popup has been applied; the dates are sent only then.
        /// </summary>
        private bool isDateFilter;

        public LoadOutHistoryViewModel()
        {
            EmpLoadOutModel = new LoadEarningModel();
            EmpLoadOutModel.FromDate = DateTime.Now;
            EmpLoadOutModel.ToDate = DateTime.Now;
            EmpLoadOutModel.LoadOuthistoryList = new ObservableCollection<LoadOutOrder>();
            EmpLoadOutModel.DashboardItems = new ObservableCollection<DashboardItem>();
            // IsJoinLoadOutVisible here is a getter with no setter. The model's change notice is
            // passed on under this class's property name so bindings to it update.
            EmpLoadOutModel.PropertyChanged += (s, e) =>
            {
                if (e.PropertyName == nameof(LoadEarningModel.IsJoinLoadOutVisible))
                {
                    OnPropertyChanged(nameof(IsJoinLoadOutVisible));
                }
            };
        }

        public LoadEarningModel EmpLoadOutModel
        {
            get => empLoadOutModel;
            set => empLoadOutModel = value;
        }

        public string Title => "Load Out History";

        public string SearchIcon { get => searchIcon; set { searchIcon = value; OnPropertyChanged(nameof(SearchIcon)); } }

        /// <summary>
        /// The join menu item shows for employees; the page sets the flag on the model.
        /// </summary>
        public bool IsJoinLoadOutVisible => EmpLoadOutModel.IsJoinLoadOutVisible;

        public CompanyData CustomerListSelectedItem
        {
            get => customerListSelectedItem;
            set
            {
                // The picker hands back the customer GetCustomerList chose: no second load.
                if (customerListSelectedItem == value)
                {
                    return;
                }
                customerListSelectedItem = value;
                OnPropertyChanged(nameof(CustomerListSelectedItem));
                // Any other customer restarts the list at page 1. GetLoadOutHistory reads this
                // item's Value as the company id.
                ReloadList();
            }
        }

        [RelayCommand]
        private static void Back()
        {
            Application.Current.MainPage.Navigation.PopAsync();
        }

        private Command commandOnBackground;
        /// <summary>
        /// A background tap only closes the menu; it never opens it.
        /// </summary>
        public Command CommandOnBackground => commandOnBackground ??= new Command(() =>
        {
            if (EmpLoadOutModel.IsMenuVisible)
            {
                EmpLoadOutModel.IsMenuVisible = false;
            }
        });

        private Command commandOnMenu;
        public Command CommandOnMenu => commandOnMenu ??= new Command(() =>
        {
            EmpLoadOutModel.IsMenuVisible = !EmpLoadOutModel.IsMenuVisible;
        });

        private Command openSearchCommand;
        public Command OpenSearchCommand => openSearchCommand ??= new Command(() =>
        {
            EmpLoadOutModel.IsSearchPopup = !EmpLoadOutModel.IsSearchPopup;
        });

        private Command commandOnDashBoardClick;
        /// <summary>
        /// CmdParm is 0, 1 or 2, as set in SetCounts, and becomes the countType sent with the
        /// request. For example, tapping the Completed tile sets CountType 1 and reloads from page
        /// 1.
        /// </summary>
        public Command CommandOnDashBoardClick => commandOnDashBoardClick ??= new Command(req =>
        {
            try
            {
                if (req is DashboardItem item)
                {
                    EmpLoadOutModel.CountType = item.CmdParm;
                    ReloadList();
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
        });

        private Command commandNavigationMenu;
        /// <summary>
        /// The list is emptied and PageIndex set to 1 before navigating, even when the parameter
        /// matches neither page.
        /// </summary>
        public Command CommandNavigationMenu => commandNavigationMenu ??= new Command(async req =>
        {
            try
            {
                EmpLoadOutModel.IsMenuVisible = false;
                // Coming back from adding or joining loads the list again, with the new load-out.
                EmpLoadOutModel.IsPage = false;
                EmpLoadOutModel.PageIndex = 1;
                EmpLoadOutModel.LoadOuthistoryList = new ObservableCollection<LoadOutOrder>();
                // The parameter is converted to an int: "0" opens AddLoadOut and "1" opens
                // JoinLoadOut. A value that will not convert throws into the catch below.
                switch (Convert.ToInt32(req))
                {
                    case 0:
                        await Application.Current.MainPage.Navigation.PushAsync(new AddLoadOut());
                        break;
                    case 1:
                        await Application.Current.MainPage.Navigation.PushAsync(new JoinLoadOut());
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
        });

        private Command viewCommand;
        /// <summary>
        /// IsClicked guards against double taps. It is cleared before the push, so later taps do
        /// nothing. In this class it is set back to true only when the push throws.
        /// </summary>
        private Command ViewCommand => viewCommand ??= new Command(async req =>
        {
            try
            {
                if (req is LoadOutOrder order && EmpLoadOutModel.IsClicked)
                {
                    EmpLoadOutModel.IsClicked = false;
                    await Application.Current.MainPage.Navigation.PushAsync(new LoadOutDetails(order.LoadOutOrderID));
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
                EmpLoadOutModel.IsClicked = true;
            }
        });

        private Command approveCommand;
        private Command ApproveCommand => approveCommand ??= new Command(async req =>
        {
            // The reply is reduced to (Code, Message), or null when the service returns null;
            // ConfirmAndSend shows ProcessingRequestText for null.
            if (req is LoadOutOrder order)
                await ConfirmAndSend(MELVAVEL.KeyApproveConf, async () =>
                    await Utility.EmployeeEarningHistoryServiceProvider.ApproveLoadOutOrder(order.LoadOutOrderID) is { } r ? (r.Code, r.Message) : null);
        });

        private Command deleteCommand;
        private Command DeleteCommand => deleteCommand ??= new Command(async req =>
        {
            if (req is LoadOutOrder order)
                await ConfirmAndSend(MELVAVEL.KeyDeleteConf, async () =>
                    await Utility.EmployeeEarningHistoryServiceProvider.DeleteLoadOutOrder(Convert.ToString(order.LoadOutOrderID)) is { } r ? (r.Code, r.Message) : null);
        });

        /// <summary>
        /// A row's approve or delete: asks first, sends the call, shows the reply and reloads the list
        /// on success.
        /// </summary>
        private async Task ConfirmAndSend(string question, Func<Task<(int Code, string Message)?>> send)
        {
            try
            {
                // Choosing Cancel skips everything, and finally still clears IsLoading.
                if (await Application.Current.MainPage.DisplayAlert(string.Empty, question, MELVAVEL.YesText, MELVAVEL.TextCancel))
                {
                    // The connection is checked only after the user confirms, so an offline user
                    // is asked first and then warned.
                    if (Utility.CheckConnection())
                    {
                        EmpLoadOutModel.IsLoading = true;
                        var response = await send();
                        if (response != null)
                        {
                            switch (response.Value.Code)
                            {
                                case 200:
                                    Utility.AlertMethod(MELVAVEL.AlertText, response.Value.Message);
                                    // On success the list reloads from page 1, so the approved or
                                    // deleted order shows its new state.
                                    ReloadList();
                                    break;
                                case 401:
                                    await RefreshTokenOrLogin();
                                    break;
                                case 500:
                                    Utility.AlertMethod(MELVAVEL.AlertText, MELVAVEL.InternalServerErrorMessage);
                                    break;
                                case 400:
                                    Utility.AlertMethod(MELVAVEL.AlertText, response.Value.Message);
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
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            finally
            {
                EmpLoadOutModel.IsLoading = false;
            }
        }

        /// <summary>
        /// Applies the dates and keyword of the search popup.
        /// </summary>
        [RelayCommand]
        private void Search()
        {
            // Equal dates pass; for example, From and To both today filter to that one day. A From
            // after To shows DateErrorText, keeps the popup open and changes no filter.
            if (EmpLoadOutModel.FromDate <= EmpLoadOutModel.ToDate)
            {
                if (Utility.CheckConnection())
                {
                    SearchIcon = "filtericon.png";
                    // From now on GetLoadOutHistory sends the two dates. SearchKey is sent on
                    // every request, whether or not this flag is set.
                    isDateFilter = true;
                    EmpLoadOutModel.IsSearchPopup = false;
                    ReloadList();
                }
                else
                {
                    Utility.AlertMethod(MELVAVEL.NetworkErrorText, MELVAVEL.NetworkErrorMessageText);
                }
            }
            else
            {
                Utility.AlertMethod(MELVAVEL.AlertText, MELVAVEL.DateErrorText);
            }
        }

        /// <summary>
        /// Clears the search filter and the tile filter and reloads the first page.
        /// </summary>
        [RelayCommand]
        private void Reset()
        {
            SearchIcon = "searchicon.png";
            isDateFilter = false;
            EmpLoadOutModel.IsSearchPopup = false;
            EmpLoadOutModel.SearchKey = string.Empty;
            EmpLoadOutModel.FromDate = DateTime.Now;
            EmpLoadOutModel.ToDate = DateTime.Now;
            // CountType 0 matches the Orders tile that SetCounts creates first.
            EmpLoadOutModel.CountType = 0;
            ReloadList();
        }

        /// <summary>
        /// Empties the list and loads the first page again.
        /// </summary>
        private void ReloadList()
        {
            // PageIndex and the list must be reset before GetData runs, because GetLoadOutHistory
            // sends the current PageIndex and appends to the current list.
            EmpLoadOutModel.PageIndex = 1;
            EmpLoadOutModel.LoadOuthistoryList = new ObservableCollection<LoadOutOrder>();
            GetData();
        }

        /// <summary>
        /// Loads the next page of load-out orders (page EmpLoadOutModel.PageIndex) and appends it.
        /// </summary>
        public async void GetData()
        {
            try
            {
                if (Utility.CheckConnection())
                {
                    EmpLoadOutModel.IsLoading = true;
                    // The customer list is fetched only when the "Executive" preference holds
                    // "Executive" and no list exists yet. A failed fetch leaves it null, so the
                    // next GetData tries again.
                    if (EmpLoadOutModel.CustomerListItemSource == null && Preferences.Get("Executive", string.Empty) == "Executive")
                    {
                        // On success this sets the selected customer before the history call
                        // below, so the first page is already filtered by the first customer.
                        await GetCustomerList();
                    }
                    await GetLoadOutHistory();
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
                // GetData is async void, so ReloadList and any outside caller return before the
                // page arrives.
                EmpLoadOutModel.IsLoading = false;
            }
        }

        private async Task GetLoadOutHistory()
        {
            int companyID = 0;
            if (CustomerListSelectedItem != null)
            {
                // Value is a string: empty gives 0 and "12" gives 12. A non-numeric value makes
                // Convert.ToInt32 throw, and GetData's catch records it.
                companyID = string.IsNullOrEmpty(CustomerListSelectedItem.Value) ? 0 : Convert.ToInt32(CustomerListSelectedItem.Value);
            }
            // Both dates stay empty strings until Search sets isDateFilter, so the server gets no
            // date range before then.
            string startDate = isDateFilter ? EmpLoadOutModel.FromDate.ToString(MELVAVEL.TextDateFormat, CultureInfo.InvariantCulture) : string.Empty;
            string endDate = isDateFilter ? EmpLoadOutModel.ToDate.ToString(MELVAVEL.TextDateFormat, CultureInfo.InvariantCulture) : string.Empty;
            var response = await Utility.EmployeeEarningHistoryServiceProvider.GetLoadOutHistoryDataByPageIndex(startDate, endDate, EmpLoadOutModel.SearchKey,
                EmpLoadOutModel.PageIndex, EmpLoadOutModel.CountType, companyID);
            if (response != null)
            {
                switch (response.Code)
                {
                    case 200:
                        // The list is loaded: coming back to the page keeps it and its paging.
                        EmpLoadOutModel.IsPage = true;
                        if (response.Data != null)
                        {
                            // TotalCount is the server's TotalRows, not the number of orders
                            // loaded so far.
                            EmpLoadOutModel.TotalCount = response.Data.TotalRows;
                            if (response.Data.loadOutCounts != null)
                            {
                                SetCounts(response.Data.loadOutCounts);
                            }
                            if (response.Data.Orders != null)
                            {
                                foreach (var order in response.Data.Orders)
                                {
                                    order.ViewCommand = ViewCommand;
                                    order.ApproveCommand = ApproveCommand;
                                    order.DeleteCommand = DeleteCommand;
                                    // The approve icon shows only for non-employee logins on
                                    // orders with status "Completed"; delete shows for any
                                    // non-employee login.
                                    order.IsApproveIcon = !Utility.IsEmployeeLogin && order.Status == "Completed";
                                    order.IsDeleteLoadoutVisible = !Utility.IsEmployeeLogin;
                                    EmpLoadOutModel.LoadOuthistoryList.Add(order);
                                }
                                // PageIndex advances only when the page had orders. For example, a
                                // first page of 10 orders moves it to 2. An empty page leaves it
                                // unchanged, so the next GetData asks for the same page.
                                if (response.Data.Orders.Count > 0)
                                {
                                    EmpLoadOutModel.PageIndex++;
                                }
                            }
                        }
                        // The empty-state flag looks at the whole loaded list, so an empty later
                        // page does not hide orders already shown.
                        EmpLoadOutModel.IsHistoryData = EmpLoadOutModel.LoadOuthistoryList.Count == 0;
                        break;
                    case 401:
                        await RefreshTokenOrLogin();
                        break;
                    case 500:
                        Utility.AlertMethod(MELVAVEL.AlertText, MELVAVEL.InternalServerErrorMessage);
                        break;
                    case 400:
                        Utility.AlertMethod(MELVAVEL.AlertText, response.Message);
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

        /// <summary>
        /// Fills the three count tiles; each tile's CmdParm is the countType it filters by.
        /// </summary>
        private void SetCounts(LoadOutCounts counts)
        {
            // The first reply adds the three tiles. Later replies update them in place, keeping
            // each tile's CmdParm and command. Positions 0, 1 and 2 match CmdParm 0, 1 and 2.
            if (EmpLoadOutModel.DashboardItems.Count == 3)
            {
                EmpLoadOutModel.DashboardItems[0].ItemValue = Convert.ToString(counts.AllOrders);
                EmpLoadOutModel.DashboardItems[1].ItemValue = Convert.ToString(counts.CompletedContainers);
                EmpLoadOutModel.DashboardItems[2].ItemValue = Convert.ToString(counts.ApprovedOrders);
            }
            else
            {
                EmpLoadOutModel.DashboardItems.Add(new DashboardItem { Name = MELVAVEL.TextOrders, ItemValue = Convert.ToString(counts.AllOrders), CmdParm = 0, EarningDtlCommand = CommandOnDashBoardClick });
                EmpLoadOutModel.DashboardItems.Add(new DashboardItem { Name = MELVAVEL.TextCompleted, ItemValue = Convert.ToString(counts.CompletedContainers), CmdParm = 1, EarningDtlCommand = CommandOnDashBoardClick });
                EmpLoadOutModel.DashboardItems.Add(new DashboardItem { Name = MELVAVEL.TextApproved, ItemValue = Convert.ToString(counts.ApprovedOrders), CmdParm = 2, EarningDtlCommand = CommandOnDashBoardClick });
            }
        }

        /// <summary>
        /// Customer picker for executives, as on the dashboard.
        /// </summary>
        private async Task GetCustomerList()
        {
            var response = await Utility.ExecutiveDashboardServiceProvider.GetAllExecutiveCompanies();
            if (response != null)
            {
                if (response.Code == 200)
                {
                    // Only the entry with text "All Customer" is replaced by the localized
                    // MELVAVEL.TextAllCustomer; other names are left as they are.
                    EmpLoadOutModel.CustomerListItemSource = new ObservableCollection<CompanyData>(response.Data.Select(x =>
                    {
                        x.Text = x.Text.Equals("All Customer") ? MELVAVEL.TextAllCustomer : x.Text;
                        return x;
                    }));
                    // Assigning the field skips the setter's ReloadList, which would start a
                    // second load while GetData is already loading. The change notice is raised by
                    // hand so the picker shows the choice.
                    customerListSelectedItem = EmpLoadOutModel.CustomerListItemSource.FirstOrDefault();
                    OnPropertyChanged(nameof(CustomerListSelectedItem));
                    // The picker appears only once the list has loaded with code 200.
                    EmpLoadOutModel.IsCustomerListVisibile = true;
                }
                else if (response.Code == 401)
                {
                    await RefreshTokenOrLogin();
                }
            }
        }

        /// <summary>
        /// After a 401: a new token, or the login page when none is given. The add and join load-out
        /// pages use it too.
        /// </summary>
        internal static async Task RefreshTokenOrLogin()
        {
            if (Utility.CheckConnection())
            {
                // A 200 reply does nothing more here; the request that got the 401 is not repeated
                // by this method.
                LoginResponse result = await Utility.ServiceProvider.RefreshToken();
                if (result == null || result.Code != 200)
                {
                    // Replacing MainPage with a new NavigationPage drops the whole page stack, so
                    // Back cannot return to the signed-in pages.
                    Application.Current.MainPage = new NavigationPage(new LoginPage());
                }
            }
            else
            {
                // When offline, neither a refresh nor the login page happens, only this alert.
                Utility.AlertMethod(MELVAVEL.NetworkErrorText, MELVAVEL.NetworkErrorMessageText);
            }
        }
    }
}
