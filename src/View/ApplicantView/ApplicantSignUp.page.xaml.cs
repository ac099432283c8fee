namespace BELVEVAN.View.ApplicantView;

/// <summary>
/// The applicant's sign-up wizard (details, verification code, shift preferences, experience and
/// resume), bound to ApplicationSignupViewModel declared in ApplicantSignUp.xaml. The files
/// ApplicantSignUp.xaml.cs and ApplicantSignUp.Requirements.xaml.cs hold another program's code under this
/// class's name and are not built.
/// </summary>
public partial class ApplicantSignUp : ContentPage
{
    public ApplicantSignUp()
    {
        InitializeComponent();
    }
}
