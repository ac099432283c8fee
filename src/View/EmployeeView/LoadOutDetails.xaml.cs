namespace BELVEVAN.View.EmployeeView;

public partial class LoadOutDetails : ContentPage
{
	/// <summary>
	/// Static, so a new page replaces the id for every instance.
	/// </summary>
	public static int loadOrderId;
	public LoadOutDetails(int loadOutOrderId)
	{
		// Stored before InitializeComponent so anything built from the XAML can already read the
		// chosen order id.
		loadOrderId = loadOutOrderId;
		InitializeComponent();
	}

	private void LstOrderDetails_ItemTapped(object sender, ItemTappedEventArgs e)
	{
		// Deselect the item when tapped to clear the selection effect
		var listView = (ListView)sender;
		listView.SelectedItem = null;
	}
}
