/*
 * Shows the splash page for two seconds, then replaces the app's main page according to stored
 * preferences. A saved login goes to the dashboard for the saved login type, with the matching
 * role flags set on Utility; otherwise the login page opens.
 */
using BELVEVAN.Helper;
using BELVEVAN.View.ApplicantView;
using BELVEVAN.View.BranchAdminView;
using BELVEVAN.View.EmployeeView;
using BELVEVAN.View.LoginView;
using BELVEVAN.View.SuperAdminView;
using Microsoft.AppCenter.Crashes;
using Microsoft.Maui.Controls;
using System;
using System.Threading.Tasks;

namespace BELVEVAN.View
{
	public partial class SplashScreen : ContentPage
	{
		public SplashScreen()
		{
			InitializeComponent();
			// The task starts without being awaited, so the constructor returns while the delay
			// runs.
			SplashToLogin().ConfigureAwait(true);
		}

		public async Task SplashToLogin()
		{
			await Task.Delay(2000);
			try
			{
				// The default of false sends a first run to the login page.
				if (Microsoft.Maui.Storage.Preferences.Get("LogedIn", false))
				{
					// An empty or unknown type matches no case, so the splash page stays shown.
					switch (Microsoft.Maui.Storage.Preferences.Get("LoginType", string.Empty))
					{
						case "SuperAdmin":
							Helper.Utility.IsSuperAdminLogin = true;
							Helper.Utility.IsEmployeeLogin = false;
							Helper.Utility.IsBranchAdminLogin = false;
							Helper.Utility.IsApplicantLogin = false;
							// Replacing MainPage drops the splash page, and the NavigationPage
							// wrapper gives the dashboard a navigation stack.
							Application.Current.MainPage = new NavigationPage(new SuperAdminDashboard());
							break;
						// Opens the same dashboard as "Emp", but with IsEmployeeLogin false.
						case "Comp":
							Helper.Utility.IsEmployeeLogin = false;
							Helper.Utility.IsBranchAdminLogin = false;
							Helper.Utility.IsApplicantLogin = false;
							Application.Current.MainPage = new NavigationPage(new EmployeeView.Dashboard());
							break;
						case "Admin":
							Helper.Utility.IsEmployeeLogin = false;
							Helper.Utility.IsBranchAdminLogin = true;
							Helper.Utility.IsApplicantLogin = false;
							Application.Current.MainPage = new NavigationPage(new BranchAdminView.BranchAdminDashboard());
							break;
						case "Emp":
							Helper.Utility.IsEmployeeLogin = true;
							Helper.Utility.IsBranchAdminLogin = false;
							Helper.Utility.IsApplicantLogin = false;
							Application.Current.MainPage = new NavigationPage(new EmployeeView.Dashboard());
							break;

						case "Applicant":
							Helper.Utility.IsEmployeeLogin = false;
							Helper.Utility.IsBranchAdminLogin = false;
							Helper.Utility.IsApplicantLogin = true;
							Application.Current.MainPage = new NavigationPage(new ApplicantDashBoard());
							break;
					}
				} 
				else
				{
					Application.Current.MainPage = new NavigationPage(new LoginPage());
				}
			}
			catch (Exception ex)
			{
				// The error is reported to App Center and not rethrown.
				Microsoft.AppCenter.Crashes.Crashes.TrackError(ex);
			}
		}
	}
}
