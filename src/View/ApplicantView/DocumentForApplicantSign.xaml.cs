/*
 * Hosts the signing web view: construction calls VM.GetWebViewUrl, and each completed navigation
 * is checked for the success message, which triggers a thank-you alert and leaves the page.
 */
using CommunityToolkit.Mvvm.Messaging;
using BELVEVAN.Helper;
using BELVEVAN.Model.ApplicantModel;
using BELVEVAN.ViewModel.ApplicantViewModel;
using Microsoft.Maui.Controls;
using Newtonsoft.Json;
using System.Net.Http.Headers;
namespace BELVEVAN.View.ApplicantView;

public partial class DocumentForApplicantSign : ContentPage
{
	public DocumentForApplicantSign()
	{
		InitializeComponent();
		VM.GetWebViewUrl();
	}
    private void webView_Navigated(object sender, WebNavigatedEventArgs e)
    {
        // The URL-encoded text is matched case-sensitively, so a "+" for spaces would not match.
        if (e.Url.Contains("Message=Document%20Signed%20Successfully"))
        {
            Utility.AlertMethod(LanguageResources.MELVAVEL.TextThankyou, "All documents signed successfully.");
            // PopAsync is not awaited, so the handler returns before the page leaves the
            // navigation stack.
            Application.Current.MainPage.Navigation.PopAsync();
        }
    }
}
