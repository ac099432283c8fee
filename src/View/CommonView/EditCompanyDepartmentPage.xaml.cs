using BELVEVAN.LanguageResources;

namespace BELVEVAN.View.CommonView;

public partial class EditCompanyDepartmentPage : ContentPage
{
    public EditCompanyDepartmentPage()
    {
        // Builds the XAML-declared view model that every field and command binds to.
        InitializeComponent();
    }

    /// <summary>
    /// Loads the department whose id EditDepartmentCommand put in Utility.ID.
    /// </summary>
    protected override void OnAppearing()
    {
        base.OnAppearing();
        VM.GetDepartmentsById().ConfigureAwait(true);
    }
}
