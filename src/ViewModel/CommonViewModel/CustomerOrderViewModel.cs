/*
 * Backs a customer orders page. The constructor seeds one shared OrderPageModel with a today-only
 * date range, button colors, the user name, a toolbar header and role flags. The page then fills
 * the customer dropdown, the order permissions and the order list through the service providers on
 * Utility. GetCustomerData fetches orders for the selected customer, search key and dates,
 * localizes each status and attaches this view model's view and approve commands to every row.
 * Approving an order runs a confirmation dialog, then the API call, then a reload of the list.
 * Most paths toggle IsLoading around their work and report exceptions to Crashes rather than
 * rethrowing them.
 */
using BELVEVAN.APIServices.APIModels.RequestModels;
using BELVEVAN.APIServices.APIModels.ResponseModels;
using BELVEVAN.Model.CommonModel;
using BELVEVAN.View;
using BELVEVAN.View.BranchAdminView;
using BELVEVAN.View.CommonView;
using BELVEVAN.View.EmployeeView;
using BELVEVAN.View.LoginView;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Storage;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using BELVEVAN.LanguageResources;
using BELVEVAN.Helper;
using System.Globalization;

namespace BELVEVAN.ViewModel.CommonViewModel
{
    /// <summary>
    /// State is exposed mainly through OrderModelForPage. Only Header, Title, Icon, SearchIcon,
    /// IsClicked and CustomerListSelectedItem raise PropertyChanged here, so replacing
    /// OrderModelForPage or changing the two visibility flags is not announced by this class.
    /// </summary>
    public class CustomerOrderViewModel : BindableObject
    {
        OrderPageModel _orderModelForPage;
      
        /// <summary>
        /// The selected dropdown entry; its Value string becomes the companyId filter in
        /// GetCustomerData.
        /// </summary>
        CompanyData _customerListSelectedItem;
        /// <summary>
        /// Gate for the add-order navigation in CommandNavigationMenu case 5.
        /// </summary>
        bool _isClicked;
        private StackLayout header;

        /// <summary>
        /// Set by SetIsEmpOrComVisible, which leaves exactly one of this pair true.
        /// </summary>
        public bool IsEmployeeVisible { get; set; }
        public bool IsCompanyVisible { get; set; }
        /// <summary>
        /// Public counter that starts at 1; the selection setter increments it only when it is
        /// already greater than 2.
        /// </summary>
        public int count = 1;

        #region  Commands

        private Command commandApproveCustOrder;
        private Command commandNavigationMenu;
        private Command commandOnMenu;
        private Command viewCustomerCommand;
        private Command openSearchCommand;

        #endregion

        #region Constrctor

