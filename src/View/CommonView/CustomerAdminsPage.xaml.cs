/*
 * Lists customer admins from the view model VM, reloading them each time the page appears and
 * filtering them as the search text changes. A non-empty search replaces the list's ItemsSource
 * with a filtered copy and sets the no-record flag, while clearing the search rebinds the list to
 * the view model's full list.
 */
using BELVEVAN.APIServices.APIModels.ResponseModels;
using BELVEVAN.ViewModel.BranchAdminViewModel;
using Microsoft.AppCenter.Crashes;

namespace BELVEVAN.View.CommonView;

public partial class CustomerAdminsPage : ContentPage
{
    public CustomerAdminsPage()
    {
        InitializeComponent();

    }

    protected override void OnAppearing()
    {
        base.OnAppearing();
        try
        {
            // The returned task is not awaited, so this catch sees only exceptions thrown
            // synchronously by the call.
            VM.GetCustomerAdmins().ConfigureAwait(true);
        }
        catch (Exception ex)
        {
            Crashes.TrackError(ex);
        }
    }

    private void SearchBar_TextChanged(object sender, TextChangedEventArgs e)
    {
        if (e.NewTextValue != string.Empty)
        {
            // Lowercasing both sides makes matching case-insensitive; for example, "ann" matches
            // the userName "Joanna".
            var filterList = VM.CustomerAdminDetailsList.Where(x => x.company.ToLower().Contains(e.NewTextValue.ToLower())
                                                     || x.email.ToLower().Contains(e.NewTextValue.ToLower())
                                                     || x.userName.ToLower().Contains(e.NewTextValue.ToLower())
                                                     || x.fullName.ToLower().Contains(e.NewTextValue.ToLower())).ToList();

            lstcustomeradminDetails.ItemsSource = filterList;

            if (filterList.Count == 0)
            {
                VM.IsCustomerAdminNoRecordLabel = true;
            }
            else
            {
                VM.IsCustomerAdminNoRecordLabel = false;
            }
        }
        else
        {
            // The direct assignment above replaced the binding, so the list must be rebound to
            // show the full list again.
            lstcustomeradminDetails.SetBinding(ListView.ItemsSourceProperty, nameof(VM.CustomerAdminDetailsList));
            if (lstcustomeradminDetails.ItemsSource != null)
            {
                VM.IsCustomerAdminNoRecordLabel = false;
            }
        }

    }
}
