/*
 * Filters the customer list shown to a branch admin as the search text changes, and restores the
 * live binding to the view model's collection when the text is cleared.
 */
using BELVEVAN.APIServices.APIModels.ResponseModels;
using BELVEVAN.ViewModel.BranchAdminViewModel;
using CommunityToolkit.Maui.Views;

namespace BELVEVAN.View.BranchAdminView;

public partial class CustomerForBranchAdmin : ContentPage
{
    private void SearchBar_TextChanged(object sender, TextChangedEventArgs e)
    {
        var search = e.NewTextValue;

        if (e.NewTextValue != string.Empty)
        {
            // Replaces the binding with a one-time list of customers whose name, email, phone,
            // location or type contains the text ignoring case, so typing "ann" keeps a name
            // "Joanne".
            lstcustomerDetails.ItemsSource = VM.CustomerList
                .Where(x => x.name.ToLower().Contains(e.NewTextValue.ToLower())
                        || x.email.ToLower().Contains(e.NewTextValue.ToLower())
                        || x.phone.ToLower().Contains(e.NewTextValue.ToLower())
                        || x.location.ToLower().Contains(e.NewTextValue.ToLower())
                        || x.type.ToLower().Contains(e.NewTextValue.ToLower()))
                .ToList();
        }
        else
        {
            // Empty text binds the list to the view model's collection again, so later loads show.
            lstcustomerDetails.SetBinding(ListView.ItemsSourceProperty, nameof(VM.CustomerList));
        }
    }
}
