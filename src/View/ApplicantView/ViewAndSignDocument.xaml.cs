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
        // Must follow InitializeComponent, because VM is only assigned while the XAML loads.
        this.VM.GetDocumentforSign();
    }
}
