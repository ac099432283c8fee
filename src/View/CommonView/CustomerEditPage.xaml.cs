using Microsoft.AppCenter.Crashes;

namespace BELVEVAN.View.CommonView;

public partial class CustomerEditPage : ContentPage
{
    public CustomerEditPage()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Loads the customer whose id Editcustomercommand put in Utility.ID into this page's own view
    /// model.
    /// </summary>
    protected override void OnAppearing()
    {
        base.OnAppearing();
        try
        {
            VM.GetCustomerEditDetailsById().ConfigureAwait(true);
        }
        catch (Exception ex)
        {
            Crashes.TrackError(ex);
        }
    }
}
