namespace BELVEVAN.View.CommonView;

/// <summary>
/// The dispatch sheet of the branch admin and the super admin: branch, customer and date range
/// filters, the orders of the range, and the assign-employees, assigned-employees and e-mail
/// popups. Everything is bound to DispatchSheetViewModel.
/// </summary>
public partial class DispatchSheetPage : ContentPage
{
    public DispatchSheetPage()
    {
        InitializeComponent();
    }
}