        public CustomerOrderViewModel()
        {
            // The model is created outside the try so the finally can reset IsLoading without
            // hitting a null reference.
            OrderModelForPage = new OrderPageModel();
            try
            {
                OrderModelForPage.IsLoading = true;
                OrderModelForPage.IsDate = true;
                // Both ends of the range start at the current moment. GetCustomerData formats them
                // with TextDateFormat, so only the parts kept by that format reach the API.
                OrderModelForPage.FromDate = DateTime.Now;
                OrderModelForPage.ToDate = DateTime.Now;
                // The Today button starts in the yellow color and Tomorrow in white, which matches
                // the today-only range set above.
                OrderModelForPage.TodayBtnColor = Microsoft.Maui.Graphics.Color.FromArgb(LanguageResources.MELVAVEL.TextYellowHexCode);
                OrderModelForPage.TomorrowBtnColor = Microsoft.Maui.Graphics.Color.FromArgb(LanguageResources.MELVAVEL.TextWhiteHexCode);
                OrderModelForPage.UserName = Utility.GetUserName();
                // Assigned through the property so PropertyChanged fires for the toolbar header.
                Header = new StackLayout();
                Header.Children.Add(new Views.PartialViews.ToolbarView());
                SetIsEmpOrComVisible();
                // IsLoading is cleared here and again in the finally, so it ends false whether or
                // not an exception was tracked.
                OrderModelForPage.IsLoading = false;
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            finally
            {
                OrderModelForPage.IsLoading = false;
            }
        }

        #endregion

        #region Properties

        public OrderPageModel OrderModelForPage
        {
            get { return _orderModelForPage; }
            set
            {
                _orderModelForPage = value;
            }
        }

      
        public CompanyData CustomerListSelectedItem
        {
            get { return _customerListSelectedItem; }
            set
            {
                _customerListSelectedItem = value;
                OnPropertyChanged(nameof(CustomerListSelectedItem));
                if (count > 2)
                {
                    count += 1;
                }
            }
        }

        public bool IsClicked
        {
            get { return _isClicked; }
            set
            {
                _isClicked = value;
                OnPropertyChanged(nameof(IsClicked));
            }
        }
        public StackLayout Header
        {
            get => header; set
            {

                header = value;
                OnPropertyChanged(nameof(Header));
            }
        }
        private string title = LanguageResources.MELVAVEL.TextOrders;
        public string Title
        {
            get => title; set
            {
                title = value;
                OnPropertyChanged(nameof(Title));
            }
        }
        private string icon = "historyIcon.png";
        public string Icon
        {
            get => icon;
            set
            {
                icon = value;
                OnPropertyChanged(nameof(Icon));
            }
        }

        private string searchIcon = "searchicon.png";
        public string SearchIcon
        {
            get => searchIcon;
            set
            {
                searchIcon = value;
                OnPropertyChanged(nameof(SearchIcon));
            }
        }

        #endregion

        /// <summary>
        /// Only a value of exactly true for Utility.IsEmployeeLogin selects the employee view; any
        /// other value selects the company view.
        /// </summary>
        public void SetIsEmpOrComVisible()
        {
            if (Utility.IsEmployeeLogin == true)
            {
                IsEmployeeVisible = true;
                IsCompanyVisible = false;
            }
            else
            {
                IsEmployeeVisible = false;
                IsCompanyVisible = true;
            }
        }


        #region Methods
        /// <summary>
        /// Assigning values to dropdown
        /// </summary>
        public async void GetCustomerList()
        {
            // The method is async void, so callers cannot await it, and any failure shows up only
            // through Crashes.
            try
            {
                var customerData = await Utility.CompanyDashboardServiceProvider.GetAllExecutiveCompanies();
                if (customerData != null)
                {
                    // Select changes the API objects in place and returns them. The collection
                    // therefore holds the same CompanyData instances, with the literal "All
                    // Customer" text replaced by its localized form.
                    OrderModelForPage.CustomerListItemSource = new ObservableCollection<CompanyData>(customerData.Data.Select(x =>
                    {
                        x.Text = (x.Text.Equals("All Customer")) ? LanguageResources.MELVAVEL.TextAllCustomer : x.Text;
                        return x;
                    }));
                    // Setting the selected item goes through the setter and raises PropertyChanged. If
                    // customerData.Data is empty, ElementAt(0) throws; the catch below tracks it.
                    CustomerListSelectedItem = OrderModelForPage.CustomerListItemSource.ElementAt(0);
                }
                // The dropdown becomes visible even when the API returns null, as long as nothing
                // threw.
                OrderModelForPage.IsCustomerListVisibile = true;
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
        }
        /// <summary>
        /// To get the permission from API and to check whether user can edit/manage orderList
        /// </summary>
        public void GetAccessForOrders()
        {
            // Nothing is fetched here. Permissions are copied from the cached
            // Utility.InnerPermissionsList, and the connection check only decides whether that
            // copy happens.
            try
            {
                if (Utility.CheckConnection())
                {
                    OrderModelForPage.IsLoading = true;
                    // A fresh list is created on every call, so calling again does not duplicate
                    // entries.
                    OrderModelForPage.InnerListForPermission = new List<string>();
                    foreach (var item in Utility.InnerPermissionsList)
                    {
                        if (item.Menus == "Orders")
                        {
                            // When an Orders entry exists, the add button is hidden unless one of
                            // its values is "AddOnly". With no Orders entry, the button keeps its
                            // previous state.
                            OrderModelForPage.IsAddButtonVisible = false;
                            foreach (var value in item.Values)
                            {

                                OrderModelForPage.InnerListForPermission.Add(value);
                                if (value == "AddOnly")
                                {
                                    OrderModelForPage.IsAddButtonVisible = true;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // When offline, the permission list and the add button are left unchanged.
                    Utility.AlertMethod(LanguageResources.MELVAVEL.NetworkErrorText, LanguageResources.MELVAVEL.NetworkErrorMessageText);
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            finally
            {
                OrderModelForPage.IsLoading = false;
            }
        }

        /// <summary>
        /// To Approve the Customer Order
        /// </summary>
        /// <param name="orderId"></param>
        /// <returns></returns>
        public async Task ApproveCustomerOrder(string orderId)
        {
            try
            {
                // Only code 200 shows the approved alert and reloads the list. A non-null response
                // with any other code shows no alert, and a null response shows the processing
                // alert.
                if (Utility.CheckConnection())
                {
                    ApprovedCustomerOrderResponse approveResponse = null;
                    approveResponse = await Utility.BranchDashboardServiceProvider.ApproveCustomerOrder(orderId);

                    if (approveResponse != null)
                    {
                        if (approveResponse.Code == 200)
                        {
                            Utility.AlertMethod(string.Empty, LanguageResources.MELVAVEL.OrderApprovedText);

                            OrderModelForPage.IsLoading = true;
                            // The reload replaces OrderList. GetCustomerData also clears IsLoading
                            // in its own finally.
                            await GetCustomerData();
                            OrderModelForPage.IsLoading = false;
                        }

                    }

                    else
                    {
                        Utility.AlertMethod(LanguageResources.MELVAVEL.AlertText, LanguageResources.MELVAVEL.ProcessingRequestText);
                    }

                }

            }

            catch (Exception ex)
            {
                Crashes.TrackError(ex);

            }
        }
        #endregion

        #region GetCustomerList/GetCustomerOrderData

        /// <summary>
        /// To get Customer Order Data to view CustomerOrder
        /// </summary>
        /// <returns></returns>
        public async Task GetCustomerData()
        {
            try
            {
                // OrderList is replaced before the request, so a failed or non-200 call leaves the
                // page with an empty list while IsDashboard keeps its old value.
                OrderModelForPage.IsLoading = true;
                if (Utility.CheckConnection())
                {
                    OrderModelForPage.OrderList = new ObservableCollection<BELVEVAN.APIServices.APIModels.ResponseModels.CustomerOrder>();

                    var companyId = 0;
                    // The index is always 0 in this call.
                    var index = 0;
                    if (CustomerListSelectedItem != null)
                    {
                        // Example: a Value of "" or null gives 0, and "15" gives 15. A non-numeric
                        // value makes Convert throw, which the catch below tracks.
                        companyId = (CustomerListSelectedItem.Value == "" || CustomerListSelectedItem.Value == null) ? 0 : Convert.ToInt32(CustomerListSelectedItem.Value);
                    }
                    // Dates are formatted with the invariant culture, so the request text does not
                    // depend on the device locale.
                    var response = await Utility.BranchDashboardServiceProvider.GetCustomerOrderData(OrderModelForPage.SearchKey, (OrderModelForPage.FromDate).ToString(LanguageResources.MELVAVEL.TextDateFormat, CultureInfo.InvariantCulture),
                    (OrderModelForPage.ToDate).ToString(LanguageResources.MELVAVEL.TextDateFormat, CultureInfo.InvariantCulture), companyId, index);
                    if (response != null && response.Code == 200 && response.Data != null)
                    {
                        foreach (var item in response.Data)
                        {
                            // Each row gets the cached command instances, so row buttons call back
                            // into this view model.
                            item.ViewCommand = ViewCustomerCommand;
                            item.ApproveCommand = CommandApproveCustOrder;

                            // English API statuses are replaced with localized text before
                            // display. A status not listed here keeps its API text.
                            switch (item.Status)
                            {
                                case "Accepted":
                                    item.Status = LanguageResources.MELVAVEL.TextAccepted;
                                    break;
                                case "Approved":
                                    item.Status = LanguageResources.MELVAVEL.TextApproved;
                                    break;
                                case "Completed":
                                    item.Status = LanguageResources.MELVAVEL.TextCompleted;
                                    // The approve icon is turned on only for Completed rows when
                                    // the login type is exactly "Admin". For other login types the
                                    // flag stays as the API delivered it.
                                    if (Preferences.Get("LoginType", string.Empty) == "Admin")
                                    {
                                        item.IsApproveIconVisible = true;
                                    }
                                    break;
                                case "Unassigned":
                                    item.Status = LanguageResources.MELVAVEL.TextUnassigned;
                                    break;
                                case "Unaccepted":
                                    item.Status = LanguageResources.MELVAVEL.TextUnaccepted;
                                    break;
                                case "In-Progress":
                                    item.Status = LanguageResources.MELVAVEL.InProgress;
                                    break;
                                case "Billed":
                                    item.Status = LanguageResources.MELVAVEL.TextBilled;
                                    break;
                                default:
                                    item.Status = item.Status;
                                    break;
                            }

                            OrderModelForPage.OrderList.Add(item);
                        }

                        // IsDashboard is updated only after a successful response: it is true when
                        // there are no rows and false otherwise.
                        if (OrderModelForPage.OrderList.Count > 0)
                        {
                            OrderModelForPage.IsDashboard = false;
                        }
                        else
                        {
                            OrderModelForPage.IsDashboard = true;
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
                OrderModelForPage.IsLoading = false;
            }
        }
        #endregion

        #region Commands

        /// <summary>
        /// Created on first access and then cached. The command parameter is converted to a string
        /// and used as the order id.
        /// </summary>
        public Command CommandApproveCustOrder => commandApproveCustOrder = commandApproveCustOrder ?? new Command(async (req) =>
        {
            try
            {
                if (req != null)
                {
                    // Cancelling the dialog changes nothing. The finally below still clears
                    // IsLoading after ApproveCustomerOrder has reloaded the list.
                    var accept = await Application.Current.MainPage.DisplayAlert(string.Empty, LanguageResources.MELVAVEL.KeyApproveConf, LanguageResources.MELVAVEL.YesText, LanguageResources.MELVAVEL.TextCancel);
                    if (accept)
                    {
                        if (Utility.CheckConnection())
                        {
                            OrderModelForPage.IsLoading = true;
                            await ApproveCustomerOrder(Convert.ToString(Convert.ToString(req)));
                        }
                        else
                        {
                            Utility.AlertMethod(LanguageResources.MELVAVEL.NetworkErrorText, LanguageResources.MELVAVEL.NetworkErrorMessageText);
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
                OrderModelForPage.IsLoading = false;
            }
        });

        /// <summary>
        /// The parameter is converted with Convert.ToInt32: 0 opens the home dashboard for the
        /// login type, 1 opens History, 4 opens CustomerOrders, 5 pushes a new-order page, and any
        /// other number logs out. A null parameter converts to 0, and a non-numeric one throws into
        /// the catch.
        /// </summary>
        public Command CommandNavigationMenu => commandNavigationMenu = commandNavigationMenu ?? new Command(async (req) =>
        {
            try
            {
                switch (Convert.ToInt32(req))
                {
                    case 0:
                        switch (Preferences.Get("LoginType", string.Empty))
                        {
                            case "Admin":
                                // Each admin login type opens its own dashboard; every other login
                                // type, including none, opens the employee dashboard.
                                Application.Current.MainPage = new NavigationPage(new View.BranchAdminView.BranchAdminDashboard());
                                break;
                            case "SuperAdmin":
                                Application.Current.MainPage = new NavigationPage(new View.SuperAdminView.SuperAdminDashboard());
                                break;
                            default:
                                Application.Current.MainPage = new NavigationPage(new View.EmployeeView.Dashboard());
                                break;
                        }
                        break;
                    case 1:
                        // Replacing MainPage discards the current navigation stack, whereas case 5
                        // pushes onto it.
                        Application.Current.MainPage = new NavigationPage(new View.EmployeeView.History());
                        break;
                    case 4:
                        Application.Current.MainPage = new NavigationPage(new CustomerOrders());
                        break;
                    case 5:
                        // IsClicked is cleared before the push, so a second tap made before
                        // navigation finishes does nothing. The catch sets it back to true so a
                        // failed push can be tried again.
                        if (IsClicked)
                        {
                            IsClicked = false;
                            await Application.Current.MainPage.Navigation.PushAsync(new EditCustomerOrder(string.Empty, 1));
                        }
                        break;
                    default:
                        OrderModelForPage.IsLoading = true;
                        // Logout is awaited with the loader shown, and only then is the login page
                        // installed as the new root.
                        await Utility.Logout();
                        OrderModelForPage.IsLoading = false;

                        Application.Current.MainPage = new NavigationPage(new LoginPage());
                        break;
                }

            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
                IsClicked = true;
            }
        });

        /// <summary>
        /// Toggles menu visibility. Unlike the other commands, it rethrows exceptions instead of
        /// tracking them.
        /// </summary>
        public Command CommandOnMenu => commandOnMenu = new Command(() =>
        {
            try
            {
                OrderModelForPage.IsMenuVisible = !OrderModelForPage.IsMenuVisible;
            }
            catch (Exception)
            {

                throw;
            }
        });

        public Command ViewCustomerCommand => viewCustomerCommand = viewCustomerCommand ?? new Command(async (req) =>
        {
            try
            {
                // A parameter that is not a CustomerOrder becomes null, and reading its fields
                // then throws into the catch.
                var customerDataReq = req as BELVEVAN.APIServices.APIModels.ResponseModels.CustomerOrder;
                if (Utility.CheckConnection())
                {
                    OrderModelForPage.IsLoading = true;
                    // The status passed on is the localized text that GetCustomerData wrote into
                    // the row, not the raw API value.
                    await Application.Current.MainPage.Navigation.PushAsync(new CustomerView(Convert.ToString(customerDataReq.OrderID), customerDataReq.Status));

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
                OrderModelForPage.IsLoading = false;
            }
        });

        /// <summary>
        /// Toggles the search popup. The SearchKey entered there is read by the next
        /// GetCustomerData call.
        /// </summary>
        public Command OpenSearchCommand => openSearchCommand = openSearchCommand ?? new Command(() => {
            OrderModelForPage.IsSearchPopup = !OrderModelForPage.IsSearchPopup;
        
        });

        #endregion
    }
}
