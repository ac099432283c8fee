using System.Net.Http.Headers;
using BELVEVAN.Model;
using BELVEVAN.ViewModel.ApplicantViewModel;
using BELVEVAN.Models;
using Microsoft.AppCenter.Crashes;

namespace BELVEVAN.View.ApplicantView;

public partial class ViewAndSignDocument : ContentPage
{
    /// <summary>
    /// Page whose view model is created by the XAML BindingContext and named VM.
    /// </summary>
    public ViewAndSignDocument()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Loads the list each time the page shows, so a document signed on DocumentForApplicantSign
    /// shows signed when the signing page closes.
    /// </summary>
    protected override void OnAppearing()
    {
        base.OnAppearing();
        this.VM.GetDocumentforSign();
    }
}
