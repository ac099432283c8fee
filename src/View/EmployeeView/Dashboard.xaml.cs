/*
 * Refreshes the dashboard's view model each time the page appears, and closes its overlays on tap
 * by clearing flags on VM.EmpModel; load failures are reported to App Center Crashes instead of
 * ending the app.
 */
using BELVEVAN.Helper;
using Microsoft.AppCenter.Crashes;

namespace BELVEVAN.View.EmployeeView;

/// <summary>
/// Landing page of the Employee and Company logins, bound to EmployeeDashboardViewModel (VM).
/// </summary>
public partial class Dashboard : ContentPage
{
    public Dashboard()
    {
        InitializeComponent();
    }

    protected override async void OnAppearing()
    {
        base.OnAppearing();
        try
        {
            VM.EmpModel.IsClicked = true;
            // An open menu is closed, so the page comes back with the menu hidden.
            if (VM.EmpModel.IsMenuVisible)
            {
                VM.EmpModel.IsMenuVisible = false;
            }
            VM.GetData();
            if (Utility.IsEmployeeLogin)
            {
                // Accepting an order checks the quizzes sent to the employee.
                await VM.GetQuizTypeDetails();
            }
        }
        catch (Exception ex)
        {
            // The error is reported and swallowed, because an async void override has no caller
            // that could catch it.
            Crashes.TrackError(ex);
        }
    }

    private void LstOrders_ItemTapped(object sender, ItemTappedEventArgs e)
    {
        ((ListView)sender).SelectedItem = null;
    }

    private void CloseCancelReason_Tapped(object sender, TappedEventArgs e)
    {
        VM.EmpModel.IsCancelSubReasonVisible = false;
    }

    private void CloseInnerData_Tapped(object sender, TappedEventArgs e)
    {
        VM.EmpModel.IsInnerDataVisible = false;
    }
}
