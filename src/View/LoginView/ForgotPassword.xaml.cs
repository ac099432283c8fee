/*
 * Code-behind for the forgot-password page; it only loads the XAML layout.
 */
using BELVEVAN.Animation;

namespace BELVEVAN.View.LoginView
{
    public partial class ForgotPassword : ContentPage
    {
        public ForgotPassword()
        {
            InitializeComponent();
        }
       
    }
}
