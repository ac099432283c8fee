using BELVEVAN.APIServices.APIModels.ResponseModels;
using BELVEVAN.ViewModel.SuperAdminViewModel;

namespace BELVEVAN.View.SuperAdminView;

public partial class BranchAdminDetailsPage : ContentPage
{
    public BranchAdminDetailsPage(int LocationId)
	{
		InitializeComponent();
		// VM is only usable after InitializeComponent, so the load call has to come after it.
		VM.GetBranchAdminDetails(LocationId);
	}

    private void SearchBar_TextChanged(object sender, TextChangedEventArgs e)
    {
        if( e.NewTextValue != String.Empty)
        {
            // The match ignores case and hits anywhere in userName; the filtered copy replaces
            // ItemsSource and leaves BranchAdminList itself unchanged.
            lstOrderDetails.ItemsSource = VM.BranchAdminList.Where(x => x.userName.ToLower().Contains(e.NewTextValue.ToLower())).ToList();
        }
        else
        {
            // An empty search puts the full unfiltered list back.
            lstOrderDetails.ItemsSource = VM.BranchAdminList;
        }
    }
}
