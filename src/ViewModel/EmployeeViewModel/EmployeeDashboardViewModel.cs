using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using BELVEVAN.Models.EmployeeModels;
using BELVEVAN.APIServices.APIModels.ResponseModels;
using BELVEVAN.APIServices.APIModels.RequestModels;
using System.Net.Http;
using System.Net.Http.Json;
using BELVEVAN.APIServices;
using BELVEVAN.Helper;
using BELVEVAN.View.CommonView;
using BELVEVAN.View;
using BELVEVAN.LanguageResources;
using BELVEVAN.View.EmployeeView;
using BELVEVAN.View.LoginView;
using BELVEVAN.Model.EmployeeModel;
using CommunityToolkit.Mvvm.Input;
using BELVEVAN.View.EmployeeView.EmployeeTrainingView;
using Microsoft.Extensions.Configuration;
using Microsoft.Maui.Platform;
using Microsoft.Maui;
using Plugin.Media;
using Plugin.Media.Abstractions;
using CommunityToolkit.Maui.Core.Primitives;
using CommunityToolkit.Maui.Views;
using Microsoft.Maui.ApplicationModel;
using Application = Microsoft.Maui.Controls.Application;
using LanguageResourceKey = BELVEVAN.LanguageResources;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Storage;
using Microsoft.AppCenter.Crashes;

namespace BELVEVAN.ViewModel.EmployeeViewModel
{
    /// <summary>
    /// View model for Employee dashboard screen and its functionalities 
    /// </summary>  
    public partial class EmployeeDashboardViewModel : BindableObject
    {
        private EmployeeDashboardModel empModel;
        Questiondetails question;
        private WebViewSource webViewSourceURL;
        private string uRLForPDF;
        private bool isVisibleInstructionsPopup;
        private bool isVisibleButton;
        private bool isVisiblePDF;
        private bool isVisibleVideo;
        ContainersList companyContainersSelected;
        DepartmentList companyDepartmentSelected;
        StackLayout header;
        CompanyData customerListSelectedItem;
        private readonly IConfiguration _configuration;
        /// <summary>
        /// Stores title value
        /// </summary>
        private string title = LanguageResourceKey.MELVAVEL.DashboardKey;
        /// <summary>
        /// Stores icon value
        /// </summary>
        private string icon = "dashboard.png";
        /// <summary>
        /// Stores search icon value
        /// </summary>
        private string searchIcon = "searchicon.png";
        private string BaseUrl = string.Empty;
        /// <summary>
        /// Stores google map url value
        /// </summary>
        private string GoogleMapURL = string.Empty;
        /// <summary>
        /// Stores apple map url value
        /// </summary>
        private string AppleMapURL = string.Empty;

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="EmployeeDashboardViewModel  "/> class.
        /// </summary>  
        public EmployeeDashboardViewModel()
        {
            try
            {
                EmpModel = new EmployeeDashboardModel();
                var language  = Preferences.Get("LanguageChange", string.Empty);
                if (string.IsNullOrEmpty(language))
                {
                    language = "English";
                }
                var culture = CultureInfo.GetCultures(CultureTypes.NeutralCultures).ToList().First(element => element.EnglishName.Contains(language));
                Helper.Utility.cultureInfo = LanguageResourceKey.MELVAVEL.Culture = culture;
                GetLanguageList();
                switch (Preferences.Get("LoginType", string.Empty))
                {
                    case "Comp":
                        Utility.IsEmployeeLogin = false;
                        Utility.IsBranchAdminLogin = false;
                        break;
                    case "Admin":
                        Utility.IsEmployeeLogin = false;
                        Utility.IsBranchAdminLogin = true;
                        break;
                    case "Emp":
                        Utility.IsEmployeeLogin = true;
                        Utility.IsBranchAdminLogin = false;
                        break;
                    default:
                        break;
                }
                EmpModel.FromDate = DateTime.Now;
                EmpModel.ToDate = DateTime.Now;
                EmpModel.TodayBtnColor = Color.FromArgb(LanguageResourceKey.MELVAVEL.TextYellowHexCode);
                EmpModel.TomorrowBtnColor = Color.FromArgb(LanguageResourceKey.MELVAVEL.TextWhiteHexCode);
                EmpModel.UserName = Utility.GetUserName();
                EmpModel.DashboardItems = new ObservableCollection<DashboardItem>();
                Header = new StackLayout();
                Header.Children.Add(new Views.PartialViews.ToolbarView());
                SetIsEmpOrComVisible();
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
#if DEBUG
                throw;
#endif

            }
        }
        #endregion

        #region Properties
        public string Title { get => LanguageResourceKey.MELVAVEL.DashboardKey; set { title = value; OnPropertyChanged("Title"); } }
        public string Icon { get => icon; set { icon = value; OnPropertyChanged("Icon"); } }
        public StackLayout Header { get => header; set { header = value; OnPropertyChanged("Header"); } }
        public EmployeeDashboardModel EmpModel { get => empModel; set => empModel = value; }
        public Questiondetails Question { get => question; set { question = value; OnPropertyChanged("Question"); } }
        public WebViewSource WebViewSourceURL { get => webViewSourceURL; set { webViewSourceURL = value; OnPropertyChanged("WebViewSourceURL"); } }
        public string URLForPDF { get => uRLForPDF; set { uRLForPDF = value; OnPropertyChanged("URLForPDF"); } }
        public bool IsVisibleInstructionsPopup { get => isVisibleInstructionsPopup; set { isVisibleInstructionsPopup = value; OnPropertyChanged("IsVisibleInstructionsPopup"); } }
        public bool IsVisibleButton { get => isVisibleButton; set { isVisibleButton = value; OnPropertyChanged("IsVisibleButton"); } }
        public bool IsVisiblePDF { get => isVisiblePDF; set { isVisiblePDF = value; OnPropertyChanged("IsVisiblePDF"); } }
        public bool IsVisibleVideo { get => isVisibleVideo; set { isVisibleVideo = value; OnPropertyChanged("IsVisibleVideo"); } }
        public ContainersList CompanyContainersSelected { get => companyContainersSelected; set { companyContainersSelected = value; OnPropertyChanged("CompanyContainersSelected"); } }
        public DepartmentList CompanyDepartmentSelected { get => companyDepartmentSelected; set { companyDepartmentSelected = value; OnPropertyChanged("CompanyDepartmentSelected"); } }
        /// <summary>
        /// Stores search icon value
        /// </summary>
        public string SearchIcon { get => searchIcon; set { searchIcon = value; OnPropertyChanged("SearchIcon"); } }
        public CompanyData CustomerListSelectedItem
        {
            get => customerListSelectedItem;
            set
            {
                customerListSelectedItem = value;
                OnPropertyChanged("CustomerListSelectedItem");
                SearchOrders();

            }
        }
        private Command refreshCommandForViewAndSignDocument;

        public Command RefreshCommandForViewAndSignDocument => refreshCommandForViewAndSignDocument ??= new Command(async () =>
         {
             try
             {
                 EmpModel.IsRefreshingViewAndSignDocument = true;
                await GetDocumentforSign();
                 EmpModel.IsRefreshingViewAndSignDocument = false;

             }
             catch (Exception ex)
             {
                 Crashes.TrackError(ex);
#if DEBUG
                //print exception
                throw;
#endif

             }
         });
        private Command viewSignedDocumentCommand;

        public Command ViewSignedDocumentCommand => viewSignedDocumentCommand ?? (viewSignedDocumentCommand = new Command(async (e) =>
        {
            try
            {
                var item = e as SignDocument;
                EmpModel.SelectedIdOfDocumentforSign = item.SendDocumentID;
                Utility.DocumentId = EmpModel.SelectedIdOfDocumentforSign;
                await ViewSignedDocument();
                await Application.Current.MainPage.Navigation.PushAsync(new ViewSignDocumentForEmployee());
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
#if DEBUG
                //print exception
                throw;
#endif

            }
        }));
        private Command closeEmpViewCommand;

        public Command CloseEmpViewCommand => closeEmpViewCommand ?? (closeEmpViewCommand = new Command(() =>
        {
            try
            {
                EmpModel.IsInnerEmpoyee = false;
            }

            catch (Exception ex)
            {
                Crashes.TrackError(ex);
#if DEBUG
                //print exception
                throw;
#endif

            }
        }));

        [RelayCommand]
        private static void Back()
        {
            Application.Current.MainPage.Navigation.PopAsync();
        }

        private Command viewDocumentForSign;
        public Command ViewDocumentForSign
        {
            get
            {
                return viewDocumentForSign = new Command((e) =>
                {
                    var item = e as SignDocument;
                    EmpModel.SelectedIdOfDocumentforSign = item.DocumentID;
                    Utility.DocumentIdForSign = EmpModel.SelectedIdOfDocumentforSign;
                    Application.Current.MainPage.Navigation.PushAsync(new EmployeeDocumentForSign());
                });
            }
        }
        private Command openSearchCommand;
        /// <summary>
        /// Gets the open search command.
        /// </summary>
        public Command OpenSearchCommand => openSearchCommand ?? (openSearchCommand = new Command(req =>
        {
            if (Convert.ToInt32(req) == 1)
            {
                EmpModel.IsCmpOrder = false;
                return;
            }
            EmpModel.IsSearchPopup = !EmpModel.IsSearchPopup;
        }));

        /// <summary>
        /// Search method
        /// </summary>
        [RelayCommand]
        private void Search()
        {

            if (EmpModel.FromDate <= EmpModel.ToDate)
            {
                if (Utility.CheckConnection())
                {
                    if (SearchIcon == "searchicon.png")
                    {
                        SearchIcon = "filtericon.png";
                    }
                    SearchOrders();
                }
                else
                {
                    Utility.AlertMethod(LanguageResourceKey.MELVAVEL.NetworkErrorText, LanguageResourceKey.MELVAVEL.NetworkErrorMessageText);
                }
            }
            else
            {
                Utility.AlertMethod(LanguageResourceKey.MELVAVEL.AlertText, LanguageResourceKey.MELVAVEL.DateErrorText);
            }
        }
        /// <summary>
        /// Reset the search filter 
        /// </summary>
        [RelayCommand]
        private async Task Reset()
        {
            try
            {
                if (SearchIcon != "searchicon.png")
                {
                    SearchIcon = "searchicon.png";
                }
                EmpModel.TodayBtnColor = Color.FromArgb(LanguageResourceKey.MELVAVEL.TextYellowHexCode);
                EmpModel.TomorrowBtnColor = Color.FromArgb(LanguageResourceKey.MELVAVEL.TextWhiteHexCode);
                EmpModel.IsDate = true;
                EmpModel.IsSearchPopup = false;
                EmpModel.SearchKey = string.Empty;
                EmpModel.FromDate = DateTime.Now;
                EmpModel.ToDate = DateTime.Now;
                if (Utility.IsEmployeeLogin)
                {
                    GetData();
                }
                else
                {
                    if (Utility.CheckConnection())
                    {
                        switch (EmpModel.IsMenuType)
                        {
                            case 0:
                                EmpModel.IsAllAndApprov = true;
                                EmpModel.IsCompAndInProc = false;
                                await GetDashboard();
                                break;

                            case 4:
                                EmpModel.IsAllAndApprov = false;
                                EmpModel.IsCompAndInProc = true;
                                await GetInProcOrder();
                                break;

                            case 5:
                                EmpModel.IsAllAndApprov = false;
                                EmpModel.IsCompAndInProc = true;
                                await GetCompletedOrder();
                                break;

                            case 6:
                                EmpModel.IsAllAndApprov = false;
                                EmpModel.IsCompAndInProc = false;
                                await GetApprovedOrders();
                                break;

                            default:
                                EmpModel.IsAllAndApprov = true;
                                EmpModel.IsCompAndInProc = false;
                                await GetDashboard();
                                break;
                        }

                    }
                    else
                    {
                        Utility.AlertMethod(LanguageResourceKey.MELVAVEL.NetworkErrorText, LanguageResourceKey.MELVAVEL.NetworkErrorMessageText);

                    }
                }

            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
#if DEBUG
                //print exception
                throw;
#endif

            }

        }
        private Command languageChangeCommand;
        public Command LanguageChangeCommand => languageChangeCommand ?? (languageChangeCommand = new Command(async obj =>
        {
            try
            {
                var item = obj as LanguagePreviewModel;
                EmpModel.IsLoading = true;
                await Task.Delay(100);
                Microsoft.Maui.Storage.Preferences.Set("LanguageChange", Convert.ToString(item.LanguageName));
                Application.Current.MainPage = new NavigationPage(new Dashboard());
                EmpModel.IsLoading = false;
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
#if DEBUG
                //print exception
                throw;
#endif

            }
        }));


        private Command expanderClicked;

        public Command ExpanderClicked => expanderClicked ?? (expanderClicked = new Command(() =>
          {
              try
              {
                  if (!EmpModel.IsExpanded)
                  {
                      EmpModel.IsExpanded = true;
                  }

                  else
                  {
                      EmpModel.IsExpanded = false;
                  }
              }
              catch (Exception ex)
              {
                  Crashes.TrackError(ex);
#if DEBUG
                  //print exception
                  throw;
#endif

              }

          }));
        private Command expanderCloseClicked;

        public Command ExpanderCloseClicked => expanderCloseClicked ?? (expanderCloseClicked = new Command(() =>
        {
            try
            {
                EmpModel.IsExpanded = false;
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
#if DEBUG
                //print exception
                throw;
#endif

            }

        }));


        private Command commandOnMenu;

        public Command CommandOnMenu
        {
            get
            {
                commandOnMenu = new Command(() =>
                {
                    try
                    {
                        EmpModel.IsMenuVisible = !EmpModel.IsMenuVisible;
                    }
                    catch (Exception)
                    {
                        throw;
                    }

                });
                return commandOnMenu;
            }
        }

