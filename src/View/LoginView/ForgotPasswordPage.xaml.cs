/*
 * Code-behind for a XAML page whose constructor only loads its markup, compiled at build time.
 */
using BELVEVAN.ViewModels.LoginViewModels;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;

namespace BELVEVAN.View.LoginView
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ForgotPasswordPage : ContentPage
    {
        public ForgotPasswordPage()
        {
            // Creates the controls declared in the XAML markup.
            InitializeComponent();
        }
    }
}
