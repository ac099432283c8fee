using BELVEVAN.View.Admin;
using BELVEVAN.Services;
using BELVEVAN.Helpers; // ✅ NEW: For Brarenex logo

namespace BELVEVAN.View.SuperAdminView;

public partial class SuperAdminDashboard : ContentPage
{
    public SuperAdminDashboard()
    {
        // Must run first, because it creates BrarenexLogoImage from the XAML; loading the logo
        // before this would find the control null.
        InitializeComponent();

        // ✅ Load Brarenex logo
        LoadBrarenexLogo();

        // ✅ AUTO DARK MODE - Follows device settings
        if (App.Current is IThemeManagerService themeService)
        {
            // Skipped when App.Current lacks the interface, leaving the page's default theme.
            themeService.InitializeTheme(this);
        }
    }

    // ✅ NEW: Load Brarenex logo
    private void LoadBrarenexLogo()
    {
        // Every failure is only logged, so a missing or broken logo never stops the dashboard from
        // opening.
        try
        {
            if (BrarenexLogoImage != null)
            {
                var logoSource = BrarenexLogoHelper.GetLogoImageSource();
                if (logoSource != null)
                {
                    // Set only for a non-null source; otherwise the image keeps whatever the XAML
                    // gave it.
                    BrarenexLogoImage.Source = logoSource;
                    System.Diagnostics.Debug.WriteLine("✅ SUPERADMIN: Brarenex logo loaded");
                }
                else
                {
                    System.Diagnostics.Debug.WriteLine("⚠️ SUPERADMIN: Logo source was null");
                }
            }
            else
            {
                System.Diagnostics.Debug.WriteLine("⚠️ SUPERADMIN: Logo image control not found");
            }
        }
        catch (Exception ex)
        {
            System.Diagnostics.Debug.WriteLine($"⚠️ SUPERADMIN: Error loading logo: {ex.Message}");
        }
    }
}
