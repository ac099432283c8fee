/*
 * Each time the page appears, it starts VM.GetCustomerAdminDetails without awaiting the call, and
 * reports any exception thrown while starting it to App Center Crashes.
 */
using BELVEVAN.ViewModel.BranchAdminViewModel;
using Microsoft.AppCenter.Crashes;
using System;

namespace BELVEVAN.View.CommonView;

public partial class EditCustomerAdminForsuperAdminPage : ContentPage
{
	public EditCustomerAdminForsuperAdminPage()
	{
		InitializeComponent();
    }
    protected override void OnAppearing()
    {
        base.OnAppearing();
        try
        {
            VM.GetCustomerAdminDetails().ConfigureAwait(true);
        }
        catch (Exception ex)
        {
            Crashes.TrackError(ex);
        }
    }
}
