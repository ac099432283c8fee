/*
 * Builds the branch admin dashboard page, sets its title, starts entrance animations, and wires
 * the profile and message buttons to their click handlers.
 */
namespace BELVEVAN.View.BranchAdminView
{
    public partial class BranchAdminDashboard : ContentPage
    {
        public BranchAdminDashboard()
        {
            // Must run first, because it creates the named elements (scmsTitle, MainLayout, the
            // buttons) used below.
            InitializeComponent();

            scmsTitle.Text = "Branch Admin Dashboard";

            // UI-only animations (fire-and-forget is okay in code-behind)
            _ = MainLayout.FadeTo(1, 500, Easing.CubicInOut);
            _ = profileButton.ScaleTo(1, 500, Easing.CubicInOut);

            profileButton.Clicked += Profile;
            MessageButton.Clicked += Message;
        }
    }
}
