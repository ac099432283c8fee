using BELVEVAN.LanguageResources;
using BELVEVAN.ViewModel.SuperAdminViewModel;

namespace BELVEVAN.View.SuperAdminView;

public partial class SuperAdminBranches : ContentPage
{	
    public SuperAdminBranches()
	{
		InitializeComponent();
	}

    protected override void OnAppearing()
    {
        base.OnAppearing();
        // Not awaited, so the page shows while branches load; this reloads each time the page
        // reappears.
        VM.GetAllBranchesDetails().ConfigureAwait(true);
    }

    private void SearchBar_TextChanged(object sender, TextChangedEventArgs e)
    {
		if(e.NewTextValue != string.Empty)
        {
            // Case-insensitive name match; assigning ItemsSource here replaces the XAML binding
            // with this list.
            lstBranchDetails.ItemsSource = VM.BranchesList.Where(x => x.name.ToLower().Contains(e.NewTextValue.ToLower())).ToList();
        }
		else
        {
            lstBranchDetails.ItemsSource = VM.BranchesList;
        }
    }
}
