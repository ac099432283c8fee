/*
 * Login screen code-behind: shows the app version and build, adds space under the form while the
 * email field has focus, and on appearing restores saved credentials if remember-me is on.
 */
namespace BELVEVAN.View.LoginView;

public partial class LoginPage : ContentPage
{

    public LoginPage()
    {
        InitializeComponent();
        lblVersionNumber.Text = "v " + Microsoft.Maui.ApplicationModel.VersionTracking.CurrentVersion + " (" + Microsoft.Maui.ApplicationModel.VersionTracking.CurrentBuild + ")";
    }
    private void Txtemailid_Focused(object sender, FocusEventArgs e)
    {
        // Unfocusing this field or completing the username entry resets this margin to zero.
        stklogin.Margin = new Thickness(0, 0, 0, 200);
    }
    private void Txtemailid_Unfocused(object sender, FocusEventArgs e)
    {
        stklogin.Margin = new Thickness(0, 0, 0, 0);
    }
    private void txtUsername_Completed(object sender, EventArgs e)
    {
        stklogin.Margin = new Thickness(0, 0, 0, 0);
    }
    protected override async void OnAppearing()
    {
        base.OnAppearing();
        if (Preferences.Get("Isrememberme", false))
        {
            VM.LoginModel.Username = Preferences.Get("UserName", string.Empty);
            // A missing stored password comes back null and is replaced with an empty string.
            VM.LoginModel.Password = await SecureStorage.Default.GetAsync("Password") ?? string.Empty;
            VM.LoginModel.CheckIcon = "check.png";
        }
        // Set on every appearance, whether or not credentials were restored.
        VM.LoginModel.IsClicked = true;
    }

}
