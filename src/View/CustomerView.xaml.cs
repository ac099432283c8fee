using BELVEVAN.LanguageResources;

namespace BELVEVAN.View;

/// <summary>
/// One order's header and container rows, bound to CustomerViewViewModel: a container's detail,
/// editing and approving a line, its employees' lines and images, and force-completing the order.
/// </summary>
public partial class CustomerView : ContentPage
{
    /// <summary>
    /// The order shown. CustomerViewViewModel loads it from its constructor, so it is set before the
    /// view model is created.
    /// </summary>
    public static string OrderId;

    /// <summary>
    /// Whether the container rows offer their detail: only once work on the order has started, so
    /// its containers can have check-in data.
    /// </summary>
    public static bool IsView;

    public CustomerView(string orderId, string status)
    {
        OrderId = orderId;
        // The callers pass the status as its localized text.
        IsView = status == MELVAVEL.InProgress || status == MELVAVEL.TextCompleted
            || status == MELVAVEL.TextApproved || status == MELVAVEL.TextBilled;
        InitializeComponent();
    }

    /// <summary>
    /// Clearing the selection keeps tapped rows from staying selected.
    /// </summary>
    private void LstContainers_ItemTapped(object sender, ItemTappedEventArgs e)
    {
        (sender as ListView).SelectedItem = null;
    }
}
