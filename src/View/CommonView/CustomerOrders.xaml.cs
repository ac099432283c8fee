using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Storage;
using Microsoft.AppCenter.Crashes;

namespace BELVEVAN.View.CommonView;

/// <summary>
/// The company's orders between two dates, bound to CustomerOrderViewModel.
/// </summary>
public partial class CustomerOrders : ContentPage
{
    public CustomerOrders()
    {
        InitializeComponent();
        try
        {
            // The customer filter and the order permissions are read once; the orders are read
            // each time the page appears.
            VM.GetCustomerList();
            if (Preferences.Get("LoginType", string.Empty) == "Admin")
            {
                VM.GetAccessForOrders();
            }
        }
        catch (Exception ex)
        {
            Crashes.TrackError(ex);
        }
    }

    protected override async void OnAppearing()
    {
        base.OnAppearing();

        try
        {
            // Re-arms the one-shot guard of the new-order menu entry.
            VM.IsClicked = true;
            if (VM.OrderModelForPage.IsMenuVisible) { VM.OrderModelForPage.IsMenuVisible = false; }
            await VM.GetCustomerData();
        }
        catch (Exception ex)
        {
            Crashes.TrackError(ex);
        }
    }

    /// <summary>
    /// Closes the search popup and reloads the orders with the chosen dates, customer and keywords.
    /// </summary>
    private async void BtnSearch_Clicked(object sender, EventArgs e)
    {
        try
        {
            VM.OrderModelForPage.IsSearchPopup = false;
            await VM.GetCustomerData();
        }
        catch (Exception ex)
        {
            Crashes.TrackError(ex);
        }
    }

    /// <summary>
    /// Clearing the selection keeps tapped rows from staying selected.
    /// </summary>
    private void LstOrders_ItemTapped(object sender, ItemTappedEventArgs e)
    {
        (sender as ListView).SelectedItem = null;
    }
}
