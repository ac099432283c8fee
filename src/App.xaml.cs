/*
 * Forces the light theme and re-forces it whenever the system theme changes, shows a splash screen
 * as the first page, and starts App Center analytics and crash reporting when the app starts.
 */
using BELVEVAN.View;
using Microsoft.AppCenter;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;

namespace BELVEVAN;

public partial class App : Application
{
    public static IServiceProvider ServiceProvider { get; set; }

    public App()
    {
        Application.Current.UserAppTheme = AppTheme.Light;
        // Puts light back after each system theme change.
        RequestedThemeChanged += (s, e) =>
        {
            Application.Current.UserAppTheme = AppTheme.Light;
        };
        InitializeComponent();

        MainPage = new SplashScreen();
    }
    protected override void OnStart()
    {
        AppCenter.Start("android=<android-app-secret>;" +
              "ios=<ios-app-secret>;",
              typeof(Analytics), typeof(Crashes));
    }
}