        private Command commandEarningDetails;
        public Command CommandEarningDetails => commandEarningDetails ?? (commandEarningDetails = new Command(async req =>
        {
            try
            {
                if (req != null)
                {
                    if (Utility.CheckConnection())
                    {
                        switch (Convert.ToInt32(req))
                        {
                            case 0:
                                EmpModel.IsMenuType = 0;
                                await Application.Current.MainPage.Navigation.PushAsync(new EarningDetails(Convert.ToInt32(req)));
                                break;

                            case 1:
                                EmpModel.IsMenuType = 0;
                                await Application.Current.MainPage.Navigation.PushAsync(new EarningDetails(Convert.ToInt32(req)));
                                break;

                            case 2:
                                break;

                            case 3:
                                EmpModel.IsMenuType = 0;
                                EmpModel.IsAllAndApprov = true;
                                EmpModel.IsCompAndInProc = false;
                                EmpModel.IsApprovedOrderListVisible = false;
                                EmpModel.IsLoading = true;
                                await GetDashboard();
                                EmpModel.IsLoading = false;
                                break;

                            case 4:
                                EmpModel.IsMenuType = 4;
                                EmpModel.IsAllAndApprov = false;
                                EmpModel.IsCompAndInProc = true;
                                EmpModel.IsApprovedOrderListVisible = false;
                                EmpModel.IsLoading = true;
                                EmpModel.IsLoading = false;
                                await GetInProcOrder();

                                break;

                            case 5:
                                EmpModel.IsMenuType = 5;
                                EmpModel.IsAllAndApprov = false;
                                EmpModel.IsCompAndInProc = true;
                                EmpModel.IsApprovedOrderListVisible = false;
                                EmpModel.IsLoading = true;
                                await GetCompletedOrder();
                                EmpModel.IsLoading = false;

                                break;

                            case 6:
                                EmpModel.IsMenuType = 6;
                                EmpModel.IsAllAndApprov = false;
                                EmpModel.IsCompAndInProc = false;
                                EmpModel.IsApprovedOrderListVisible = true;
                                EmpModel.IsLoading = true;
                                await GetApprovedOrders();
                                EmpModel.IsLoading = false;

                                break;
                            case 10:
                                EmpModel.IsMenuType = 0;
                                break;

                            default:
                                break;

                        }
                    }
                    else
                    {
                        Utility.AlertMethod(LanguageResourceKey.MELVAVEL.NetworkErrorText, LanguageResourceKey.MELVAVEL.NetworkErrorMessageText);
                    }
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
#if DEBUG
                //print exception
                throw;
#endif
            }
            finally
            {
                EmpModel.IsLoading = false;
            }
        }));


        private Command commandDecline;
        public Command DeclineCommand => commandDecline ?? (commandDecline = new Command(async req =>
        {
            try
            {
                var orderModel = req as OrderModel;
                orderModel.IsDeclinedButtonEnable = false;
                var IsConfirm = await Application.Current.MainPage.DisplayAlert(string.Empty, LanguageResourceKey.MELVAVEL.ConfirmationText,
                    LanguageResourceKey.MELVAVEL.YesText, LanguageResourceKey.MELVAVEL.NoText);
                if (IsConfirm)
                {
                    if (Utility.CheckConnection())
                    {
                        EmpModel.IsLoading = true;
                        await AcceptOrder(Convert.ToString(orderModel.OrderID), 1);
                        orderModel.IsDeclinedButtonEnable = true;
                    }
                    else
                    {
                        Utility.AlertMethod(LanguageResourceKey.MELVAVEL.NetworkErrorText, LanguageResourceKey.MELVAVEL.NetworkErrorMessageText);
                        orderModel.IsDeclinedButtonEnable = true;
                    }
                }
                orderModel.IsDeclinedButtonEnable = true;
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
#if DEBUG
                //print exception
                throw;
#endif

            }
            finally
            {
                EmpModel.IsLoading = false;
            }
        }));
        public async Task GetQuizTypeDetails()
        {
            try
            {
                if (Utility.CheckConnection())
                {
                    EmpModel.IsLoading = true;
                    string StartDate = "05/01/2024";
                    string EndDate = "06/08/2024";
                    bool IsAssigned = true;
                    EmpModel.QuizTypeList = new ObservableCollection<QuizDetails>();


                    var response = await Utility.EmployeeDashboardServiceProvider.GetQuizTypeReportDetails(StartDate, EndDate, IsAssigned);

                    if (response != null)
                    {
                        foreach (var item in response.Data)
                        {

                            if (item.Status == "Quiz Sent" || item.Status == "Pending")
                            {
                                EmpModel.QuizTypeList.Add(item);

                            }
                            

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
                EmpModel.IsLoading = false;
            }
        }

        private Command commandAccept;
        public Command AcceptCommand => commandAccept ?? (commandAccept = new Command(async req =>
        {
            try
            {
                if (Utility.CheckConnection())
                {
                    var orderModel = req as OrderModel;
                    orderModel.IsAcceptButtonEnable = false;

                    

                    if (EmpModel.QuizTypeList.Count >= 1) 
                    {

                        await Application.Current.MainPage.DisplayAlert("Alert", "You have a quiz", "Ok");

                        await AcceptOrder(Convert.ToString(orderModel.OrderID), 0);

                    }

                    else 
                    {

                        await AcceptOrder(Convert.ToString(orderModel.OrderID), 0);
                    }

                   
                    orderModel.IsAcceptButtonEnable = true;
                }
                else
                {
                    Utility.AlertMethod(LanguageResourceKey.MELVAVEL.NetworkErrorText, LanguageResourceKey.MELVAVEL.NetworkErrorMessageText);

                }

            }
            catch (Exception ex)
            {
            

                Crashes.TrackError(ex);
#if DEBUG
                throw;
#endif

            }
            finally
            {
                EmpModel.IsLoading = false;
            }
        }));

        [RelayCommand]
        private void CloseFloatingMenu()
        {
            try
            {
                if (EmpModel.IsMenuVisible)
                {
                    EmpModel.IsMenuVisible = !EmpModel.IsMenuVisible;
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
#if DEBUG
                //print exception
                throw;
#endif

            }
        }

        private Command addressPopupCommand;
        public Command AddressPopupCommand
        {
            get
            {
                addressPopupCommand = new Command(req =>
                {
                    if (!EmpModel.IsAddressPopupVisible)
                    {
                        EmpModel.IsAddressPopupVisible = true;
                        if (req != null)
                        {
                            var order = req as OrderModel;
                            EmpModel.DeptAddress = order.DepartmentAddressDetails.Street + ", " + order.DepartmentAddressDetails.City + ", " + order.DepartmentAddressDetails.State + " " + order.DepartmentAddressDetails.PostalCode + ", " + order.DepartmentAddressDetails.Country;
                        }

                    }
                    else
                    {
                        EmpModel.IsAddressPopupVisible = false;
                    }


                });
                return addressPopupCommand;

            }
        }

        private Command commandNavigationMenu;

        public Command CommandNavigationMenu => commandNavigationMenu ?? (commandNavigationMenu = new Command(async req =>
        {
            switch (Convert.ToInt32(req))
            {
                case 0:
                    Application.Current.MainPage = new NavigationPage(new Dashboard());
                    break;
                case 1:
                    Application.Current.MainPage = new NavigationPage(new History());
                    break;
                case 4:
                    Application.Current.MainPage = new NavigationPage(new View.CommonView.CustomerOrders());
                    break;
                case 5:
                    await Application.Current.MainPage.Navigation.PushAsync(new LoadOutHistory());
                    break;
                case 10:
                    await Application.Current.MainPage.Navigation.PushAsync(new ChatPreference());
                    break;
                case 12:
                    await Application.Current.MainPage.Navigation.PushAsync(new EarningHistory());
                    break;


                case 30:
                    await GetDocumentforSign();
                    await Application.Current.MainPage.Navigation.PushAsync(new ViewEmployeeDocument());
                    break;

                    case 32:
                    await Application.Current.MainPage.Navigation.PushAsync(new QuizListPage());
                    break;

                case 8:
                case 9:
                case 31:
                    break;

                default:
                    EmpModel.IsLoading = true;
                    await Utility.Logout();
                    EmpModel.IsLoading = false;
                    Application.Current.MainPage = new NavigationPage(new LoginPage());
                    break;

            }
        }));

        [RelayCommand]
        private void BackGround()
        {
            if (EmpModel.IsMenuVisible)
            {
                EmpModel.IsMenuVisible = !EmpModel.IsMenuVisible;
            }
        }

        private Command viewCustomerCommand;

        public Command ViewCustomerCommand => viewCustomerCommand ?? (viewCustomerCommand = new Command(async req =>
        {
            try
            {
                if (Utility.CheckConnection())
                {
                    var order = req as OrderModel;
                    if (EmpModel.IsClicked)
                    {
                        EmpModel.IsClicked = false;
                        EmpModel.IsLoading = true;
                        await Application.Current.MainPage.Navigation.PushAsync(new CustomerView(Convert.ToString(order.OrderID), order.Status));
                        EmpModel.IsLoading = false;

                    }
                }
                else
                {
                    Utility.AlertMethod(LanguageResourceKey.MELVAVEL.NetworkErrorText, LanguageResourceKey.MELVAVEL.NetworkErrorMessageText);
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
                EmpModel.IsClicked = true;
            }
            finally
            {
                EmpModel.IsLoading = false;
            }
        }));

        private Command commandDeleteCustOrder;

        public Command CommandDeleteCustOrder => commandDeleteCustOrder ?? (commandDeleteCustOrder = new Command(async req =>
            {
                try
                {
                    if (req != null)
                    {
                        var order = req as OrderModel;
                        if (Convert.ToBoolean(order.IsDeleteAllowed))
                        {
                            if (await Application.Current.MainPage.DisplayAlert(string.Empty, LanguageResourceKey.MELVAVEL.KeyDeleteConf, LanguageResourceKey.MELVAVEL.YesText, LanguageResourceKey.MELVAVEL.TextCancel))
                            {
                                if (Utility.CheckConnection())
                                {
                                    EmpModel.IsLoading = true;
                                    await DeleteCustomerOrder(Convert.ToString(order.OrderID));
                                    EmpModel.IsLoading = false;

                                }
                                else
                                {
                                    Utility.AlertMethod(LanguageResourceKey.MELVAVEL.NetworkErrorText, LanguageResourceKey.MELVAVEL.NetworkErrorMessageText);
                                }
                            }
                        }
                        else
                        {
                            if (order.Status == "Completed")
                            {
                                Utility.AlertMethod(string.Empty, LanguageResourceKey.MELVAVEL.KeyDeleteCustCompOrderMsg);

                            }
                            else
                            {
                                Utility.AlertMethod(string.Empty, LanguageResourceKey.MELVAVEL.KeyDeleteCustOrderMsg);

                            }
                        }

                    }
                }
                catch (Exception ex)
                {
                    Crashes.TrackError(ex);
#if DEBUG
                    throw;
#endif
                }
                finally
                {
                    EmpModel.IsLoading = false;
                }
            }));



        private Command editCustomerOrderCommand;

        public Command EditCustomerOrderCommand => editCustomerOrderCommand ?? (editCustomerOrderCommand = new Command(req =>
        {
            try
            {
                if (req != null)
                {
                    var item = req as OrderModel;
                    if (Convert.ToBoolean(item.IsDeleteAllowed))
                    {
                        if (Utility.CheckConnection())
                        {
                            if (EmpModel.IsClicked)
                            {
                                EmpModel.IsLoading = true;
                                EmpModel.IsClicked = false;
                                Application.Current.MainPage.Navigation.PushAsync(new EditCustomerOrder(Convert.ToString(item.OrderID), 0));
                            }
                        }
                        else
                        {
                            Utility.AlertMethod(LanguageResourceKey.MELVAVEL.NetworkErrorText, LanguageResourceKey.MELVAVEL.NetworkErrorMessageText);
                        }
                    }
                    else
                    {
                        if (item.Status == "Completed")
                        {
                            Utility.AlertMethod(string.Empty, LanguageResourceKey.MELVAVEL.KeyEditCustCompOrderMsg);
                        }
                        else
                        {
                            Utility.AlertMethod(string.Empty, LanguageResourceKey.MELVAVEL.KeyEditCustOrderMsg);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
                EmpModel.IsClicked = true;

#if DEBUG
                //print exception
                throw;
#endif
            }
            finally
            {
                EmpModel.IsLoading = false;
            }
        }));

        private Command commandDeleteCustOrderDash;

        public Command CommandDeleteCustOrderDash => commandDeleteCustOrderDash ?? (commandDeleteCustOrderDash = new Command(async req =>
        {
            try
            {
                if (req != null)
                {
                    EmpModel.IsCancelSubReasonVisible = true;
                    var order = req as OrderModel;

                    EmpModel.SubReasonLst = new ObservableCollection<Reason>();
                    var SubReasons = await Utility.CompanyDashboardServiceProvider.GetSubReason(1);
                    if (SubReasons != null)
                    {
                        switch (SubReasons.Code)
                        {
                            case 200:
                                foreach (var item in SubReasons.data.x)
                                {
                                    item.OrderId = order.OrderID.ToString();
                                    EmpModel.SubReasonLst.Add(item);
                                }
                                break;
                            case 401:
                                if (Utility.CheckConnection())
                                {
                                    LoginResponse result = null;
                                    result = await Utility.ServiceProvider.RefreshToken();
                                    if (result != null)
                                    {
                                        if (result.Code == 200)
                                        {
                                            CommandDeleteCustOrderDash.Execute(req);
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
                                    Utility.AlertMethod(LanguageResourceKey.MELVAVEL.NetworkErrorText, LanguageResourceKey.MELVAVEL.NetworkErrorMessageText);
                                }
                                break;
                            case 500:
                                Utility.AlertMethod(LanguageResourceKey.MELVAVEL.AlertText, LanguageResourceKey.MELVAVEL.InternalServerErrorMessage);
                                break;
                            case 400:
                                Utility.AlertMethod(LanguageResourceKey.MELVAVEL.AlertText, SubReasons.Message);
                                break;
                            default:
                                Utility.AlertMethod(LanguageResourceKey.MELVAVEL.AlertText, LanguageResourceKey.MELVAVEL.DefaultMessage);
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
#if DEBUG
                //print exception
                throw;
#endif
            }
            finally
            {
                EmpModel.IsLoading = false;
            }
        }));


        private Command commandApproveCustOrder;

        public Command CommandApproveCustOrder => commandApproveCustOrder ?? (commandApproveCustOrder = new Command(async req =>
        {
            try
            {
                if (req != null)
                {
                    if (await Application.Current.MainPage.DisplayAlert(string.Empty, LanguageResourceKey.MELVAVEL.KeyApproveConf, LanguageResourceKey.MELVAVEL.YesText, LanguageResourceKey.MELVAVEL.TextCancel))
                    {
                        if (Utility.CheckConnection())
                        {
                            EmpModel.IsLoading = true;
                            await ApproveCustomerOrder(Convert.ToString(Convert.ToString(req)));
                            EmpModel.IsLoading = false;

                        }
                        else
                        {
                            Utility.AlertMethod(LanguageResourceKey.MELVAVEL.NetworkErrorText, LanguageResourceKey.MELVAVEL.NetworkErrorMessageText);
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);

#if DEBUG
                //print exception
                throw;
#endif
            }
            finally
            {
                EmpModel.IsLoading = false;
            }

        }));

        private Command commandAddContainer;

        public Command CommandAddContainer => commandAddContainer ?? (commandAddContainer = new Command(async req =>
        {
            try
            {
                if (req != null)
                {
                    EmpModel.IsLoading = true;
                    EmpModel.AddContainerCount = 0;
                    EmpModel.IsAddContainerPopupVisible = true;
                    EmpModel.SelectedOrderID = Convert.ToInt32(req);
                    await GetAddContainerItems(EmpModel.SelectedOrderID);
                }
                else
                {
                    EmpModel.IsAddContainerPopupVisible = false;
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
#if DEBUG
                //print exception
                throw;
#endif
            }
            finally
            {
                EmpModel.IsLoading = false;
            }
        }));

        private Command commandSaveContainer;

        public Command CommandSaveContainer => commandSaveContainer ?? (commandSaveContainer = new Command(async () =>
        {
            try
            {
                EmpModel.IsLoading = true;
                var response = await Utility.BranchDashboardServiceProvider.AddContainer(new AddContainerReq { OrderID = EmpModel.SelectedOrderID, CompanyContainerID = Convert.ToInt32(CompanyContainersSelected?.Value), DepartmentID = CompanyDepartmentSelected?.Value ?? 0, Count = EmpModel.AddContainerCount });
                Utility.AlertMethod(string.Empty, response?.Message ?? LanguageResourceKey.MELVAVEL.ProcessingRequestText);
                if (response?.Code == 200)
                {
                    EmpModel.IsAddContainerPopupVisible = false;
                    await GetDashboard();
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            finally
            {
                EmpModel.IsLoading = false;
            }
        }));

        private Command containerDetailsCommand;

        public Command ContainerDetailsCommand
        {
            get
            {
                containerDetailsCommand = new Command(async param =>
                {
                    EmpModel.IsLoading = true;
                    try
                    {
                        var parameter = (OrderUpdated)param;
                        await GetCompletedOrderForComapany(parameter.OrderID.ToString(), parameter.OrderContainerItemID.ToString(), parameter.ContainerNumber);
                        EmpModel.IsCmpOrder = true;
                        EmpModel.IsEditButton = false;
                    }
                    catch (Exception ex)
                    {
                        Crashes.TrackError(ex);

#if DEBUG
                        throw;
#endif
                    }
                    EmpModel.IsLoading = false;

                });
                return containerDetailsCommand;
            }
        }

        private Command innerDataCommand;

        public Command ViewInnerDataCommand => innerDataCommand ?? (innerDataCommand = new Command(async req =>
        {
            try
            {
                if (Utility.CheckConnection())
                {
                    if (req != null)
                    {
                        EmpModel.IsLoading = true;
                        EmpModel.IsInnerEmpoyee = true;
                        await GetInnerEmployee(Convert.ToString(((OrderUpdated)req).OrderID));
                        EmpModel.IsLoading = false;
                    }
                }
                else
                {
                    Utility.AlertMethod(LanguageResourceKey.MELVAVEL.NetworkErrorText, LanguageResourceKey.MELVAVEL.NetworkErrorMessageText);
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
#if DEBUG
                //print exception
                throw;
#endif
            }
            finally
            {
                EmpModel.IsLoading = false;
            }
        }));

        private Command approveContainerOrderCommand;

        public Command ApproveContainerOrderCommand => approveContainerOrderCommand ?? (approveContainerOrderCommand = new Command(async req =>
        {
            try
            {
                var orderDetail = (OrderUpdated)req;
                var IsConfirm = await Application.Current.MainPage.DisplayAlert(string.Empty, LanguageResourceKey.MELVAVEL.KeyApproveConf, LanguageResourceKey.MELVAVEL.YesText, LanguageResourceKey.MELVAVEL.TextCancel);
                if (IsConfirm)
                {
                    EmpModel.IsLoading = true;
                    var response = await Utility.CustomerServiceProvider.ApproveContainerItme(Convert.ToString(orderDetail.OrderID), Convert.ToString(orderDetail.OrderContainerItemID));
                    Utility.AlertMethod(string.Empty, response?.Message ?? LanguageResourceKey.MELVAVEL.ProcessingRequestText);
                    await GetApprovedOrders();
                    EmpModel.IsLoading = false;
                }

            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
#if DEBUG
                //print exception
                throw;
#endif
            }
        }));

        [RelayCommand]
        private static void HideKeyboard()
        {
            try
            {
                Utility.HideKeyboard();
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
#if DEBUG
                //print exception
                throw;
#endif
            }
        }

        [RelayCommand]
        private void CloseIsCmpOrder()
        {
            try
            {
                EmpModel.IsCmpOrder = false;
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
#if DEBUG
                throw;
#endif

            }
        }

        private Command commandEmployeeView;

        public Command CommandEmployeeView => commandEmployeeView ?? (commandEmployeeView = new Command(async req =>
        {
            try
            {
                if (Utility.CheckConnection())
                {
                    EmpModel.IsInnerEmpoyee = true;
                    EmpModel.IsLoading = true;
                    await GetInnerEmployee(Convert.ToString(req));
                    EmpModel.IsLoading = false;
                }
                else
                {
                    Utility.AlertMethod(LanguageResourceKey.MELVAVEL.NetworkErrorText, LanguageResourceKey.MELVAVEL.NetworkErrorMessageText);
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
#if DEBUG
                //print exception
                throw;
#endif
            }
            finally
            {
                EmpModel.IsLoading = false;
            }
        }));

        Command commandOrdeView;

        public Command CommandOrdeView => commandOrdeView ?? (commandOrdeView = new Command(async req =>
        {
            try
            {
                if (Utility.CheckConnection())
                {
                    if (req != null)
                    {
                        var model = req as InProcCompOrder;
                        EmpModel.IsLoading = true;
                        await GetCompletedOrder(Convert.ToString(model.OrderID), Convert.ToString(model.OrderContainerItemID), model.ContainerNumber);
                        EmpModel.IsLoading = false;
                    }
                }
                else
                {
                    Utility.AlertMethod(LanguageResourceKey.MELVAVEL.NetworkErrorText, LanguageResourceKey.MELVAVEL.NetworkErrorMessageText);
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);

#if DEBUG
                //print exception
                throw;
#endif
            }
            finally
            {
                EmpModel.IsLoading = false;
            }
        }));

        [RelayCommand]
        private void StartQuiz()
        {
            IsVisibleButton = false;
            IsVisibleInstructionsPopup = true;
        }

        [RelayCommand]
        private void CloseInstructionsPopUp()
        {

            IsVisibleButton = true;
            IsVisibleInstructionsPopup = false;
        }

        [RelayCommand]
        private void StartExamNo()
        {
            IsVisibleButton = true;
            IsVisibleInstructionsPopup = false;
        }

        [RelayCommand]
        public async Task StartExam()
        {
            try
            {

                await IncreaseEmployeeAttempts();
                await Application.Current.MainPage.Navigation.PushAsync(new QuestionPage());
                IsVisibleInstructionsPopup = false;


            }
            catch (Exception)
            {

                throw;
            }
        }

        public void GetWebViewUrl()
        {

            string ApplicantCode = Preferences.Get("UserId", string.Empty);
            var _configuration = IPlatformApplication.Current.Services.GetService<IConfiguration>();
            BaseUrl = _configuration["BaseUrl:URLForDocumentForLive"]?.ToString();
            WebViewSourceURL = BaseUrl + Utility.DocumentIdForSign.ToString() + "?ApplicantCode=" + ApplicantCode;
        }
        public async Task ViewSignedDocument()
        {
            try
            {
                EmpModel.IsLoading = true;
                var response = await Utility.EmployeeDashboardServiceProvider.ViewDocument(Utility.DocumentId);
                if (response != null)
                {
                    EmpModel.HTMLSignedDocumentText = response.data.documentContent;
                }

            }
            catch (Exception ex)
            {
                EmpModel.IsLoading = false;
                Crashes.TrackError(ex);
#if DEBUG
                //print exception
                throw;
#endif

            }
            finally
            {
                EmpModel.IsLoading = false;
            }
        }

        public async Task GetIntructionsByQuizID()
        {
            try
            {
                if (Utility.CheckConnection())
                {
                    EmpModel.IsLoading = true;
                    var response = await Utility.EmployeeDashboardServiceProvider.GetQuizDetails(Utility.QuizId);
                    if (response != null)
                    {
                        EmpModel.Description = response.Data.Data;
                       
                    }

                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
#if DEBUG
                //print exception
                throw;
#endif

            }
            finally
            {
                EmpModel.IsLoading = false;
            }
        }

        public async Task IncreaseEmployeeAttempts()
        {
            try
            {
                if (Utility.CheckConnection())
                {
                    await Utility.EmployeeDashboardServiceProvider.IncreaseEmployeeAttemptsFromQuizId(Utility.QuizId);
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
#if DEBUG
                //print exception
                throw;
#endif

            }
        }
        public async void SearchOrders()
        {
            try
            {
                if (EmpModel.FromDate <= EmpModel.ToDate)
                {
                    if (Utility.CheckConnection())
                    {

                        EmpModel.IsDate = false;
                        EmpModel.IsSearchPopup = false;
                        EmpModel.IsLoading = true;
                        if (Utility.IsEmployeeLogin)
                        {
                            EmpModel.IsAllAndApprov = true;
                            EmpModel.IsCompAndInProc = false;
                            await GetDashboard();
                        }
                        else
                        {
                            switch (EmpModel.IsMenuType)
                            {
                                case 0:
                                    EmpModel.IsAllAndApprov = true;
                                    EmpModel.IsCompAndInProc = false;
                                    await GetDashboard();
                                    break;

                                case 4:
                                    EmpModel.IsAllAndApprov = false;
                                    EmpModel.IsCompAndInProc = true;
                                    await GetInProcOrder();
                                    break;

                                case 5:
                                    EmpModel.IsAllAndApprov = false;
                                    EmpModel.IsCompAndInProc = true;
                                    await GetCompletedOrder();
                                    break;

                                case 6:
                                    EmpModel.IsAllAndApprov = false;
                                    EmpModel.IsCompAndInProc = false;
                                    await GetApprovedOrders();
                                    break;

                                default:
                                    EmpModel.IsAllAndApprov = true;
                                    EmpModel.IsCompAndInProc = false;
                                    await GetDashboard();
                                    break;
                            }
                        }

                    }
                    else
                    {
                        Utility.AlertMethod(LanguageResourceKey.MELVAVEL.NetworkErrorText, LanguageResourceKey.MELVAVEL.NetworkErrorMessageText);
                    }
                }
                else
                {
                    Utility.AlertMethod(LanguageResourceKey.MELVAVEL.AlertText, LanguageResourceKey.MELVAVEL.DateErrorText);
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);

#if DEBUG
                //print exception
                throw;
#endif
            }
            finally
            {
                EmpModel.IsLoading = false;
            }
        }

        private Command commandAddressView;

        public Command CommandAddressView => commandAddressView ?? (commandAddressView = new Command(async req =>
        {
            try
            {
                if (req != null)
                {
                    var model = req as OrderModel;
                    await GetCurrentAddress(model.DepartmentAddressDetails);
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
#if DEBUG
                //print exception
                throw;
#endif
            }
        }));


        [RelayCommand]
        public async Task Today()
        {
            try
            {
                if (Utility.CheckConnection())
                {
                    EmpModel.IsLoading = true;
                    EmpModel.FromDate = DateTime.Now;
                    EmpModel.ToDate = DateTime.Now;
                    EmpModel.TodayBtnColor = Color.FromArgb(LanguageResourceKey.MELVAVEL.TextYellowHexCode);
                    EmpModel.TomorrowBtnColor = Color.FromArgb(LanguageResourceKey.MELVAVEL.TextWhiteHexCode);
                    if (Utility.IsEmployeeLogin)
                    {
                        EmpModel.IsAllAndApprov = true;
                        EmpModel.IsCompAndInProc = false;
                        await GetDashboard();
                    }
                    else
                    {
                        switch (EmpModel.IsMenuType)
                        {
                            case 0:
                                EmpModel.IsAllAndApprov = true;
                                EmpModel.IsCompAndInProc = false;
                                await GetDashboard();
                                break;

                            case 4:
                                EmpModel.IsAllAndApprov = false;
                                EmpModel.IsCompAndInProc = true;
                                await GetInProcOrder();
                                break;

                            case 5:
                                EmpModel.IsAllAndApprov = false;
                                EmpModel.IsCompAndInProc = true;
                                await GetCompletedOrder();
                                break;

                            case 6:
                                EmpModel.IsAllAndApprov = false;
                                EmpModel.IsCompAndInProc = false;
                                await GetApprovedOrders();
                                break;

                            default:
                                EmpModel.IsAllAndApprov = true;
                                EmpModel.IsCompAndInProc = false;
                                await GetDashboard();
                                break;
                        }
                    }
                    EmpModel.IsLoading = false;
                }
                else
                {
                    Utility.AlertMethod(LanguageResourceKey.MELVAVEL.NetworkErrorText, LanguageResourceKey.MELVAVEL.NetworkErrorMessageText);
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
#if DEBUG
                //print exception
                throw;
#endif
            }
            finally
            {
                EmpModel.IsLoading = false;
            }
        }

        [RelayCommand]
        private async Task Tomorrow()
        {
            try
            {
                if (Utility.CheckConnection())
                {
                    EmpModel.IsLoading = true;
                    EmpModel.TodayBtnColor = Color.FromArgb(LanguageResourceKey.MELVAVEL.TextWhiteHexCode);
                    EmpModel.TomorrowBtnColor = Color.FromArgb(LanguageResourceKey.MELVAVEL.TextYellowHexCode);
                    EmpModel.FromDate = DateTime.Now.AddDays(+1);
                    EmpModel.ToDate = DateTime.Now.AddDays(+1);
                    if (Utility.IsEmployeeLogin)
                    {
                        await GetDashboard();
                    }
                    else
                    {
                        switch (EmpModel.IsMenuType)
                        {
                            case 0:
                                EmpModel.IsAllAndApprov = true;
                                EmpModel.IsCompAndInProc = false;
                                await GetDashboard();
                                break;

                            case 4:
                                EmpModel.IsAllAndApprov = false;
                                EmpModel.IsCompAndInProc = true;
                                await GetInProcOrder();
                                break;

                            case 5:
                                EmpModel.IsAllAndApprov = false;
                                EmpModel.IsCompAndInProc = true;
                                await GetCompletedOrder();
                                break;

                            case 6:
                                EmpModel.IsAllAndApprov = false;
                                EmpModel.IsCompAndInProc = false;
                                await GetApprovedOrders();
                                break;

                            default:
                                EmpModel.IsAllAndApprov = true;
                                EmpModel.IsCompAndInProc = false;
                                await GetDashboard();
                                break;
                        }
                    }
                }
                else
                {
                    Utility.AlertMethod(LanguageResourceKey.MELVAVEL.NetworkErrorText, LanguageResourceKey.MELVAVEL.NetworkErrorMessageText);
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
#if DEBUG
                //print exception
                throw;
#endif

            }
            finally
            {
                EmpModel.IsLoading = false;
            }
        }
        /// <summary>
        /// Checkin method by Employee
        /// </summary>
        /// <param name="orderId">OrderId is a parameter</param>
        public async Task IsCheckIn(string orderId)
        {
            try
            {
                if (Utility.CheckConnection())
                {

                    var response = await Utility.EmployeeDashboardServiceProvider.IsCheckIn(orderId);

                    if (response != null)
                    {
                        switch (response.Code)
                        {
                            case 200:
                                if (response.Data)
                                {
                                    await Application.Current.MainPage.Navigation.PushModalAsync(new OrderView(orderId, EmpModel.EmployeeID));

                                }
                                else
                                {
                                    Utility.AlertMethod(LanguageResourceKey.MELVAVEL.AlertText, LanguageResourceKey.MELVAVEL.KeyWaitOtherEmployee);
                                }
                                break;
                            case 401:
                                if (Utility.CheckConnection())
                                {
                                    LoginResponse result = null;
                                    result = await Utility.ServiceProvider.RefreshToken();
                                    if (result != null)
                                    {
                                        if (result.Code == 200)
                                        {
                                            await IsCheckIn(orderId);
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
                                    Utility.AlertMethod(LanguageResourceKey.MELVAVEL.NetworkErrorText, LanguageResourceKey.MELVAVEL.NetworkErrorMessageText);
                                }
                                break;
                            case 500:
                                Utility.AlertMethod(LanguageResourceKey.MELVAVEL.AlertText, LanguageResourceKey.MELVAVEL.InternalServerErrorMessage);
                                break;
                            case 400:
                                Utility.AlertMethod(LanguageResourceKey.MELVAVEL.AlertText, response.Message);
                                break;
                            default:
                                Utility.AlertMethod(LanguageResourceKey.MELVAVEL.AlertText, LanguageResourceKey.MELVAVEL.DefaultMessage);
                                break;
                        }
                    }
                    else
                    {
                        Utility.AlertMethod(LanguageResourceKey.MELVAVEL.AlertText, LanguageResourceKey.MELVAVEL.DefaultMessage);
                    }
                }
                else
                {
                    Utility.AlertMethod(LanguageResourceKey.MELVAVEL.NetworkErrorText, LanguageResourceKey.MELVAVEL.NetworkErrorMessageText);
                }

            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
#if DEBUG
                //print exception
                throw;
#endif

            }
        }
        /// <summary>
        /// Get Language List Method
        /// </summary>
        private void GetLanguageList()
        {
            try
            {
                LanguagePreviewModel Eng = new LanguagePreviewModel()
                {
                    Image = "English",
                    LanguageName = LanguageResourceKey.MELVAVELResource.Eng,
                };
                LanguagePreviewModel Fre = new LanguagePreviewModel()
                {
                    Image = "French",
                    LanguageName = LanguageResourceKey.MELVAVELResource.Fr,
                };
                LanguagePreviewModel Spa = new LanguagePreviewModel()
                {
                    Image = "Spanish",
                    LanguageName = LanguageResourceKey.MELVAVELResource.Spa,
                };
                var Test = new ObservableCollection<LanguagePreviewModel>();
                Test.Add(Eng);
                Test.Add(Fre);
                Test.Add(Spa);
                EmpModel.LanguageList = Test;
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
#if DEBUG
                //print exception
                throw;
#endif
            }
        }
        /// <summary>
        /// Get Dashboard  Method
        /// </summary>
        private async Task GetDashboard()
        {
            try
            {
                if (Utility.CheckConnection())
                {
                    EmpModel.IsLoading = true;
                    EmpModel.OrderList = new ObservableCollection<OrderModel>();
                    int companyID = 0;
                    string LocationId = "0";
                    if (CustomerListSelectedItem != null)
                    {
                        companyID = string.IsNullOrEmpty(CustomerListSelectedItem.Value) ? 0 : Convert.ToInt32(CustomerListSelectedItem.Value);
                    }

                    var response = await Utility.EmployeeDashboardServiceProvider.GetDashboardData(EmpModel.SearchKey, EmpModel.FromDate.ToString(LanguageResourceKey.MELVAVEL.TextDateFormat, CultureInfo.InvariantCulture),
                        EmpModel.ToDate.ToString(LanguageResourceKey.MELVAVEL.TextDateFormat, CultureInfo.InvariantCulture), companyID, LocationId);

                    if (response != null)
                    {
                        switch (response.Code)
                        {
                            case 200:
                                if (response.Data != null)
                                {
                                    if (response.Data.SummaryDetails != null)
                                    {
                                        if (Utility.IsEmployeeLogin)
                                        {
                                            if (EmpModel.DashboardItems.Count > 0 && EmpModel.DashboardItems != null)
                                            {
                                                if (EmpModel.DashboardItems.Count == 3)
                                                {
                                                    EmpModel.DashboardItems[1].ItemValue = "$" + response.Data.SummaryDetails.RecentEarning;
                                                    EmpModel.DashboardItems[2].ItemValue = "$" + response.Data.SummaryDetails.WeeklyEarning;
                                                    EmpModel.DashboardItems[0].ItemValue = Convert.ToString(response.Data.SummaryDetails.AvailableJobs);
                                                }
                                            }
                                            else
                                            {
                                                DashboardItem AvailableJobs = new DashboardItem()

                                                {
                                                    Name = LanguageResourceKey.MELVAVEL.TextNewOrder,
                                                    BgColor = Color.FromArgb(LanguageResourceKey.MELVAVEL.TextDarkColor),
                                                    ItemValue = Convert.ToString(response.Data.SummaryDetails.AvailableJobs),
                                                    EarningDtlCommand = CommandEarningDetails,
                                                    CmdParm = 2,
                                                    SelectedColor = Color.FromArgb(LanguageResourceKey.MELVAVEL.TextVibrantOrange),
                                                };
                                                DashboardItem HoursWorked = new DashboardItem()

                                                {
                                                    Name = LanguageResourceKey.MELVAVEL.TextHoursWorked,
                                                    BgColor = Color.FromArgb("#8B0000"),
                                                    ItemValue = "$" + response.Data.SummaryDetails.RecentEarning,
                                                    EarningDtlCommand = CommandEarningDetails,
                                                    CmdParm = 0,
                                                    SelectedColor = Color.FromArgb("#ffffff"),
                                                };
                                                DashboardItem WeeklyEarning = new DashboardItem()
                                                {
                                                    Name = LanguageResourceKey.MELVAVEL.TextTotalEarning,
                                                    BgColor = Color.FromArgb(LanguageResourceKey.MELVAVEL.TextVibrantOrange),
                                                    ItemValue = "$" + response.Data.SummaryDetails.WeeklyEarning,
                                                    EarningDtlCommand = CommandEarningDetails,
                                                    CmdParm = 1,
                                                    SelectedColor = Color.FromArgb("#ffffff"),
                                                };
                                                EmpModel.DashboardItems?.Add(AvailableJobs);
                                                EmpModel.DashboardItems?.Add(HoursWorked);
                                                EmpModel.DashboardItems?.Add(WeeklyEarning);
                                            }

                                        }
                                        else
                                        {
                                            if (EmpModel.DashboardItems.Count > 0 && EmpModel.DashboardItems != null)
                                            {
                                                if (EmpModel.DashboardItems.Count == 4)
                                                {
                                                    EmpModel.DashboardItems[0].ItemValue = Convert.ToString(response.Data.SummaryDetails.TotalOrders);
                                                    EmpModel.DashboardItems[0].SelectedColor = Color.FromArgb("#ffc800");
                                                    EmpModel.DashboardItems[1].ItemValue = Convert.ToString(response.Data.SummaryDetails.InProgress);
                                                    EmpModel.DashboardItems[1].SelectedColor = Color.FromArgb("#ffffff");
                                                    EmpModel.DashboardItems[2].ItemValue = Convert.ToString(response.Data.SummaryDetails.Completed);
                                                    EmpModel.DashboardItems[2].SelectedColor = Color.FromArgb("#ffffff");
                                                    EmpModel.DashboardItems[3].ItemValue = Convert.ToString(response.Data.SummaryDetails.Approved);
                                                    EmpModel.DashboardItems[3].SelectedColor = Color.FromArgb("#ffffff");
                                                }
                                            }
                                            else
                                            {
                                                DashboardItem TotalOrder = new DashboardItem()
                                                {
                                                    Name = LanguageResourceKey.MELVAVEL.TextTotalContainers,
                                                    BgColor = Color.FromArgb("#8B0000"),
                                                    ItemValue = Convert.ToString(response.Data.SummaryDetails.TotalOrders),
                                                    EarningDtlCommand = CommandEarningDetails,
                                                    CmdParm = 3,
                                                    SelectedColor = Color.FromArgb("#ffc800"),
                                                };
                                                DashboardItem InProcess = new DashboardItem()
                                                {
                                                    Name = LanguageResourceKey.MELVAVEL.TextInprogress,
                                                    BgColor = Color.FromArgb(LanguageResourceKey.MELVAVEL.TextVibrantOrange),
                                                    ItemValue = Convert.ToString(response.Data.SummaryDetails.InProgress),
                                                    EarningDtlCommand = CommandEarningDetails,
                                                    CmdParm = 4,
                                                    SelectedColor = Color.FromArgb("#ffffff"),
                                                };
                                                DashboardItem Completed = new DashboardItem()
                                                {
                                                    Name = LanguageResourceKey.MELVAVEL.TextCompleted,
                                                    BgColor = Color.FromArgb(LanguageResourceKey.MELVAVEL.TextDarkColor),
                                                    ItemValue = Convert.ToString(response.Data.SummaryDetails.Completed),
                                                    EarningDtlCommand = CommandEarningDetails,
                                                    CmdParm = 5,
                                                    SelectedColor = Color.FromArgb("#ffffff"),
                                                };
                                                DashboardItem Approved = new DashboardItem()
                                                {
                                                    Name = LanguageResourceKey.MELVAVEL.TextApproved,
                                                    BgColor = Color.FromArgb("#023020"),
                                                    ItemValue = Convert.ToString(response.Data.SummaryDetails.Approved),
                                                    EarningDtlCommand = CommandEarningDetails,
                                                    CmdParm = 6,
                                                    SelectedColor = Color.FromArgb("#ffffff"),
                                                };
                                                EmpModel.DashboardItems?.Add(TotalOrder);
                                                EmpModel.DashboardItems?.Add(InProcess);
                                                EmpModel.DashboardItems?.Add(Completed);
                                                EmpModel.DashboardItems?.Add(Approved);
                                            }

                                        }
                                    }
                                    if (response.Data.Orders != null)
                                    {
                                        EmpModel.OrderList = new ObservableCollection<OrderModel>();
                                        EmpModel.IsAllAndApprov = true;
                                        foreach (var order in response.Data.Orders)
                                        {
                                            OrderModel item = new OrderModel();
                                            item.CompanyID = order.CompanyID;
                                            item.Company = order.Company;
                                            item.OrderID = order.OrderID;
                                            item.Containers = order.Containers;
                                            item.StartTime = order.StartTime;
                                            item.EndTime = order.EndTime;
                                            item.OrderDate = order.OrderDate;
                                            item.LocationID = order.LocationID;
                                            item.EmployeeID = order.EmployeeID;
                                            item.IsAccepted = order.IsAccepted;
                                            item.DepartName = order.DepartmentName;
                                            if (order.DepartmentAddressDetails != null)
                                            {
                                                item.Address = order.DepartmentAddressDetails.Street + ", " + order.DepartmentAddressDetails.City + ", " + order.DepartmentAddressDetails.State + " " + order.DepartmentAddressDetails.PostalCode + ", " + order.DepartmentAddressDetails.Country;
                                            }
                                            else
                                            {
                                                item.Address = order.DepartmentAddress;
                                            }
                                            item.AddressTappedCommand = AddressPopupCommand;
                                            item.IsShowAdd = true;
                                            if (Utility.IsEmployeeLogin)
                                            {
                                                if (order.IsAccepted)
                                                {
                                                    item.IsNotAccepted = false;
                                                }
                                                else
                                                {
                                                    item.IsNotAccepted = true;
                                                }
                                                item.AcceptCommand = AcceptCommand;
                                                item.DeclineCommand = DeclineCommand;
                                                item.CheckInCommand = CheckInCommand;
                                                item.ViewAddressCommand = CommandAddressView;
                                            }
                                            else
                                            {
                                                item.IsCompanyIcon = true;
                                                item.IsAccepted = false;
                                                item.IsNotAccepted = false;
                                                item.IsApproveIcon = (order.Status == "Completed") ? true : false;
                                                item.IsAddContainerIconVisible = (order.Status == "In-Progress") ? true : false;
                                                item.ViewCustomerCommand = ViewCustomerCommand;
                                                item.EditCommand = EditCustomerOrderCommand;
                                                item.DeleteCommand = CommandDeleteCustOrder;
                                                item.ApproveCommand = CommandApproveCustOrder;
                                                item.AddContainerCommand = CommandAddContainer;
                                                item.IsShowAdd = false;
                                            }

                                            switch (order.Status)
                                            {
                                                case "Accepted":
                                                    item.Status = LanguageResourceKey.MELVAVEL.TextAccepted;
                                                    break;
                                                case "Approved":
                                                    item.Status = LanguageResourceKey.MELVAVEL.TextApproved;
                                                    break;
                                                case "Completed":
                                                    item.Status = LanguageResourceKey.MELVAVEL.TextCompleted;
                                                    break;
                                                case "Unassigned":
                                                    item.Status = LanguageResourceKey.MELVAVEL.TextUnassigned;
                                                    break;
                                                case "Unaccepted":
                                                    item.Status = LanguageResourceKey.MELVAVEL.TextUnaccepted;
                                                    break;
                                                case "In-Progress":
                                                    item.Status = LanguageResourceKey.MELVAVEL.InProgress;
                                                    break;
                                                case "Billed":
                                                    item.Status = LanguageResourceKey.MELVAVEL.TextBilled;
                                                    break;
                                                default:
                                                    item.Status = order.Status;
                                                    break;
                                            }

                                            item.IsDeleteAllowed = order.IsDeleteAllowed;
                                            item.ViewEmployeeCommand = CommandEmployeeView;
                                            if (order.DepartmentAddressDetails != null)
                                            {
                                                item.DepartmentAddressDetails = order.DepartmentAddressDetails;
                                            }
                                            EmpModel.OrderList?.Add(item);
                                        }
                                    }
                                    if (EmpModel.OrderList?.Count > 0)
                                    {
                                        EmpModel.IsDashboard = false;
                                    }
                                    else
                                    {
                                        EmpModel.IsDashboard = true;
                                    }
                                }

                                break;
                            case 401:
                                if (Utility.CheckConnection())
                                {
                                    LoginResponse result = null;
                                    result = await Utility.ServiceProvider.RefreshToken();
                                    if (result != null)
                                    {
                                        if (result.Code == 200)
                                        {
                                            await GetDashboard();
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
                                    Utility.AlertMethod(LanguageResourceKey.MELVAVEL.NetworkErrorText, LanguageResourceKey.MELVAVEL.NetworkErrorMessageText);
                                }
                                break;
                            case 500:
                                Utility.AlertMethod(LanguageResourceKey.MELVAVEL.AlertText, LanguageResourceKey.MELVAVEL.InternalServerErrorMessage);
                                break;
                            case 400:
                                Utility.AlertMethod(LanguageResourceKey.MELVAVEL.AlertText, response.Message);
                                break;
                            default:
                                Utility.AlertMethod(LanguageResourceKey.MELVAVEL.AlertText, LanguageResourceKey.MELVAVEL.DefaultMessage);
                                break;

                        }
                    }
                    else
                    {
                        Utility.AlertMethod(LanguageResourceKey.MELVAVEL.AlertText, LanguageResourceKey.MELVAVEL.DefaultMessage);
                    }
                }
                else
                {
                    Utility.AlertMethod(LanguageResourceKey.MELVAVEL.NetworkErrorText, LanguageResourceKey.MELVAVEL.NetworkErrorMessageText);
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
#if DEBUG
                //print exception
                throw;
#endif
            }
            finally
            {
                EmpModel.IsLoading = false;
            }
        }

        /// <summary>
        /// Command to CheckIn method
        /// </summary>
        private Command commandCheckIn;
        public Command CheckInCommand => commandCheckIn ??= new Command(async req =>
         {
             try
             {
                 var model = req as OrderModel;
                 EmpModel.EmployeeID = model.EmployeeID;
                 if (Utility.CheckConnection())
                 {
                     EmpModel.IsLoading = true;
                     await IsCheckIn(Convert.ToString(model.OrderID));
                 }
                 else
                 {
                     Utility.AlertMethod(LanguageResourceKey.MELVAVEL.NetworkErrorText, LanguageResourceKey.MELVAVEL.NetworkErrorMessageText);
                 }
             }
             catch (Exception ex)
             {
                 Crashes.TrackError(ex);
#if DEBUG
                 //print exception
                 throw;
#endif
             }
             finally
             {
                 EmpModel.IsLoading = false;
             }
         });

        /// <summary>
        /// Method to set IsEmployee and IsCompany value if User is Employee or Company
        /// </summary>
        private void SetIsEmpOrComVisible()
        {
            if (Utility.IsEmployeeLogin)
            {
                EmpModel.IsEmployeeVisible = true;
                EmpModel.IsCompanyVisible = false;
                EmpModel.IsSocialFeatureVisible = true;
                EmpModel.IsvisibleEmpoyeedocument = true;
            }
            else
            {
                EmpModel.IsEmployeeVisible = false ;
                EmpModel.IsvisibleEmpoyeedocument = false ;
                EmpModel.IsCompanyVisible = true;
                EmpModel.IsSocialFeatureVisible = false;
            }
        }

        /// <summary>
        /// Method to accept or decline an order
        /// </summary>
        private async Task AcceptOrder(string orderId, int type)
        {
            try
            {
                AcceptOrderResponse response = null;
                if (type == 0)
                {
                    response = await Utility.EmployeeDashboardServiceProvider.AcceptOrder(orderId);
                }
                else
                {
                    response = await Utility.EmployeeDashboardServiceProvider.DeclineOrder(orderId);
                }

                if (response != null)
                {
                    if (response.Code == 200)
                    {
                        if (type == 0)
                        {
                            Utility.AlertMethod(LanguageResourceKey.MELVAVEL.AlertText, LanguageResourceKey.MELVAVEL.OrderAccepted);
                        }
                        else
                        {
                            Utility.AlertMethod(LanguageResourceKey.MELVAVEL.AlertText, LanguageResourceKey.MELVAVEL.OrderDeclined);

                        }
                        EmpModel.IsLoading = true;
                        await GetDashboard();
                        EmpModel.IsLoading = false;
                    }
                    else
                    {
                        Utility.AlertMethod(LanguageResourceKey.MELVAVEL.AlertText, response.Message);
                    }
                }
                else
                {
                    Utility.AlertMethod(LanguageResourceKey.MELVAVEL.AlertText, LanguageResourceKey.MELVAVEL.ProcessingRequestText);
                }

            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
#if DEBUG
                //print exception
                throw;
#endif

            }
        }

        private async Task GetCurrentAddress(DepartmentAddressDetails destAddress)
        {
            try
            {
                if (Utility.CheckConnection())
                {
                    var per = await CheckAndRequestLocationPermission();
                    if (per.ToString() == "Granted")
                    {
                        var request = new GeolocationRequest(GeolocationAccuracy.Medium, TimeSpan.FromSeconds(05));
                        EmpModel.IsLoading = true;
                        var location = await Geolocation.GetLocationAsync(request);
                        if (location != null)
                        {
                            var placemarks = await Geocoding.GetPlacemarksAsync(location.Latitude, location.Longitude);
                            var placemark = placemarks?.FirstOrDefault();
                            var DestAddress = destAddress.City + " " + destAddress.Street + " " + destAddress.State + " " + destAddress.PostalCode;
                            var geocodeAddress = $"{placemark.FeatureName} {placemark.SubLocality} {placemark.Locality} {placemark.AdminArea} {placemark.PostalCode} {placemark.CountryName}";
                            if (Microsoft.Maui.Devices.DeviceInfo.Current.Platform == Microsoft.Maui.Devices.DevicePlatform.Android)
                            {
                                var _configuration = IPlatformApplication.Current.Services.GetService<IConfiguration>();
                                GoogleMapURL = _configuration["BaseUrl:KeyGoogleMapURL"]?.ToString();
                                await Microsoft.Maui.ApplicationModel.Launcher.OpenAsync(GoogleMapURL + DestAddress + "&saddr=" + geocodeAddress);
                            }
                            else
                            {
                                var _configuration = IPlatformApplication.Current.Services.GetService<IConfiguration>();
                                AppleMapURL = _configuration["BaseUrl:KeyAppleMapURL"]?.ToString();
                                await Microsoft.Maui.ApplicationModel.Launcher.OpenAsync(AppleMapURL + DestAddress + "&saddr=" + geocodeAddress);
                            }
                        }
                    }
                }

                else
                {
                    Utility.AlertMethod(LanguageResourceKey.MELVAVEL.NetworkErrorText, LanguageResourceKey.MELVAVEL.NetworkErrorMessageText);
                }
            }
            catch (FeatureNotEnabledException)
            {
                // Handle not enabled on device exceptions
                Utility.AlertMethod("Permission Required", "Location services are not enabled on device. Please enable location service.");
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
#if DEBUG
                throw;
#endif
            }
            finally
            {
                EmpModel.IsLoading = false;
            }
        }

        private async Task<PermissionStatus> CheckAndRequestLocationPermission()
        {
            PermissionStatus status = await Permissions.CheckStatusAsync<Permissions.LocationWhenInUse>();

            try
            {
                if (status == PermissionStatus.Granted)
                {
                    return status;
                }

                status = await Permissions.RequestAsync<Permissions.LocationWhenInUse>();
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
#if DEBUG
                throw;
#endif
            }

            return status;
        }

        /// <summary>
        /// Method to Delete Orders
        /// </summary>
        /// <param name="orderId">Order Id is parameter</param>
        private async Task DeleteCustomerOrder(string orderId)
        {
            try
            {
                if (Utility.CheckConnection())
                {
                    DeleteCustomerOrderResponse response = null;
                    response = await Utility.CompanyDashboardServiceProvider.DeleteCustomerOrder(orderId, false, 0, 0);
                    if (response != null)
                    {
                        switch (response.Code)
                        {
                            case 200:
                                Utility.AlertMethod(string.Empty, response.Message);

                                EmpModel.IsLoading = true;
                                await GetDashboard();
                                EmpModel.IsLoading = false;

                                break;
                            case 401:
                                if (Utility.CheckConnection())
                                {
                                    LoginResponse result = null;
                                    result = await Utility.ServiceProvider.RefreshToken();
                                    if (result != null)
                                    {
                                        if (result.Code == 200)
                                        {
                                            await DeleteCustomerOrder(orderId);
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
                                    Utility.AlertMethod(LanguageResourceKey.MELVAVEL.NetworkErrorText, LanguageResourceKey.MELVAVEL.NetworkErrorMessageText);
                                }
                                break;
                            case 500:
                                Utility.AlertMethod(LanguageResourceKey.MELVAVEL.AlertText, LanguageResourceKey.MELVAVEL.InternalServerErrorMessage);
                                break;
                            case 400:
                                Utility.AlertMethod(LanguageResourceKey.MELVAVEL.AlertText, response.Message);
                                break;
                            default:
                                Utility.AlertMethod(LanguageResourceKey.MELVAVEL.AlertText, LanguageResourceKey.MELVAVEL.DefaultMessage);
                                break;
                        }
                    }
                    else
                    {
                        Utility.AlertMethod(LanguageResourceKey.MELVAVEL.AlertText, LanguageResourceKey.MELVAVEL.ProcessingRequestText);
                    }
                }
                else
                {
                    Utility.AlertMethod(LanguageResourceKey.MELVAVEL.NetworkErrorText, LanguageResourceKey.MELVAVEL.NetworkErrorMessageText);
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
  
#if DEBUG
                throw;
#endif
            }
            finally
            {
                EmpModel.IsLoading = false;
            }
        }

        /// <summary>
        /// Method to Get Item of the popup for add container
        /// </summary>
        /// <param name="orderId"></param>
        public async Task GetAddContainerItems(int orderId)
        {
            try
            {
                if (Utility.CheckConnection())
                {
                    EmpModel.IsLoading = true;
                    GetContainerResponse response = new GetContainerResponse();

                    response = await Utility.EmployeeDashboardServiceProvider.GetContainer(orderId);
                    if (response != null)
                    {
                        if (response.Data != null)
                        {
                            switch (response.Code)
                            {
                                case 200:
                                    EmpModel.ContainerPickerItemSource = new ObservableCollection<ContainerList>(response.Data.ContainerList);
                                    EmpModel.DepartmentPickerItemSource = new ObservableCollection<DepartmentList>(response.Data.DepartmentList);
                                    break;
                                case 401:
                                    if (Utility.CheckConnection())
                                    {
                                        LoginResponse result = null;
                                        result = await Utility.ServiceProvider.RefreshToken();
                                        if (result != null)
                                        {
                                            if (result.Code == 200)
                                            {
                                                await GetAddContainerItems(orderId);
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
                                        Utility.AlertMethod(LanguageResourceKey.MELVAVEL.NetworkErrorText, LanguageResourceKey.MELVAVEL.NetworkErrorMessageText);
                                    }
                                    break;
                                case 500:
                                    Utility.AlertMethod(LanguageResourceKey.MELVAVEL.AlertText, LanguageResourceKey.MELVAVEL.InternalServerErrorMessage);
                                    break;
                                case 400:
                                    Utility.AlertMethod(LanguageResourceKey.MELVAVEL.AlertText, response.Message);
                                    break;
                                default:
                                    Utility.AlertMethod(LanguageResourceKey.MELVAVEL.AlertText, LanguageResourceKey.MELVAVEL.DefaultMessage);
                                    break;
                            }
                        }
                        else
                        {
                            Utility.AlertMethod(LanguageResourceKey.MELVAVEL.AlertText, response.Message);
                            EmpModel.IsAddContainerPopupVisible = false;
                        }
                    }
                    else
                    {
                        Utility.AlertMethod(LanguageResourceKey.MELVAVEL.AlertText, LanguageResourceKey.MELVAVEL.DefaultMessage);
                        EmpModel.IsAddContainerPopupVisible = false;
                    }
                }
                else
                {
                    Utility.AlertMethod(LanguageResourceKey.MELVAVEL.NetworkErrorText, LanguageResourceKey.MELVAVEL.NetworkErrorMessageText);
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
#if DEBUG
                //print exception
                throw;
#endif
            }
            finally
            {
                EmpModel.IsLoading = false;
            }
        }

        /// <summary>
        /// Method to Approve Customer Orders
        /// </summary>
        /// <param name="orderId">OrderId is parameter</param>
        public async Task ApproveCustomerOrder(string orderId)
        {
            try
            {
                if (Utility.CheckConnection())
                {
                    EmpModel.IsLoading = true;
                    ApprovedCustomerOrderResponse response = null;

                    response = await Utility.CompanyDashboardServiceProvider.ApproveCustomerOrder(orderId);
                    if (response != null)
                    {
                        switch (response.Code)
                        {
                            case 200:
                                Utility.AlertMethod(string.Empty, response.Message);

                                EmpModel.IsLoading = true;
                                await GetDashboard();
                                EmpModel.IsLoading = false;

                                break;
                            case 401:
                                if (Utility.CheckConnection())
                                {
                                    LoginResponse result = null;
                                    result = await Utility.ServiceProvider.RefreshToken();
                                    if (result != null)
                                    {
                                        if (result.Code == 200)
                                        {
                                            await ApproveCustomerOrder(orderId);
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
                                    Utility.AlertMethod(LanguageResourceKey.MELVAVEL.NetworkErrorText, LanguageResourceKey.MELVAVEL.NetworkErrorMessageText);
                                }
                                break;
                            case 500:
                                Utility.AlertMethod(LanguageResourceKey.MELVAVEL.AlertText, LanguageResourceKey.MELVAVEL.InternalServerErrorMessage);
                                break;
                            case 400:
                                Utility.AlertMethod(LanguageResourceKey.MELVAVEL.AlertText, response.Message);
                                break;
                            default:
                                Utility.AlertMethod(LanguageResourceKey.MELVAVEL.AlertText, LanguageResourceKey.MELVAVEL.DefaultMessage);
                                break;
                        }
                    }
                    else
                    {
                        Utility.AlertMethod(LanguageResourceKey.MELVAVEL.AlertText, LanguageResourceKey.MELVAVEL.DefaultMessage);
                    }
                }
                else
                {
                    Utility.AlertMethod(LanguageResourceKey.MELVAVEL.NetworkErrorText, LanguageResourceKey.MELVAVEL.NetworkErrorMessageText);
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
#if DEBUG
                //print exception
                throw;
#endif
            }
            finally
            {
                EmpModel.IsLoading = false;
            }
        }

        /// <summary>
        /// Method to Get InProcess Order 
        /// </summary>
        public async Task GetInProcOrder()
        {
            try
            {
                if (Utility.CheckConnection())
                {
                    EmpModel.ProcCompOrders = new ObservableCollection<InProcCompOrder>();
                    int companyID = 0;
                    string LocationId = "0";
                    if (CustomerListSelectedItem != null)
                    {
                        companyID = string.IsNullOrEmpty(CustomerListSelectedItem.Value) ? 0 : Convert.ToInt32(CustomerListSelectedItem.Value);
                    }

                    var response = await Utility.CompanyDashboardServiceProvider.GetInProcessOrder(EmpModel.FromDate.ToString(LanguageResourceKey.MELVAVEL.TextDateFormat, CultureInfo.InvariantCulture),
                        EmpModel.ToDate.ToString(LanguageResourceKey.MELVAVEL.TextDateFormat, CultureInfo.InvariantCulture), EmpModel.SearchKey, companyID, LocationId);

                    if (response != null)
                    {
                        switch (response.Code)
                        {
                            case 200:
                                if (response.Data.SummaryDetails != null && EmpModel.DashboardItems.Count > 0 && EmpModel.DashboardItems.Count == 4)
                                {
                                    EmpModel.DashboardItems[0].ItemValue = Convert.ToString(response.Data.SummaryDetails.TotalOrders);
                                    EmpModel.DashboardItems[0].SelectedColor = Color.FromArgb("#ffffff");
                                    EmpModel.DashboardItems[1].ItemValue = Convert.ToString(response.Data.SummaryDetails.InProgress);
                                    EmpModel.DashboardItems[1].SelectedColor = Color.FromArgb("#ffc800");
                                    EmpModel.DashboardItems[2].ItemValue = Convert.ToString(response.Data.SummaryDetails.Completed);
                                    EmpModel.DashboardItems[2].SelectedColor = Color.FromArgb("#ffffff");
                                    EmpModel.DashboardItems[3].ItemValue = Convert.ToString(response.Data.SummaryDetails.Approved);
                                    EmpModel.DashboardItems[3].SelectedColor = Color.FromArgb("#ffffff");
                                }

                                if (response.Data.Orders != null && response.Data.Orders.Count > 0)
                                {
                                    foreach (var order in response.Data.Orders)
                                    {
                                        order.ViewEmployeeCommand = CommandEmployeeView;
                                        order.IsViewButton = false;
                                        EmpModel.ProcCompOrders.Add(order);
                                    }
                                }
                                if (EmpModel.ProcCompOrders.Count > 0)
                                {
                                    EmpModel.IsDashboard = false;
                                }
                                else
                                {
                                    EmpModel.IsDashboard = true;
                                }

                                break;
                            case 401:
                                if (Utility.CheckConnection())
                                {
                                    LoginResponse result = null;
                                    result = await Utility.ServiceProvider.RefreshToken();
                                    if (result != null)
                                    {
                                        if (result.Code == 200)
                                        {
                                            await GetInProcOrder();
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
                                    Utility.AlertMethod(LanguageResourceKey.MELVAVEL.NetworkErrorText, LanguageResourceKey.MELVAVEL.NetworkErrorMessageText);
                                }
                                break;
                            case 500:
                                Utility.AlertMethod(LanguageResourceKey.MELVAVEL.AlertText, LanguageResourceKey.MELVAVEL.InternalServerErrorMessage);
                                break;
                            case 400:
                                Utility.AlertMethod(LanguageResourceKey.MELVAVEL.AlertText, response.Message);
                                break;
                            default:
                                Utility.AlertMethod(LanguageResourceKey.MELVAVEL.AlertText, LanguageResourceKey.MELVAVEL.DefaultMessage);
                                break;
                        }
                    }
                    else
                    {
                        Utility.AlertMethod(LanguageResourceKey.MELVAVEL.AlertText, LanguageResourceKey.MELVAVEL.ProcessingRequestText);
                    }
                }
                else
                {
                    Utility.AlertMethod(LanguageResourceKey.MELVAVEL.NetworkErrorText, LanguageResourceKey.MELVAVEL.NetworkErrorMessageText);
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
#if DEBUG
                //print exception
                throw;
#endif
            }
            finally
            {
                EmpModel.IsLoading = false;
            }
        }

        /// <summary>
        /// To Get Completed Order
        /// </summary>
        public async Task GetCompletedOrder()
        {
            try
            {
                if (Utility.CheckConnection())
                {
                    EmpModel.IsLoading = true;
                    EmpModel.ProcCompOrders = new ObservableCollection<InProcCompOrder>();
                    int companyID = 0;
                    string LocationId = "0";
                    if (CustomerListSelectedItem != null)
                    {
                        companyID = string.IsNullOrEmpty(CustomerListSelectedItem.Value) ? 0 : Convert.ToInt32(CustomerListSelectedItem.Value);
                    }

                    var response = await Utility.CompanyDashboardServiceProvider.GetCompletedOrder(EmpModel.FromDate.ToString(LanguageResourceKey.MELVAVEL.TextDateFormat, CultureInfo.InvariantCulture),
                        EmpModel.ToDate.ToString(LanguageResourceKey.MELVAVEL.TextDateFormat, CultureInfo.InvariantCulture), EmpModel.SearchKey, companyID, LocationId);

                    if (response != null)
                    {
                        switch (response.Code)
                        {
                            case 200:
                                if (response.Data.SummaryDetails != null && EmpModel.DashboardItems.Count > 0 && EmpModel.DashboardItems.Count == 4)
                                {
                                    EmpModel.DashboardItems[0].ItemValue = Convert.ToString(response.Data.SummaryDetails.TotalOrders);
                                    EmpModel.DashboardItems[0].SelectedColor = Color.FromArgb("#ffffff");
                                    EmpModel.DashboardItems[1].ItemValue = Convert.ToString(response.Data.SummaryDetails.InProgress);
                                    EmpModel.DashboardItems[1].SelectedColor = Color.FromArgb("#ffffff");
                                    EmpModel.DashboardItems[2].ItemValue = Convert.ToString(response.Data.SummaryDetails.Completed);
                                    EmpModel.DashboardItems[2].SelectedColor = Color.FromArgb("#ffc800");
                                    EmpModel.DashboardItems[3].ItemValue = Convert.ToString(response.Data.SummaryDetails.Approved);
                                    EmpModel.DashboardItems[3].SelectedColor = Color.FromArgb("#ffffff");
                                }

                                if (response.Data.Orders != null && response.Data.Orders.Count > 0)
                                {
                                    foreach (var order in response.Data.Orders)
                                    {
                                        order.ViewEmployeeCommand = CommandEmployeeView;
                                        order.ViewOrdDetailsCommand = CommandOrdeView;
                                        order.IsViewButton = true;
                                        EmpModel.ProcCompOrders.Add(order);
                                    }
                                }
                                if (EmpModel.ProcCompOrders.Count > 0)
                                {
                                    EmpModel.IsDashboard = false;
                                }
                                else
                                {
                                    EmpModel.IsDashboard = true;
                                }
                                break;
                            case 401:
                                if (Utility.CheckConnection())
                                {
                                    LoginResponse result = null;
                                    result = await Utility.ServiceProvider.RefreshToken();
                                    if (result != null)
                                    {
                                        if (result.Code == 200)
                                        {
                                            await GetCompletedOrder();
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
                                    Utility.AlertMethod(LanguageResourceKey.MELVAVEL.NetworkErrorText, LanguageResourceKey.MELVAVEL.NetworkErrorMessageText);

                                }
                                break;
                            case 500:
                                Utility.AlertMethod(LanguageResourceKey.MELVAVEL.AlertText, LanguageResourceKey.MELVAVEL.InternalServerErrorMessage);
                                break;
                            case 400:
                                Utility.AlertMethod(LanguageResourceKey.MELVAVEL.AlertText, response.Message);
                                break;
                            default:
                                Utility.AlertMethod(LanguageResourceKey.MELVAVEL.AlertText, LanguageResourceKey.MELVAVEL.DefaultMessage);
                                break;
                        }
                    }
                    else
                    {
                        Utility.AlertMethod(LanguageResourceKey.MELVAVEL.AlertText, LanguageResourceKey.MELVAVEL.DefaultMessage);
                    }
                }
                else
                {
                    Utility.AlertMethod(LanguageResourceKey.MELVAVEL.NetworkErrorText, LanguageResourceKey.MELVAVEL.NetworkErrorMessageText);
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
#if DEBUG
                //print exception
                throw;
#endif
            }
            finally
            {
                EmpModel.IsLoading = false;
            }
        }

        /// <summary>
        /// Method to Get Approved Order 
        /// </summary>
        public async Task GetApprovedOrders()
        {
            try
            {
                if (Utility.CheckConnection())
                {
                    EmpModel.IsLoading = true;

                    EmpModel.ApprovedOrderList = new ObservableCollection<OrderUpdated>();
                    int companyID = 0;
                    string LocationId = "0";
                    if (CustomerListSelectedItem != null)
                    {
                        companyID = string.IsNullOrEmpty(CustomerListSelectedItem.Value) ? 0 : Convert.ToInt32(CustomerListSelectedItem.Value);
                    }

                    var response = await Utility.CompanyDashboardServiceProvider.GetApprovedOrdersUpdated(EmpModel.SearchKey, EmpModel.FromDate.ToString(LanguageResourceKey.MELVAVEL.TextDateFormat, CultureInfo.InvariantCulture),
                        EmpModel.ToDate.ToString(LanguageResourceKey.MELVAVEL.TextDateFormat, CultureInfo.InvariantCulture), companyID, LocationId);

                    if (response != null)
                    {
                        switch (response.Code)
                        {
                            case 200:
                                if (response.Data != null)
                                {
                                    if (response.Data.SummaryDetails != null)
                                    {
                                        if (EmpModel.DashboardItems.Count > 0 && EmpModel.DashboardItems != null)
                                        {
                                            if (EmpModel.DashboardItems.Count == 4)
                                            {
                                                EmpModel.DashboardItems[0].ItemValue = Convert.ToString(response.Data.SummaryDetails.TotalOrders);
                                                EmpModel.DashboardItems[0].SelectedColor = Color.FromArgb("#ffffff");
                                                EmpModel.DashboardItems[1].ItemValue = Convert.ToString(response.Data.SummaryDetails.InProgress);
                                                EmpModel.DashboardItems[1].SelectedColor = Color.FromArgb("#ffffff");
                                                EmpModel.DashboardItems[2].ItemValue = Convert.ToString(response.Data.SummaryDetails.Completed);
                                                EmpModel.DashboardItems[2].SelectedColor = Color.FromArgb("#ffffff");
                                                EmpModel.DashboardItems[3].ItemValue = Convert.ToString(response.Data.SummaryDetails.Approved);
                                                EmpModel.DashboardItems[3].SelectedColor = Color.FromArgb("#ffc800");
                                            }
                                        }
                                        else
                                        {
                                            DashboardItem TotalOrder = new DashboardItem()
                                            {
                                                Name = LanguageResourceKey.MELVAVEL.TextTotalContainers,
                                                BgColor = Color.FromArgb("#8B0000"),
                                                ItemValue = Convert.ToString(response.Data.SummaryDetails.TotalOrders),
                                                EarningDtlCommand = CommandEarningDetails,
                                                CmdParm = 3,
                                                SelectedColor = Color.FromArgb("#ffffff"),
                                            };
                                            DashboardItem InProcess = new DashboardItem()
                                            {
                                                Name = LanguageResourceKey.MELVAVEL.TextInprogress,
                                                BgColor = Color.FromArgb(LanguageResourceKey.MELVAVEL.TextVibrantOrange),
                                                ItemValue = Convert.ToString(response.Data.SummaryDetails.InProgress),
                                                EarningDtlCommand = CommandEarningDetails,
                                                CmdParm = 4,
                                                SelectedColor = Color.FromArgb("#ffffff"),
                                            };
                                            DashboardItem Completed = new DashboardItem()
                                            {
                                                Name = LanguageResourceKey.MELVAVEL.TextCompleted,
                                                BgColor = Color.FromArgb(LanguageResourceKey.MELVAVEL.TextDarkColor),
                                                ItemValue = Convert.ToString(response.Data.SummaryDetails.Completed),
                                                EarningDtlCommand = CommandEarningDetails,
                                                CmdParm = 5,
                                                SelectedColor = Color.FromArgb("#ffffff"),
                                            };
                                            DashboardItem Approved = new DashboardItem()
                                            {
                                                Name = LanguageResourceKey.MELVAVEL.TextApproved,
                                                BgColor = Color.FromArgb("#023020"),
                                                ItemValue = Convert.ToString(response.Data.SummaryDetails.Approved),
                                                EarningDtlCommand = CommandEarningDetails,
                                                CmdParm = 6,
                                                SelectedColor = Color.FromArgb("#ffc800"),
                                            };
                                            EmpModel.DashboardItems.Add(TotalOrder);
                                            EmpModel.DashboardItems.Add(InProcess);
                                            EmpModel.DashboardItems.Add(Completed);
                                            EmpModel.DashboardItems.Add(Approved);
                                        }
                                    }
                                    if (response.Data.Orders != null)
                                    {
                                        foreach (var order in response.Data.Orders)
                                        {
                                            order.ViewContainerDetailCommand = ContainerDetailsCommand;
                                            order.ViewInnerDataCommand = ViewInnerDataCommand;
                                            order.ApproveContainerOrderCommand = ApproveContainerOrderCommand;
                                            order.IsApproveButtonVisible = !order.IsApproved;
                                            EmpModel.ApprovedOrderList.Add(order);
                                        }
                                    }

                                    if (EmpModel.ApprovedOrderList.Count > 0)
                                    {
                                        EmpModel.IsDashboard = false;
                                    }
                                    else
                                    {
                                        EmpModel.IsDashboard = true;
                                    }

                                }
                                break;
                            case 401:
                                if (Utility.CheckConnection())
                                {
                                    LoginResponse result = null;
                                    result = await Utility.ServiceProvider.RefreshToken();
                                    if (result != null)
                                    {
                                        if (result.Code == 200)
                                        {
                                            await GetApprovedOrders();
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
                                    Utility.AlertMethod(LanguageResourceKey.MELVAVEL.NetworkErrorText, LanguageResourceKey.MELVAVEL.NetworkErrorMessageText);
                                }
                                break;
                            case 500:
                                Utility.AlertMethod(LanguageResourceKey.MELVAVEL.AlertText, LanguageResourceKey.MELVAVEL.InternalServerErrorMessage);
                                break;
                            case 400:
                                Utility.AlertMethod(LanguageResourceKey.MELVAVEL.AlertText, response.Message);
                                break;
                            default:
                                Utility.AlertMethod(LanguageResourceKey.MELVAVEL.AlertText, LanguageResourceKey.MELVAVEL.DefaultMessage);
                                break;
                        }
                    }
                    else
                    {
                        Utility.AlertMethod(LanguageResourceKey.MELVAVEL.AlertText, LanguageResourceKey.MELVAVEL.ProcessingRequestText);
                    }
                }
                else
                {
                    Utility.AlertMethod(LanguageResourceKey.MELVAVEL.NetworkErrorText, LanguageResourceKey.MELVAVEL.NetworkErrorMessageText);
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
#if DEBUG
                throw;
#endif
            }
            finally
            {
                EmpModel.IsLoading = false;
            }
        }

        /// <summary>
        /// Method to Get Order Details
        /// </summary>
        /// <param name="orderid">OrderId is parameter</param>
        /// <param name="orderContainerItemId">OrderContainerItemId is parameter</param>
        /// <param name="containerNumber">ContainerNumber is parameter</param>
        public async Task GetCompletedOrderForComapany(string orderid, string orderContainerItemId, string containerNumber)
        {
            try
            {
                if (Utility.CheckConnection())
                {
                    EmpModel.IsLoading = true;
                    EmpModel.UpdatedOrderId = orderid;
                    EmpModel.ContainersLst = new ObservableCollection<ContainersList>();
                    EmpModel.DepartmentLst = new ObservableCollection<DepartmentList>();

                    var response = await Utility.CompanyDashboardServiceProvider.GetCompletedOrderDetails(orderid, orderContainerItemId, containerNumber);

                    if (response != null)
                    {
                        switch (response.Code)
                        {
                            case 200:
                                if (response.Data != null)
                                {
                                    if (response.Data.ContainersList != null)
                                    {
                                        foreach (var item in response.Data.ContainersList)
                                        {
                                            EmpModel.ContainersLst.Add(item);
                                        }
                                        foreach (var item in response.Data.DepartmentsList)
                                        {
                                            EmpModel.DepartmentLst.Add(item);
                                        }
                                    }

                                    if (response.Data.OrderDetails != null)
                                    {
                                        EmpModel.TypeName = response.Data.OrderDetails.PayType;

                                        if (!string.IsNullOrEmpty(response.Data.OrderDetails.PayType))
                                        {
                                            switch (response.Data.OrderDetails.PayType)
                                            {
                                                case "Flat Rate":
                                                    EmpModel.IsVisiblePieces = true;
                                                    EmpModel.IsVisibleWeight = false;
                                                    EmpModel.IsVisiblePallets = false;
                                                    EmpModel.IsVisibleWaitTime = true;
                                                    EmpModel.IsVisibleSkus = true;
                                                    break;
                                                case "Per Piece":
                                                    EmpModel.IsVisiblePieces = true;
                                                    EmpModel.IsVisibleWeight = false;
                                                    EmpModel.IsVisiblePallets = false;
                                                    EmpModel.IsVisibleWaitTime = true;
                                                    EmpModel.IsVisibleSkus = true;
                                                    break;
                                                case "Per Weight":
                                                    EmpModel.IsVisiblePieces = false;
                                                    EmpModel.IsVisibleWeight = true;
                                                    EmpModel.IsVisiblePallets = false;
                                                    EmpModel.IsVisibleWaitTime = true;
                                                    EmpModel.IsVisibleSkus = true;
                                                    break;
                                                case "Per Pallet":
                                                    EmpModel.IsVisiblePieces = false;
                                                    EmpModel.IsVisibleWeight = false;
                                                    EmpModel.IsVisiblePallets = true;
                                                    EmpModel.IsVisibleWaitTime = true;
                                                    EmpModel.IsVisibleSkus = true;
                                                    break;
                                                case "Per Sku":
                                                    EmpModel.IsVisiblePieces = false;
                                                    EmpModel.IsVisibleWeight = false;
                                                    EmpModel.IsVisiblePallets = false;
                                                    EmpModel.IsVisibleWaitTime = true;
                                                    EmpModel.IsVisibleSkus = true;
                                                    break;
                                                default:
                                                    EmpModel.IsVisiblePieces = false;
                                                    EmpModel.IsVisibleWeight = false;
                                                    EmpModel.IsVisiblePallets = false;
                                                    EmpModel.IsVisibleWaitTime = false;
                                                    EmpModel.IsVisibleSkus = false;
                                                    break;
                                            }
                                        }
                                        EmpModel.OrderStatusID = response.Data.OrderStatusID;
                                        EmpModel.CheckOutCtnNumber = containerNumber;
                                        EmpModel.WaitTime = response.Data.OrderDetails.WaitTime;
                                        EmpModel.SkuNumber = response.Data.OrderDetails.Sku;
                                        EmpModel.CheckIntime = Utility.ConvertUTCToLocal(response.Data.OrderDetails.StartTime);
                                        EmpModel.CheckOutTime = Utility.ConvertUTCToLocal(response.Data.OrderDetails.EndTime);
                                        EmpModel._CheckInTime = response.Data.OrderDetails.StartTime.TimeOfDay;
                                        EmpModel._CheckOutTime = response.Data.OrderDetails.EndTime.TimeOfDay;
                                        EmpModel.CheckInEnd = response.Data.OrderDetails.EndTime;
                                        EmpModel.CheckInStart = response.Data.OrderDetails.StartTime;
                                        EmpModel.Pieces = Convert.ToString(response.Data.OrderDetails.Pieces);
                                        EmpModel.Weight = Convert.ToString(response.Data.OrderDetails.Weight);
                                        EmpModel.Pallets = Convert.ToString(response.Data.OrderDetails.Pallet);
                                        EmpModel.Note = response.Data.OrderDetails.Note;
                                        EmpModel.OrderContainerItemID = response.Data.OrderDetails.OrderContainerItemID;
                                        EmpModel.OrderCheckInID = response.Data.OrderDetails.OrderCheckInID;
                                        EmpModel.IsApproved = response.Data.OrderDetails.IsApproved;
                                        EmpModel.CompStartTime = response.Data.OrderDetails.StartTime;
                                        EmpModel.CompEndTime = response.Data.OrderDetails.EndTime;
                                        EmpModel.IsCmpOrder = true;
                                        EmpModel.IsEditButton = true;
                                        if (EmpModel.ContainersLst != null && EmpModel.ContainersLst.Count > 0)
                                        {
                                            CompanyContainersSelected = EmpModel.ContainersLst.Where(a => a.Value == response.Data.OrderDetails.CompanyContainerID).FirstOrDefault();
                                        }
                                        if (EmpModel.DepartmentLst != null && EmpModel.DepartmentLst.Count > 0)
                                        {
                                            CompanyDepartmentSelected = EmpModel.DepartmentLst.Where(a => a.Value == Convert.ToInt32(response.Data.OrderDetails.ContainerDepartmentID)).FirstOrDefault();
                                        }
                                    }
                                }
                                break;
                            case 401:
                                if (Utility.CheckConnection())
                                {
                                    LoginResponse result = null;
                                    result = await Utility.ServiceProvider.RefreshToken();
                                    if (result != null)
                                    {
                                        if (result.Code == 200)
                                        {
                                            await GetCompletedOrderForComapany(orderid, orderContainerItemId, containerNumber);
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
                                    Utility.AlertMethod(LanguageResourceKey.MELVAVEL.NetworkErrorText, LanguageResourceKey.MELVAVEL.NetworkErrorMessageText);
                                }
                                break;
                            case 500:
                                Utility.AlertMethod(LanguageResourceKey.MELVAVEL.AlertText, LanguageResourceKey.MELVAVEL.InternalServerErrorMessage);
                                break;
                            case 400:
                                Utility.AlertMethod(LanguageResourceKey.MELVAVEL.AlertText, LanguageResourceKey.MELVAVEL.DefaultMessage);
                                break;
                            default:
                                Utility.AlertMethod(LanguageResourceKey.MELVAVEL.AlertText, LanguageResourceKey.MELVAVEL.DefaultMessage);
                                break;
                        }
                    }
                    else
                    {
                        Utility.AlertMethod(LanguageResourceKey.MELVAVEL.AlertText, LanguageResourceKey.MELVAVEL.ProcessingRequestText);
                        ClearItems();
                    }
                }
                else
                {
                    Utility.AlertMethod(LanguageResourceKey.MELVAVEL.NetworkErrorText, LanguageResourceKey.MELVAVEL.NetworkErrorMessageText);
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
#if DEBUG
                //print exception
                throw;
#endif
            }
            finally
            {
                EmpModel.IsLoading = false;
            }
        }

        /// <summary>
        /// Method to Clear Order Items
        /// </summary>
        public void ClearItems()
        {
            try
            {
                EmpModel.CheckOutCtnNumber = string.Empty;
                EmpModel.WaitTime = "0";
                EmpModel.SkuNumber = string.Empty;
                EmpModel.Pieces = string.Empty;
                EmpModel.Note = string.Empty;
                EmpModel.OrderContainerItemID = string.Empty;
                EmpModel.OrderCheckInID = string.Empty;
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
#if DEBUG
                //print exception
                throw;
#endif
            }
        }

        /// <summary>
        /// Method to Get Dashboard Item for Approve the Orders
        /// </summary>
        public async Task GetDashboardApproveItem()
        {
            try
            {
                if (Utility.CheckConnection())
                {
                    EmpModel.IsLoading = true;
                    int companyID = 0;
                    string LocationId = "0";
                    if (CustomerListSelectedItem != null)
                    {
                        companyID = string.IsNullOrEmpty(CustomerListSelectedItem.Value) ? 0 : Convert.ToInt32(CustomerListSelectedItem.Value);
                    }
                    EmpModel.OrderList = new ObservableCollection<OrderModel>();
                    var response = await Utility.CompanyDashboardServiceProvider.GetApprovedOrders(EmpModel.SearchKey, EmpModel.FromDate.ToString(LanguageResourceKey.MELVAVEL.TextDateFormat, CultureInfo.InvariantCulture),
                        EmpModel.ToDate.ToString(LanguageResourceKey.MELVAVEL.TextDateFormat, CultureInfo.InvariantCulture), companyID, LocationId);

                    if (response != null)
                    {
                        switch (response.Code)
                        {
                            case 200:
                                if (response.Data != null)
                                {
                                    if (response.Data.SummaryDetails != null)
                                    {
                                        if (Utility.IsEmployeeLogin)
                                        {
                                            DashboardItem AvailableJobs = new DashboardItem()
                                            {
                                                Name = LanguageResourceKey.MELVAVEL.TextNewOrder,
                                                BgColor = Color.FromArgb(LanguageResourceKey.MELVAVEL.TextDarkColor),
                                                ItemValue = Convert.ToString(response.Data.SummaryDetails.AvailableJobs),
                                                EarningDtlCommand = CommandEarningDetails,
                                                CmdParm = 2,
                                                SelectedColor = Color.FromArgb("#ffffff"),
                                            };
                                            DashboardItem HoursWorked = new DashboardItem()
                                            {
                                                Name = LanguageResourceKey.MELVAVEL.TextHoursWorked,
                                                BgColor = Color.FromArgb("#8B0000"),
                                                ItemValue = "$" + response.Data.SummaryDetails.RecentEarning,
                                                EarningDtlCommand = CommandEarningDetails,
                                                CmdParm = 0,
                                                SelectedColor = Color.FromArgb("#ffffff"),
                                            };
                                            DashboardItem WeeklyEarning = new DashboardItem()
                                            {
                                                Name = LanguageResourceKey.MELVAVEL.TextTotalEarning,
                                                BgColor = Color.FromArgb(LanguageResourceKey.MELVAVEL.TextVibrantOrange),
                                                ItemValue = "$" + response.Data.SummaryDetails.WeeklyEarning,
                                                EarningDtlCommand = CommandEarningDetails,
                                                CmdParm = 1,
                                                SelectedColor = Color.FromArgb("#ffffff"),
                                            };
                                            EmpModel.DashboardItems.Add(AvailableJobs);
                                            EmpModel.DashboardItems.Add(HoursWorked);
                                            EmpModel.DashboardItems.Add(WeeklyEarning);
                                        }
                                        else
                                        {
                                            if (EmpModel.DashboardItems.Count > 0 && EmpModel.DashboardItems != null)
                                            {
                                                if (EmpModel.DashboardItems.Count == 4)
                                                {
                                                    EmpModel.DashboardItems[0].ItemValue = Convert.ToString(response.Data.SummaryDetails.TotalOrders);
                                                    EmpModel.DashboardItems[0].SelectedColor = Color.FromArgb("#ffffff");
                                                    EmpModel.DashboardItems[1].ItemValue = Convert.ToString(response.Data.SummaryDetails.InProgress);
                                                    EmpModel.DashboardItems[1].SelectedColor = Color.FromArgb("#ffffff");
                                                    EmpModel.DashboardItems[2].ItemValue = Convert.ToString(response.Data.SummaryDetails.Completed);
                                                    EmpModel.DashboardItems[2].SelectedColor = Color.FromArgb("#ffffff");
                                                    EmpModel.DashboardItems[3].ItemValue = Convert.ToString(response.Data.SummaryDetails.Approved);
                                                    EmpModel.DashboardItems[3].SelectedColor = Color.FromArgb("#ffc800");
                                                }
                                            }
                                            else
                                            {
                                                DashboardItem TotalOrder = new DashboardItem()
                                                {
                                                    Name = LanguageResourceKey.MELVAVEL.TextTotalContainers,
                                                    BgColor = Color.FromArgb("#8B0000"),
                                                    ItemValue = Convert.ToString(response.Data.SummaryDetails.TotalOrders),
                                                    EarningDtlCommand = CommandEarningDetails,
                                                    CmdParm = 3,
                                                    SelectedColor = Color.FromArgb("#ffffff"),
                                                };
                                                DashboardItem InProcess = new DashboardItem()
                                                {
                                                    Name = LanguageResourceKey.MELVAVEL.TextInprogress,
                                                    BgColor = Color.FromArgb(LanguageResourceKey.MELVAVEL.TextVibrantOrange),
                                                    ItemValue = Convert.ToString(response.Data.SummaryDetails.InProgress),
                                                    EarningDtlCommand = CommandEarningDetails,
                                                    CmdParm = 4,
                                                    SelectedColor = Color.FromArgb("#ffffff"),
                                                };
                                                DashboardItem Completed = new DashboardItem()
                                                {
                                                    Name = LanguageResourceKey.MELVAVEL.TextCompleted,
                                                    BgColor = Color.FromArgb(LanguageResourceKey.MELVAVEL.TextDarkColor),
                                                    ItemValue = Convert.ToString(response.Data.SummaryDetails.Completed),
                                                    EarningDtlCommand = CommandEarningDetails,
                                                    CmdParm = 5,
                                                    SelectedColor = Color.FromArgb("#ffffff"),
                                                };
                                                DashboardItem Approved = new DashboardItem()
                                                {
                                                    Name = LanguageResourceKey.MELVAVEL.TextApproved,
                                                    BgColor = Color.FromArgb("#023020"),
                                                    ItemValue = Convert.ToString(response.Data.SummaryDetails.Approved),
                                                    EarningDtlCommand = CommandEarningDetails,
                                                    CmdParm = 6,
                                                    SelectedColor = Color.FromArgb("#ffc800"),
                                                };
                                                EmpModel.DashboardItems?.Add(TotalOrder);
                                                EmpModel.DashboardItems?.Add(InProcess);
                                                EmpModel.DashboardItems?.Add(Completed);
                                                EmpModel.DashboardItems?.Add(Approved);
                                            }

                                        }
                                    }
                                    if (response.Data.Orders != null)
                                    {
                                        foreach (var order in response.Data.Orders)
                                        {
                                            OrderModel item = new OrderModel();
                                            item.CompanyID = order.CompanyID;
                                            item.Company = order.Company;
                                            item.OrderID = order.OrderID;
                                            item.Containers = order.Containers;
                                            item.Status = order.Status;
                                            item.StartTime = order.StartTime;
                                            item.EndTime = order.EndTime;
                                            item.OrderDate = order.OrderDate;
                                            item.LocationID = order.LocationID;
                                            item.EmployeeID = order.EmployeeID;
                                            item.IsAccepted = order.IsAccepted;
                                            item.DepartName = order.DepartmentName;
                                            item.Address = order.DepartmentAddress;
                                            item.IsShowAdd = true;
                                            if (Utility.IsEmployeeLogin)
                                            {
                                                if (order.IsAccepted)
                                                {
                                                    item.IsNotAccepted = false;
                                                }
                                                else
                                                {
                                                    item.IsNotAccepted = true;
                                                }
                                                item.AcceptCommand = AcceptCommand;
                                                item.DeclineCommand = DeclineCommand;
                                                item.CheckInCommand = CheckInCommand;
                                                item.ViewAddressCommand = CommandAddressView;
                                            }
                                            else
                                            {
                                                item.IsCompanyIcon = true;
                                                item.IsAccepted = false;
                                                item.IsNotAccepted = false;
                                                item.IsApproveIcon = (item.Status == "Completed") ? true : false;
                                                item.ViewCustomerCommand = ViewCustomerCommand;
                                                item.EditCommand = EditCustomerOrderCommand;
                                                item.DeleteCommand = CommandDeleteCustOrder;
                                                item.ApproveCommand = CommandApproveCustOrder;
                                                item.AddContainerCommand = CommandAddContainer;
                                                item.IsShowAdd = false;
                                            }
                                            item.IsDeleteAllowed = false;
                                            item.ViewEmployeeCommand = CommandEmployeeView;
                                            if (order.DepartmentAddressDetails != null)
                                            {
                                                item.DepartmentAddressDetails = order.DepartmentAddressDetails;
                                            }
                                            EmpModel.OrderList.Add(item);
                                        }
                                    }
                                    if (EmpModel.OrderList.Count > 0)
                                    {
                                        EmpModel.IsDashboard = false;
                                    }
                                    else
                                    {
                                        EmpModel.IsDashboard = true;
                                    }

                                }
                                break;
                            case 401:
                                if (Utility.CheckConnection())
                                {
                                    LoginResponse result = null;
                                    result = await Utility.ServiceProvider.RefreshToken();
                                    if (result != null)
                                    {
                                        if (result.Code == 200)
                                        {
                                            await GetDashboardApproveItem();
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
                                    Utility.AlertMethod(LanguageResourceKey.MELVAVEL.NetworkErrorText, LanguageResourceKey.MELVAVEL.NetworkErrorMessageText);
                                }
                                break;
                            case 500:
                                Utility.AlertMethod(LanguageResourceKey.MELVAVEL.AlertText, LanguageResourceKey.MELVAVEL.InternalServerErrorMessage);
                                break;
                            case 400:
                                Utility.AlertMethod(LanguageResourceKey.MELVAVEL.AlertText, response.Message);
                                break;
                            default:
                                Utility.AlertMethod(LanguageResourceKey.MELVAVEL.AlertText, LanguageResourceKey.MELVAVEL.DefaultMessage);
                                break;
                        }
                    }
                    else
                    {
                        Utility.AlertMethod(LanguageResourceKey.MELVAVEL.AlertText, LanguageResourceKey.MELVAVEL.ProcessingRequestText);
                    }
                }
                else
                {
                    Utility.AlertMethod(LanguageResourceKey.MELVAVEL.NetworkErrorText, LanguageResourceKey.MELVAVEL.NetworkErrorMessageText);
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
#if DEBUG
                //print exception
                throw;
#endif
            }
            finally
            {
                EmpModel.IsLoading = false;
            }
        }

        /// <summary>
        /// Method to Get Inner Employee Data
        /// </summary>
        /// <param name="orderId">OrderId is parameter</param>
        public async Task GetInnerEmployee(string orderId)
        {
            try
            {
                if (Utility.CheckConnection())
                {
                    EmpModel.InnerEmpList = new ObservableCollection<Employee>();

                    var response = await Utility.CompanyDashboardServiceProvider.GetInnerEmployee(orderId, 0);

                    if (response != null)
                    {
                        switch (response.Code)
                        {
                            case 200:
                                if (response.Data != null && response.Data.Count > 0)
                                {
                                    EmpModel.IsEmployee = false;
                                    foreach (var item in response.Data)
                                    {
                                        if (!string.IsNullOrEmpty(item.CheckInTime))
                                        {
                                            item.CheckInTime = Utility.ConvertUTCToLocal(item.CheckInDateTime);
                                        }
                                        item.EmployeeStatus = string.IsNullOrEmpty(item.CheckInTime) ? "Not Checked-In Yet" : item.EmployeeStatus;
                                        EmpModel.InnerEmpList.Add(item);
                                    }
                                }
                                else
                                {
                                    EmpModel.IsEmployee = true;
                                }
                                break;
                            case 401:
                                if (Utility.CheckConnection())
                                {
                                    LoginResponse result = null;
                                    result = await Utility.ServiceProvider.RefreshToken();
                                    if (result != null)
                                    {
                                        if (result.Code == 200)
                                        {
                                            await GetInnerEmployee(orderId);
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
                                    Utility.AlertMethod(LanguageResourceKey.MELVAVEL.NetworkErrorText, LanguageResourceKey.MELVAVEL.NetworkErrorMessageText);
                                }
                                break;
                            case 500:
                                Utility.AlertMethod(LanguageResourceKey.MELVAVEL.AlertText, LanguageResourceKey.MELVAVEL.InternalServerErrorMessage);
                                break;
                            case 400:
                                Utility.AlertMethod(LanguageResourceKey.MELVAVEL.AlertText, response.Message);
                                break;
                            default:
                                Utility.AlertMethod(LanguageResourceKey.MELVAVEL.AlertText, LanguageResourceKey.MELVAVEL.DefaultMessage);
                                break;
                        }
                    }
                    else
                    {
                        Utility.AlertMethod(LanguageResourceKey.MELVAVEL.AlertText, LanguageResourceKey.MELVAVEL.ProcessingRequestText);
                    }
                }
                else
                {
                    Utility.AlertMethod(LanguageResourceKey.MELVAVEL.NetworkErrorText, LanguageResourceKey.MELVAVEL.NetworkErrorMessageText);
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
#if DEBUG
                //print exception
                throw;
#endif
            }
        }

        /// <summary>
        /// Method to Get Completed Order 
        /// </summary>
        /// <param name="orderid">OrderId is parameter</param>
        /// <param name="orderContainerItemId">OrderContainerItemId is parameter</param>
        /// <param name="containerNumber">ContainerNumber is parameter</param>
        public async Task GetCompletedOrder(string orderid, string orderContainerItemId, string containerNumber)
        {
            try
            {
                if (Utility.CheckConnection())
                {

                    EmpModel.UpdatedOrderId = orderid;
                    EmpModel.ContainersLst = new ObservableCollection<ContainersList>();
                    EmpModel.DepartmentLst = new ObservableCollection<DepartmentList>();

                    var response = await Utility.CompanyDashboardServiceProvider.GetCompletedOrderDetails(orderid, orderContainerItemId, containerNumber);

                    if (response != null)
                    {
                        switch (response.Code)
                        {
                            case 200:
                                if (response.Data != null)
                                {
                                    if (response.Data.ContainersList != null)
                                    {
                                        foreach (var item in response.Data.ContainersList)
                                        {
                                            EmpModel.ContainersLst.Add(item);
                                        }
                                        foreach (var item in response.Data.DepartmentsList)
                                        {
                                            EmpModel.DepartmentLst.Add(item);
                                        }
                                    }

                                    if (response.Data.OrderDetails != null)
                                    {
                                        EmpModel.TypeName = response.Data.OrderDetails.PayType;

                                        if (!string.IsNullOrEmpty(response.Data.OrderDetails.PayType))
                                        {
                                            switch (response.Data.OrderDetails.PayType)
                                            {
                                                case "Flat Rate":
                                                    EmpModel.IsVisiblePieces = true;
                                                    EmpModel.IsVisibleWeight = false;
                                                    EmpModel.IsVisiblePallets = false;
                                                    EmpModel.IsVisibleWaitTime = true;
                                                    EmpModel.IsVisibleSkus = true;
                                                    break;
                                                case "Per Piece":
                                                    EmpModel.IsVisiblePieces = true;
                                                    EmpModel.IsVisibleWeight = false;
                                                    EmpModel.IsVisiblePallets = false;
                                                    EmpModel.IsVisibleWaitTime = true;
                                                    EmpModel.IsVisibleSkus = true;
                                                    break;
                                                case "Per Weight":
                                                    EmpModel.IsVisiblePieces = false;
                                                    EmpModel.IsVisibleWeight = true;
                                                    EmpModel.IsVisiblePallets = false;
                                                    EmpModel.IsVisibleWaitTime = true;
                                                    EmpModel.IsVisibleSkus = true;
                                                    break;
                                                case "Per Pallet":
                                                    EmpModel.IsVisiblePieces = false;
                                                    EmpModel.IsVisibleWeight = false;
                                                    EmpModel.IsVisiblePallets = true;
                                                    EmpModel.IsVisibleWaitTime = true;
                                                    EmpModel.IsVisibleSkus = true;
                                                    break;
                                                case "Per Sku":
                                                    EmpModel.IsVisiblePieces = false;
                                                    EmpModel.IsVisibleWeight = false;
                                                    EmpModel.IsVisiblePallets = false;
                                                    EmpModel.IsVisibleWaitTime = true;
                                                    EmpModel.IsVisibleSkus = true;
                                                    break;
                                                default:
                                                    EmpModel.IsVisiblePieces = false;
                                                    EmpModel.IsVisibleWeight = false;
                                                    EmpModel.IsVisiblePallets = false;
                                                    EmpModel.IsVisibleWaitTime = false;
                                                    EmpModel.IsVisibleSkus = false;
                                                    break;
                                            }
                                        }
                                        EmpModel.OrderStatusID = response.Data.OrderStatusID;
                                        EmpModel.CheckOutCtnNumber = containerNumber;
                                        EmpModel.WaitTime = response.Data.OrderDetails.WaitTime;
                                        EmpModel.SkuNumber = response.Data.OrderDetails.Sku;
                                        EmpModel.CheckIntime = Utility.ConvertUTCToLocal(response.Data.OrderDetails.StartTime);
                                        EmpModel.CheckOutTime = Utility.ConvertUTCToLocal(response.Data.OrderDetails.EndTime);
                                        EmpModel._CheckInTime = response.Data.OrderDetails.StartTime.TimeOfDay;
                                        EmpModel._CheckOutTime = response.Data.OrderDetails.EndTime.TimeOfDay;
                                        EmpModel.CheckInEnd = response.Data.OrderDetails.EndTime;
                                        EmpModel.CheckInStart = response.Data.OrderDetails.StartTime;
                                        EmpModel.Pieces = Convert.ToString(response.Data.OrderDetails.Pieces);
                                        EmpModel.Weight = Convert.ToString(response.Data.OrderDetails.Weight);
                                        EmpModel.Pallets = Convert.ToString(response.Data.OrderDetails.Pallet);
                                        EmpModel.Note = response.Data.OrderDetails.Note;
                                        EmpModel.OrderContainerItemID = response.Data.OrderDetails.OrderContainerItemID;
                                        EmpModel.OrderCheckInID = response.Data.OrderDetails.OrderCheckInID;
                                        EmpModel.IsApproved = response.Data.OrderDetails.IsApproved;
                                        EmpModel.CompStartTime = response.Data.OrderDetails.StartTime;
                                        EmpModel.CompEndTime = response.Data.OrderDetails.EndTime;
                                        EmpModel.IsCmpOrder = true;
                                        EmpModel.IsEditButton = true;
                                        if (EmpModel.ContainersLst != null && EmpModel.ContainersLst.Count > 0)
                                        {
                                            CompanyContainersSelected = EmpModel.ContainersLst.Where(a => a.Value == response.Data.OrderDetails.CompanyContainerID).FirstOrDefault();
                                        }
                                        if (EmpModel.DepartmentLst != null && EmpModel.DepartmentLst.Count > 0)
                                        {
                                            CompanyDepartmentSelected = EmpModel.DepartmentLst.Where(a => a.Value == Convert.ToInt32(response.Data.OrderDetails.ContainerDepartmentID)).FirstOrDefault();
                                        }
                                    }
                                }
                                break;
                            case 401:
                                if (Utility.CheckConnection())
                                {
                                    LoginResponse result = null;
                                    result = await Utility.ServiceProvider.RefreshToken();
                                    if (result != null)
                                    {
                                        if (result.Code == 200)
                                        {
                                            await GetCompletedOrder(orderid, orderContainerItemId, containerNumber);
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
                                    Utility.AlertMethod(LanguageResourceKey.MELVAVEL.NetworkErrorText, LanguageResourceKey.MELVAVEL.NetworkErrorMessageText);
                                }
                                break;
                            case 500:
                                Utility.AlertMethod(LanguageResourceKey.MELVAVEL.AlertText, LanguageResourceKey.MELVAVEL.InternalServerErrorMessage);
                                break;
                            case 400:
                                Utility.AlertMethod(LanguageResourceKey.MELVAVEL.AlertText, LanguageResourceKey.MELVAVEL.DefaultMessage);
                                break;
                            default:
                                Utility.AlertMethod(LanguageResourceKey.MELVAVEL.AlertText, LanguageResourceKey.MELVAVEL.DefaultMessage);
                                break;
                        }
                    }
                    else
                    {
                        Utility.AlertMethod(LanguageResourceKey.MELVAVEL.AlertText, LanguageResourceKey.MELVAVEL.ProcessingRequestText);
                        ClearItems();
                    }
                }
                else
                {
                    Utility.AlertMethod(LanguageResourceKey.MELVAVEL.NetworkErrorText, LanguageResourceKey.MELVAVEL.NetworkErrorMessageText);
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
#if DEBUG
                //print exception
                throw;
#endif
            }
            finally
            {
                EmpModel.IsLoading = true;
            }
        }

        /// <summary>
        /// Method to Get Data for the dashboard, including the customer list for Executive Login
        /// </summary>
        public async void GetData()
        {
            if (Utility.CheckConnection())
            {

                var type = Preferences.Get("Executive", string.Empty);
                if (type == "Executive")
                {
                    var response = await Utility.ExecutiveDashboardServiceProvider.GetAllExecutiveCompanies();
                    if (response != null)
                    {
                        if (response.Code == 200)
                        {
                            EmpModel.CustomerListItemSource = new ObservableCollection<CompanyData>(response.Data.Select(x =>
                            {
                                x.Text = x.Text.Equals("All Customer") ? LanguageResourceKey.MELVAVEL.TextAllCustomer : x.Text;
                                return x;
                            }));
                            CustomerListSelectedItem = EmpModel.CustomerListItemSource.ElementAt(0);
                        }
                        else if (response.Code == 401)
                        {
                            if (Utility.CheckConnection())
                            {
                                LoginResponse result = null;
                                result = await Utility.ServiceProvider.RefreshToken();
                                if (result != null)
                                {
                                    if (result.Code == 200)
                                    {
                                        GetData();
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
                                Utility.AlertMethod(LanguageResourceKey.MELVAVEL.NetworkErrorText, LanguageResourceKey.MELVAVEL.NetworkErrorMessageText);
                            }
                        }
                    }
                    Utility.IsCustomerPickerVisible = true;
                    EmpModel.IsCustomerListVisibile = true;
                    Utility.IsExecutiveLogin = true;

                }
                else
                {
                    Utility.IsCustomerPickerVisible = false;

                }





                if (Utility.CheckConnection())
                {
                    EmpModel.IsAllAndApprov = true;
                    EmpModel.IsCompAndInProc = false;
                    EmpModel.IsLoading = true;
                    if (Utility.IsEmployeeLogin)
                    {
                        EmpModel.IsAllAndApprov = true;
                        EmpModel.IsCompAndInProc = false;
                        await GetDashboard();
                    }
                    else
                    {
                        switch (EmpModel.IsMenuType)
                        {
                            case 0:
                                EmpModel.IsAllAndApprov = true;
                                EmpModel.IsCompAndInProc = false;
                                await GetDashboard();
                                break;

                            case 4:
                                EmpModel.IsAllAndApprov = false;
                                EmpModel.IsCompAndInProc = true;
                                await GetInProcOrder();
                                break;

                            case 5:
                                EmpModel.IsAllAndApprov = false;
                                EmpModel.IsCompAndInProc = true;
                                await GetCompletedOrder();
                                break;

                            case 6:
                                EmpModel.IsAllAndApprov = false;
                                EmpModel.IsCompAndInProc = false;
                                await GetApprovedOrders();
                                break;

                            default:
                                EmpModel.IsAllAndApprov = true;
                                EmpModel.IsCompAndInProc = false;
                                await GetDashboard();
                                break;
                        }
                    }
                    EmpModel.IsLoading = false;
                }
                else
                {
                    Utility.AlertMethod(LanguageResourceKey.MELVAVEL.NetworkErrorText, LanguageResourceKey.MELVAVEL.NetworkErrorMessageText);
                }
            }
            else
            {
                Utility.AlertMethod(LanguageResourceKey.MELVAVEL.NetworkErrorText, LanguageResourceKey.MELVAVEL.NetworkErrorMessageText);
            }
        }
        public async Task GetDocumentforSign()
        {



            try
            {
                EmpModel.IsLoading = true;
                if (Utility.CheckConnection())
                {
                    var response = await Utility.EmployeeDashboardServiceProvider.GetDocumentForSign();
                    if (response != null)
                    {

                        EmpModel.SignDocumentLists = new ObservableCollection<SignDocument>(response.data.Select(a =>
                        {
                            var model = new SignDocument()
                            {
                                IsvisiblePencilIcon = a.IsvisiblePencilIcon = a.SignedDate == null,
                                IsvisbleEyeIcon = a.IsvisbleEyeIcon = a.SignedDate != null,
                                DocumentName = a.DocumentName,
                                DocumentDate = a.DocumentDate,
                                SignedDate = a.SignedDate,
                                DocumentID = a.DocumentID,
                                Documentpdf = a.Documentpdf,
                                SendDocumentID = a.SendDocumentID
                            };

                            return model;

                        }).ToList());
                    }
                }
                else
                {
                    Utility.AlertMethod(LanguageResourceKey.MELVAVEL.NetworkErrorText, LanguageResourceKey.MELVAVEL.NetworkErrorMessageText);
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
#if DEBUG
                //print exception
                throw;

#endif

            }
            finally
            {
                EmpModel.IsLoading = false;

            }




        }
        #endregion
    }
}
