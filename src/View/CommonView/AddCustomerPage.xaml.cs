namespace BELVEVAN.View.CommonView;

public partial class AddCustomerPage : ContentPage
{
    public AddCustomerPage()
    {
        // InitializeComponent builds the AddCustomerViewModel declared in XAML, whose constructor
        // loads the customer types and countries.
        InitializeComponent();
    }
}
