/*
 * Builds the branch admin dashboard page: the constructor loads the XAML, takes its view model
 * from the app's service provider as binding context, then registers the page with that view model
 * through CreateNewPage.
 */
using BELVEVAN.ViewModels;
using System.Diagnostics;

namespace BELVEVAN.View.BranchAdminView;

public partial class BranchAdminDashboard : ContentPage
{
	public BranchAdminDashboard()
	{
        try
        {
            Debug.WriteLine("🏗️ [BranchAdminDashboard] Constructor started");

            InitializeComponent();
            Debug.WriteLine("✅ [BranchAdminDashboard] InitializeComponent completed");

            // Must be set before SetPageIdentification, which reads the view model back from
            // BindingContext.
            BindingContext = App.ServiceProvider.GetRequiredService<BranchAdminDashboardViewModel>();
            Debug.WriteLine("✅ [BranchAdminDashboard] BindingContext set");

            // Set up page identification
            SetPageIdentification();
            Debug.WriteLine("✅ [BranchAdminDashboard] Page identification set");
        }
        catch (Exception ex)
        {
            Debug.WriteLine($"❌ [BranchAdminDashboard] EXCEPTION in constructor: {ex}");
            // Rethrown after logging, so a failed construction still reaches the caller.
            throw;
        }
    }

    private void SetPageIdentification()
    {
        try
        {
            // Setup efficiency tracking
            var vm = BindingContext as BranchAdminDashboardViewModel;
            vm.CreateNewPage("MELVAVEL SCMS Admin", "Branch Administration Dashboard", "BranchAdminDashboard", "Admin");
            Debug.WriteLine("✅ [BranchAdminDashboard] Efficiency tracking setup");
        }
        catch (Exception ex)
        {
            // Errors here are only logged, so the page still opens without its registration.
            Debug.WriteLine($"❌ [BranchAdminDashboard] ERROR setting up efficiency tracking: {ex.Message}");
        }
    }
}
