/*
 * Requests a web view URL once the layout is built, then watches navigation and, when a URL
 * reports successful signing, shows a thank-you alert and returns to the previous page.
 */
using BELVEVAN.ViewModel.EmployeeViewModel;
using Plugin.Media;

namespace BELVEVAN.View.EmployeeView;

public partial class EmployeeDocumentForSign : ContentPage
{
	public EmployeeDocumentForSign()
	{
		InitializeComponent();
		VM.GetWebViewUrl();
    }

    private void webView_Navigated(object sender, WebNavigatedEventArgs e)
    {
        // Matches the percent-encoded text exactly, so spaces encoded as "+" would not match.
        if(e.Url.Contains("Message=Document%20Signed%20Successfully"))
        {
            Helper.Utility.AlertMethod(LanguageResources.MELVAVEL.TextThankyou, "All documents signed successfully.");
            Application.Current.MainPage.Navigation.PopAsync();
        }
    }
}
