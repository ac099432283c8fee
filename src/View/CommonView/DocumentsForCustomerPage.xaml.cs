/*
 * Shows a document list that loads when the page appears and narrows as the search text changes,
 * reporting errors to App Center Crashes.
 */
using BELVEVAN.ViewModel.BranchAdminViewModel;
using Microsoft.AppCenter.Crashes;
using System;

namespace BELVEVAN.View.CommonView;

public partial class DocumentsForCustomerPage : ContentPage
{
    public DocumentsForCustomerPage()
    {
        InitializeComponent();
    }
    protected override void OnAppearing()
    {
        base.OnAppearing();

        try
        {
            // The load is started without being awaited, so OnAppearing returns at once.
            VM.Getdocumentslist().ConfigureAwait(true);
        }
        catch (Exception ex)
        {
            Crashes.TrackError(ex);
        }
    }

    private void SearchBar_TextChanged(object sender, TextChangedEventArgs e)
    {
        try
        {
            if (e.NewTextValue != string.Empty)
            {
                // Matches name or type case-insensitively, so "inv" keeps an item named "Invoice";
                // assigning a new list replaces the ItemsSource binding.
                lstDocumentDetails.ItemsSource = VM.DocumentList.Where(x => x.name.ToLower().Contains(e.NewTextValue.ToLower()) || x.type.ToLower().Contains(e.NewTextValue.ToLower())).ToList();
            }
            else
            {
                // Clearing the text rebinds to the full DocumentList, undoing the direct
                // assignment above.
                lstDocumentDetails.SetBinding(ListView.ItemsSourceProperty, nameof(VM.DocumentList));
            }
        }
        catch (Exception ex)
        {
            Crashes.TrackError(ex);
        }
    }

}
