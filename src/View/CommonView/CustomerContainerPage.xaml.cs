/*
 * Loads container details each time the page appears, and filters the list as search text changes
 * by matching it against company, name and rate fields. Clearing the search rebinds the list to
 * the view model's full collection.
 */
namespace BELVEVAN.View.CommonView;

using BELVEVAN.ViewModel.BranchAdminViewModel;
using Microsoft.AppCenter.Crashes;
using System.Threading.Tasks;

public partial class CustomerContainerPage : ContentPage
{
	public CustomerContainerPage()
	{
		InitializeComponent();
        
	}

	protected override void OnAppearing()
	{
		base.OnAppearing();
		try
		{
			VM.GetContainerDetails().ConfigureAwait(true);
		}
		catch (System.Exception ex)
		{
			Crashes.TrackError(ex);
		}
	}

    private void SearchBar_TextChanged(object sender, TextChangedEventArgs e)
    {
		if (e.NewTextValue != string.Empty)
		{
            // Text fields compare case-insensitively; numeric fields match on their string form,
            // so typing "12" matches a payRate of 12.5.
            lstcontainerdetails.ItemsSource = VM.CompanyConatinerList.Where(x => ((x.company.ToLower().Contains(e.NewTextValue.ToLower()))
												   || (x.payRate.ToString().Contains(e.NewTextValue.ToLower()))
												   || (x.billRate.ToString().Contains(e.NewTextValue.ToLower()))
												   || (x.payPerFoot.ToString().Contains(e.NewTextValue.ToLower()))
												   || (x.payPerPiece.ToString().Contains(e.NewTextValue.ToLower()))
												   || (x.name.ToLower().Contains(e.NewTextValue.ToLower())))).ToList();
        }
		else
		{
			// Restoring the binding replaces the filtered snapshot, so later changes to the full
			// list show again.
			lstcontainerdetails.SetBinding(ListView.ItemsSourceProperty, nameof(VM.CompanyConatinerList));
		}
        
    }
}
