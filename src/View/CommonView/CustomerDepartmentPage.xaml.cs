/*
 * Lists company departments from the page's VM view model: each time the page appears it starts
 * loading the departments, and typing in the search bar filters the already-loaded list in memory
 * without calling GetDepartments again.
 */
using BELVEVAN.APIServices.APIModels.RequestModels;


namespace BELVEVAN.View.CommonView;

public partial class CustomerDepartmentPage : ContentPage
{
    public CustomerDepartmentPage()
    {
        InitializeComponent();
    }
    protected override void OnAppearing()
    {
        base.OnAppearing();
        try
        {
            VM.GetDepartments().ConfigureAwait(true);
        }
        catch (Exception ex)
        {
            Microsoft.AppCenter.Crashes.Crashes.TrackError(ex);
        }
    }
    private void SearchBar_TextChanged(object sender, TextChangedEventArgs e)
    {
        if (e.NewTextValue != string.Empty)
        {
            // A row matches when the lowercased search text appears in the company, name, email,
            // phone, state or country value, so "lon" matches "London". Assigning the result
            // directly replaces the ItemsSource binding.
            lstdepartmentdetails.ItemsSource = VM.CompanyDepartmentList.Where(x => x.company.ToLower().Contains(e.NewTextValue.ToLower()) || x.name.ToLower().Contains(e.NewTextValue.ToLower()) || x.email.ToLower().Contains(e.NewTextValue.ToLower()) || x.phone.ToString().Contains(e.NewTextValue.ToLower()) || x.stateName.ToLower().Contains(e.NewTextValue.ToLower()) || x.countryName.ToLower().Contains(e.NewTextValue.ToLower())).ToList();
        }
        else
        {
            // An empty search restores the binding to the full list.
            lstdepartmentdetails.SetBinding(ListView.ItemsSourceProperty, nameof(VM.CompanyDepartmentList));
        }
    }
}
