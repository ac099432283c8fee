/*
 * Shows this page for five seconds, then replaces the app's main page with a navigation stack
 * whose root is the login page.
 */
using System;
using System.Threading.Tasks;
using BELVEVAN.Model;
using BELVEVAN.ViewModel;
using Microsoft.Maui.Controls;
using static Microsoft.Maui.ApplicationModel.Permissions;


namespace BELVEVAN.View.LoginView;

public partial class SplashScreen : ContentPage
{



    public SplashScreen()
    {
        InitializeComponent();
        // Not awaited, so the constructor returns at once and the page renders while the delay
        // runs.
        SplashToLogin();
    }


    public async Task SplashToLogin()
    {

        await Task.Delay(5000);

        Application.Current.MainPage = new NavigationPage();

        Application.Current.MainPage = new NavigationPage(new LoginPage());


    }
}
