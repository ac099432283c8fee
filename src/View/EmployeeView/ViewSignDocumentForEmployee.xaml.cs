/*
 * Page code-behind that starts the ViewSignedDocument call on VM each time the page appears.
 */
using BELVEVAN.ViewModel.EmployeeViewModel;

namespace BELVEVAN.View.EmployeeView;

public partial class ViewSignDocumentForEmployee : ContentPage
{
	public ViewSignDocumentForEmployee()
	{
		InitializeComponent();
	}


    protected override void OnAppearing()
    {
        base.OnAppearing();
        // The task is not awaited, so OnAppearing returns before the call finishes.
        VM.ViewSignedDocument().ConfigureAwait(true);
    }
}
