/*
 * Shows recent or weekly earning details, picked by the constructor argument, which sets the
 * static PageType, the title and one flag on VM.EmpEarningModel; each appearance then reloads
 * through VM.GetData and reports failures to App Center Crashes.
 */
using BELVEVAN.LanguageResources;
using BELVEVAN.ViewModel.EmployeeViewModel;
using Microsoft.AppCenter.Crashes;

namespace BELVEVAN.View.EmployeeView;
/// <summary>
/// EarningDetails Page
/// </summary>
public partial class EarningDetails : ContentPage
{
    /// <summary>
    /// Static, so every instance shares it and the last constructed page's value wins.
    /// </summary>
    public static int PageType { get; set; }
    /// <summary>
    /// To define the EarningDetails
    /// </summary>
    /// <param name="earningType">0 for recent earnings, any other value for weekly earnings</param>
    public EarningDetails(int earningType)
    {
        PageType = earningType;
        InitializeComponent();
        // Only 0 selects recent; for example, 1 or -1 both select weekly.
        if (earningType == 0)
        {            
            lblTitle.Text = MELVAVEL.RecentEarningDetails;
            VM.EmpEarningModel.IsRecent = true;
        }
        else
        {
            lblTitle.Text = MELVAVEL.WeeklyEarningDetails;
            VM.EmpEarningModel.IsWeekly = true;
        }
    }

    private void LstWeeklyItem_ItemTapped(object sender, ItemTappedEventArgs e)
    {
        ((ListView)sender).SelectedItem = null;
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();
        try
        {
            // Runs on every appearance, so returning to the page reloads the data.
            VM.GetData();
        }
        catch (Exception e)
        {
            Crashes.TrackError(e);
        }
    }
}
