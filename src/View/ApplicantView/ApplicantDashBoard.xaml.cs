namespace BELVEVAN.View.ApplicantView;

public partial class ApplicantDashBoard : ContentPage
{
    /// <summary>
    /// The applicant's home page. Its view model, declared in the XAML, loads the applicant's
    /// details, the documents to sign and the document types when it is built.
    /// </summary>
    public ApplicantDashBoard()
    {
        InitializeComponent();
    }
}
