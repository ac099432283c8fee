/*
 * Code-behind for a XAML page whose constructor only builds the UI defined in its markup.
 */
using BELVEVAN.ViewModel.BranchAdminViewModel;


namespace BELVEVAN.View.CommonView;

public partial class AddCustomerAdminPage : ContentPage
{
	public AddCustomerAdminPage()
	{
		InitializeComponent();
	}
}
