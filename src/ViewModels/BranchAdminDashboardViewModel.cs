using System.Collections.ObjectModel;
using BELVEVAN.APIServices.APIModels.ResponseModels;
using BELVEVAN.Helper;
using BELVEVAN.View.BranchAdminView;
using BELVEVAN.View.CommonView;
using BELVEVAN.View.EmployeeView;
using BELVEVAN.View.LoginView;
using BELVEVAN.ViewModel.BranchAdminViewModel;
using Microsoft.AppCenter.Crashes;

namespace BELVEVAN.ViewModels
{
    /// <summary>
    /// The branch admin's dashboard: the header, the navigation menu that opens the branch admin's
    /// pages, and logout. Resolved from App.ServiceProvider by BranchAdminDashboard.
    /// </summary>
    public class BranchAdminDashboardViewModel : BindableObject
    {
        private string userName;
        private string userRole;
        private bool isBusy;
        private Command navigateCommand;
        private Command logoutCommand;

        public BranchAdminDashboardViewModel()
        {
            UserName = Utility.GetUserName();
            GetPermissions();
        }

        #region Properties
        public string UserName { get => userName; set { userName = value; OnPropertyChanged(nameof(UserName)); } }
        public string UserRole { get => userRole; set { userRole = value; OnPropertyChanged(nameof(UserRole)); } }
        public bool IsBusy { get => isBusy; set { isBusy = value; OnPropertyChanged(nameof(IsBusy)); } }
        #endregion

        #region Methods
        /// <summary>
        /// Loads the signed-in admin's permissions (GET /api/GetAdminAccessList), which the
        /// employee, document and customer pages read to show their Add/Edit/Delete controls.
        /// </summary>
        public async void GetPermissions()
        {
            try
            {
                var response = await Utility.BranchDashboardServiceProvider.GetUserPermissions();
                if (response != null && response.Code == 200 && response.Data != null)
                {
                    Utility.InnerPermissionsList = new ObservableCollection<Userpermissiondetails>(response.Data);
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
        }

        /// <summary>
        /// Names the page: the menu header shows the role.
        /// </summary>
        public void CreateNewPage(string title, string description, string pageName, string role)
        {
            UserRole = role;
        }
        #endregion

        #region Commands
        /// <summary>
        /// Opens the page named by the menu item or card. The customer orders page has its own menu,
        /// so it replaces the stack as the other dashboards do; the others are pushed.
        /// </summary>
        public Command NavigateCommand => navigateCommand ?? (navigateCommand = new Command(async req =>
        {
            try
            {
                IsBusy = true;
                switch (Convert.ToString(req))
                {
                    case "AdminDashboard":
                        break;
                    case "CompanyRegistration":
                        await Application.Current.MainPage.Navigation.PushAsync(new AddCustomerPage());
                        break;
                    case "AllUsers":
                        await Application.Current.MainPage.Navigation.PushAsync(new EmployeeListPage(0));
                        break;
                    case "Customers":
                        await Application.Current.MainPage.Navigation.PushAsync(new CustomerForBranchAdmin(new SuperAdminCustomerViewModel()));
                        break;
                    case "DispatchSheet":
                        await Application.Current.MainPage.Navigation.PushAsync(new DispatchSheetPage());
                        break;
                    case "Approvals":
                        await Application.Current.MainPage.Navigation.PushAsync(new ApprovalsPage());
                        break;
                    case "CustomerOrders":
                        Application.Current.MainPage = new NavigationPage(new CustomerOrders());
                        break;
                    case "LoadOuts":
                        await Application.Current.MainPage.Navigation.PushAsync(new LoadOutHistory());
                        break;
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            finally
            {
                IsBusy = false;
            }
        }));

        /// <summary>
        /// Logs out on the server and the device, then opens the login page as a new stack.
        /// </summary>
        public Command LogoutCommand => logoutCommand ?? (logoutCommand = new Command(async () =>
        {
            try
            {
                IsBusy = true;
                await Utility.Logout();
                IsBusy = false;
                Application.Current.MainPage = new NavigationPage(new LoginPage());
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
                IsBusy = false;
            }
        }));
        #endregion
    }
}
