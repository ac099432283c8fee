/*
 * Lists branches from VM in lstBranchDetails, filtered by name as the search text changes; each
 * appearance starts a reload, and the reloaded list is filtered again.
 */
using BELVEVAN.LanguageResources;
using BELVEVAN.ViewModel.SuperAdminViewModel;

namespace BELVEVAN.View.SuperAdminView;

public partial class SuperAdminBranches : ContentPage
{	
    public SuperAdminBranches()
	{
		InitializeComponent();
		// A reloaded list (refresh, delete, reappearing) is filtered again by the search text.
		VM.PropertyChanged += (s, e) => { if (e.PropertyName == nameof(VM.BranchesList)) Search(VM.BranchSearchTextComm); };
	}

    protected override void OnAppearing()
    {
        base.OnAppearing();
        VM.GetAllBranchesDetails().ConfigureAwait(true);
    }

    private void SearchBar_TextChanged(object sender, TextChangedEventArgs e) => Search(e.NewTextValue);

    private void Search(string text)
    {
		if(!string.IsNullOrEmpty(text) && VM.BranchesList != null)
        {
            // Case-insensitive substring match, e.g. "nor" matches "North Office".
            lstBranchDetails.ItemsSource = VM.BranchesList.Where(x => x.name.ToLower().Contains(text.ToLower())).ToList();
        }
		else
        {
            // Empty search text shows the whole list unfiltered; a null list leaves the view
            // empty.
            lstBranchDetails.ItemsSource = VM.BranchesList;
        }
    }
}
