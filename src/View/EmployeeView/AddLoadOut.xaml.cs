namespace BELVEVAN.View.EmployeeView;

/// <summary>
/// The form that adds a load-out, with its photos (menu item 0 of LoadOutHistory).
/// </summary>
public partial class AddLoadOut : ContentPage
{
    public AddLoadOut()
    {
        InitializeComponent();
    }
}
