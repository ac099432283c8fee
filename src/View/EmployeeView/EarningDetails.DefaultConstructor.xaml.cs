/*
 * Builds the earning details page from its XAML markup when constructed with no arguments.
 */
using BELVEVAN.ViewModel.EmployeeViewModel;
using Microsoft.Maui.Platform;

namespace BELVEVAN.View.EmployeeView;

public partial class EarningDetails : ContentPage
{
	public EarningDetails()
	{
		// Loads the XAML-declared controls, which must exist before the page uses them.
		InitializeComponent();
	}
}
