/*
 * Code-behind for a customer list page that reloads customers from the view model whenever it is
 * shown and filters the list locally as search text changes. Filtering swaps the list view's items
 * source for a plain list, and clearing the search rebinds it to the view model's full collection.
 */
using BELVEVAN.APIServices;
using BELVEVAN.ViewModel.BranchAdminViewModel;
using Microsoft.Maui.Platform;
using BELVEVAN.APIServices.APIModels.ResponseModels;
using BELVEVAN.APIServices.APIModels.RequestModels;
using BELVEVAN;
using CommunityToolkit.Maui.Views;
using BELVEVAN.ViewModel.SuperAdminViewModel;

namespace BELVEVAN.View.CommonView;

public partial class CustomerPage : ContentPage
{
    /// <summary>
    /// Reloads the list each time the page shows, so a customer added or edited shows on return.
    /// </summary>
    protected override void OnAppearing()
    {
        base.OnAppearing();
        VM.GetCustomerDetails().ConfigureAwait(true);
    }

    private void SearchBar_TextChanged(object sender, TextChangedEventArgs e)
    {
        string search = e.NewTextValue;
        if (e.NewTextValue != string.Empty)
        {
            // Matches case-insensitively on any of five fields, so a search for "bo" keeps a
            // customer named "Bob".
            List<CustomerData> CustomerList = VM.CustomerList.Where(x => x.name.ToLower().Contains(e.NewTextValue.ToLower())
                                   || x.email.ToLower().Contains(e.NewTextValue.ToLower())
                                   || x.phone.ToLower().Contains(e.NewTextValue.ToLower())
                                   || x.location.ToLower().Contains(e.NewTextValue.ToLower())
                                   || x.type.ToLower().Contains(e.NewTextValue.ToLower())).ToList();
            // Assigning a list directly replaces the ItemsSource binding; the empty-search branch
            // restores it.
            lstcustomerDetails.ItemsSource = CustomerList;
            if (CustomerList.Count == 0)
            {
                VM.IsCustomerListNoRecordLabel = true;
            }
            else
            {
                VM.IsCustomerListNoRecordLabel = false;
            }
        }
        else
        {
            // Rebinding to the full collection lets later view model reloads show in the list
            // again.
            lstcustomerDetails.SetBinding(ListView.ItemsSourceProperty, nameof(VM.CustomerList));
            if(lstcustomerDetails.ItemsSource != null)
            {
                VM.IsCustomerListNoRecordLabel = false;
            }
        }
    }
}
