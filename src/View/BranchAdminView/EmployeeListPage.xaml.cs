/*
 * Lists a location's employees: each time the page appears it loads them through the view model,
 * and search text filters that loaded list in memory by full name or user name.
 */
using CommunityToolkit.Maui.Behaviors;
using BELVEVAN.APIServices.APIModels.ResponseModels;
using BELVEVAN.LanguageResources;
using BELVEVAN.ViewModel.BranchAdminViewModel;
using System;
using System.Linq;

namespace BELVEVAN.View.BranchAdminView;

public partial class EmployeeListPage : ContentPage
{
    /// <summary>
    /// Static, so every instance shares it; building a second page changes which location the first
    /// one loads the next time it appears.
    /// </summary>
    public static int LocationId=0;
	public EmployeeListPage(int locationId)
	{
        LocationId = locationId;
		InitializeComponent();
    }


    
    /// <summary>
    /// Clearing the selection leaves no row highlighted and lets the same row be tapped again.
    /// </summary>
    private void LstOrderDetails_ItemTapped(object sender, ItemTappedEventArgs e)
    {
        ((ListView)sender).SelectedItem = null;
    }

    private void lstUser_ItemAppearing(object sender, ItemVisibilityEventArgs e)
    {
        try
        {
            var item = e.Item;
        }
        catch (Exception ex)
        {
            var dt = ex.Message;

        }
    }
    protected override async void OnAppearing()
    {
        base.OnAppearing();
        try
        {

            VM.IsLoading = true;
            await VM.GetEmployeeList(LocationId);
            VM.IsLoading = false;

        }
        catch(Exception ex) 
        {       
            Microsoft.AppCenter.Crashes.Crashes.TrackError(ex);
        }
    }

    private void SearchBar_TextChanged(object sender, TextChangedEventArgs e)
    {

        var search = e.NewTextValue;
        if (e.NewTextValue != string.Empty)
        {

            // Both sides are lowercased, so "ann" matches the full name "Anna Lee"; ToList makes a
            // snapshot, so this list stays fixed while the search text is non-empty.
            lstOrderDetails.ItemsSource = VM.EmployeeListItemSource.Where(x => x.fullName.ToLower().Contains(e.NewTextValue.ToLower()) || x.userName.ToLower().Contains(e.NewTextValue.ToLower())).ToList();

        }
        // An empty search binds the list again, so a reload (after a delete, an add or an edit) shows.
        else { lstOrderDetails.SetBinding(ListView.ItemsSourceProperty, nameof(VM.EmployeeListItemSource)); }
    }

    
}
