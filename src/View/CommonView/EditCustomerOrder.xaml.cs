using Microsoft.AppCenter.Crashes;

namespace BELVEVAN.View.CommonView;

/// <summary>
/// The form that adds an order (PageType 1) or edits the order OrderId (PageType 0), bound to
/// EditCustomerOrderViewModel.
/// </summary>
public partial class EditCustomerOrder : ContentPage
{
    /// <summary>
    /// 1 adds a new order, 0 edits an existing one. The view model reads it from its constructor
    /// on, so it is set before the view model is created.
    /// </summary>
    public static int PageType;

    /// <summary>
    /// The id of the order being edited; "0" for a new order, because the view model reads it as a
    /// number.
    /// </summary>
    public static string OrderId;

    public EditCustomerOrder(string orderId, int pageType)
    {
        OrderId = string.IsNullOrEmpty(orderId) ? "0" : orderId;
        PageType = pageType;
        InitializeComponent();
        try
        {
            lblTitle.Text = PageType == 1 ? "New Order" : "Edit Order";
            // Edit mode is loaded by the view model's constructor; add mode also needs the role's
            // pickers and the new-order lists.
            if (PageType == 1)
            {
                VM.GetData();
            }
        }
        catch (Exception ex)
        {
            Crashes.TrackError(ex);
        }
    }

    /// <summary>
    /// Clearing the selection keeps tapped rows from staying selected.
    /// </summary>
    private void LstContainers_ItemTapped(object sender, ItemTappedEventArgs e)
    {
        (sender as ListView).SelectedItem = null;
    }
}
