/*
 * Shows the branch admins of one location in a list that a search bar filters. The constructor
 * asks the view model to load the admins for the given location. The list then shows either every
 * admin or only those whose userName contains the search text, ignoring case.
 */
using BELVEVAN.APIServices.APIModels.ResponseModels;
using BELVEVAN.ViewModel.SuperAdminViewModel;

namespace BELVEVAN.View.SuperAdminView;

public partial class BranchAdminDetailsPage : ContentPage
{
    public BranchAdminDetailsPage(int LocationId)
	{
		InitializeComponent();
		// A reloaded list (refresh, delete) is filtered again by the search text.
		VM.PropertyChanged += (s, e) => { if (e.PropertyName == nameof(VM.BranchAdminList)) Search(VM.BranchSearchTextComm); };
		VM.GetBranchAdminDetails(LocationId);
	}

    private void SearchBar_TextChanged(object sender, TextChangedEventArgs e) => Search(e.NewTextValue);

    private void Search(string text)
    {
        // When the text is null or empty, or no list has loaded yet, the list view gets the whole
        // list (which may be null) and no filter.
        if(!string.IsNullOrEmpty(text) && VM.BranchAdminList != null)
        {
            lstOrderDetails.ItemsSource = VM.BranchAdminList.Where(x => x.userName.ToLower().Contains(text.ToLower())).ToList();
        }
        else
        {
            lstOrderDetails.ItemsSource = VM.BranchAdminList;
        }
    }
}
