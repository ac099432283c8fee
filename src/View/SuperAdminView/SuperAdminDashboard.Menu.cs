/*
 * Provides the binding context for the super admin dashboard menu: two notifying flags and two
 * lazily created commands. CommandOnMenu toggles IsMenuVisible. CommandNavigationMenu hides the
 * menu, turns its parameter into an index and then replaces the app's main page, pushes a page on
 * the current stack, or logs out while IsLoading is shown.
 */
using BELVEVAN.Helper;
using BELVEVAN.View.BranchAdminView;
using BELVEVAN.View.CommonView;
using BELVEVAN.View.LoginView;
using Microsoft.AppCenter.Crashes;

namespace BELVEVAN.View.SuperAdminView;

public partial class SuperAdminDashboard : ContentPage
{
    /// <summary>
    /// The dashboard's binding context: the toolbar's menu button, the menu and the page's
    /// buttons. CommandNavigationMenu takes the menu index as the other dashboards do: 0 the
    /// dashboard, 4 the customer orders, 20 the branches, 21 the customers, 22 the employees,
    /// 23 the dispatch sheet; any other index logs out.
    /// </summary>
    private sealed partial class DashboardContext : BindableObject
    {
        bool isMenuVisible;
        /// <summary>
        /// The setter raises PropertyChanged on every assignment, even when the value does not
        /// change.
        /// </summary>
        public bool IsMenuVisible
        {
            get => isMenuVisible;
            set
            {
                isMenuVisible = value;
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

        Command commandOnMenu;
        /// <summary>
        /// Created on first read and cached by the null check, so bindings always get the same
        /// instance.
        /// </summary>
        public Command CommandOnMenu => commandOnMenu = commandOnMenu ?? new Command(() =>
        {
            IsMenuVisible = !IsMenuVisible;
        });

        Command commandNavigationMenu;
        public Command CommandNavigationMenu => commandNavigationMenu = commandNavigationMenu ?? new Command(async (req) =>
        {
            try
            {
                // The menu is hidden first, so it is closed whether the navigation below succeeds
                // or throws.
                IsMenuVisible = false;
                // Convert.ToInt32 takes the parameter string: "20" gives 20, a null parameter
                // gives 0 and the dashboard, and a non-numeric string throws a FormatException
                // that the catch below reports.
                switch (Convert.ToInt32(req))
                {
                    case 0:
                        // Replacing MainPage starts a fresh navigation stack, so the page before
                        // it cannot be reached with back.
                        Application.Current.MainPage = new NavigationPage(new SuperAdminDashboard());
                        break;
                    case 4:
                        Application.Current.MainPage = new NavigationPage(new CustomerOrders());
                        break;
                    case 20:
                        // Pushing keeps the current page underneath, so back returns to it.
                        await Application.Current.MainPage.Navigation.PushAsync(new SuperAdminBranches());
                        break;
                    case 21:
                        await Application.Current.MainPage.Navigation.PushAsync(new CustomerPage());
                        break;
                    case 22:
                        await Application.Current.MainPage.Navigation.PushAsync(new EmployeeListPage(0));
                        break;
                    case 23:
                        await Application.Current.MainPage.Navigation.PushAsync(new DispatchSheetPage());
                        break;
                    default:
                        IsLoading = true;
                        await Utility.Logout();
                        IsLoading = false;
                        Application.Current.MainPage = new NavigationPage(new LoginPage());
                        break;
                }
            }
            catch (Exception ex)
            {
                // Failures from navigation or logout are sent to App Center and not rethrown.
                Crashes.TrackError(ex);
            }
            finally
            {
                // Clears the loader even when Logout throws.
                IsLoading = false;
            }
        });
    }
}
