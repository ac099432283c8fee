using Microsoft.AppCenter.Crashes;

namespace BELVEVAN.View.ApplicantView;

public partial class AdditionalDocument : ContentPage
{
    /// <summary>
    /// The applicant's uploaded documents. VM is the view model declared in the XAML.
    /// </summary>
    public AdditionalDocument()
    {
        InitializeComponent();
    }

    /// <summary>
    /// The view model's constructor does not load this list, so it is loaded each time the page
    /// shows, which also brings in a document added on AddAdditionalDocument.
    /// </summary>
    protected override void OnAppearing()
    {
        base.OnAppearing();
        try
        {
            VM.GetAdditionalDocument().ConfigureAwait(true);
        }
        catch (Exception ex)
        {
            Crashes.TrackError(ex);
        }
    }
}
