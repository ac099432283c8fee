using Microsoft.Maui.Controls;
using Microsoft.Maui.Layouts; // For VerticalStackOptions
using System.Linq; // Needed for LINQ methods like Skip, Take, FirstOrDefault
using System.Windows.Input; // For ICommand
using BELVEVAN.Module.Session;
using BELVEVAN.Model;
using BELVEVAN.Module.Navigation;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Graphics; // For Colors
using System.Collections.Generic; // For List<T>
using BELVEVAN.Model.BranchAdminModel;
using BELVEVAN.View.SuperAdminView;

namespace BELVEVAN.View.BranchAdminView
{
    public partial class BranchAdminDashboard : ContentPage
    {
        // Nox Color Palette (ensure these are consistent with your global styles)
        private readonly Color PrimaryDeepBlue = Color.FromArgb("#0A0F33");
        /// <summary>
        /// Every palette value is a six-digit #RRGGBB hex string, so each colour is fully opaque.
        /// </summary>
        private readonly Color SecondaryLavenderBlue = Color.FromArgb("#7E8BFF");
        private readonly Color AccentAqua = Color.FromArgb("#56DFFF");
        private readonly Color LightBackground = Color.FromArgb("#F4F6FF"); // Page background

        private readonly Color White = Color.FromArgb("#FFFFFF");
        private readonly Color DarkText = Color.FromArgb("#1A1A1A");
        private readonly Color LightText = Color.FromArgb("#6E6E6E");
        private readonly Color Success = Color.FromArgb("#4CAF50");
        private readonly Color Warning = Color.FromArgb("#FF9800");
        private readonly Color Error = Color.FromArgb("#F44336");
        private readonly Color Info = Color.FromArgb("#2196F3"); // Although AccentAqua is used for many 'info', keeping this for consistency

        // Branch data row
        private class Branch
        {
            /// <summary>
            /// These property names match the column aliases Id and Name, and the unaliased
            /// Location column, so the query can fill them by name.
            /// </summary>
            public string Id { get; set; }
            public string Name { get; set; }
            public string Location { get; set; }
        }
        public BranchAdminDashboard()
        {
            // This registers the page with navigation before InitializeComponent builds the XAML.
            BELVEVAN.Module.Navigation.NavigationService.NavigateToPage(this);
            InitializeComponent();
            string userId = SessionManager.UserId;
            // The query may return no row for this user, in which case the branch fields stay
            // null. LIMIT 1 keeps only the first branch if the user manages several. The ?
            // placeholder binds userId as a parameter.
            var branches = DatabaseService.Connection.Query<Branch>(
                            "SELECT B.BranchId AS Id,B.BranchName AS Name,B.Location FROM BranchManagers BM JOIN Branches B ON B.BranchId = BM.BranchId WHERE BM.UserId = ? LIMIT 1", userId);
            BranchAdminData BAD = new BranchAdminData()
            {
                UserId = userId,
                BranchId = branches.FirstOrDefault()?.Id,
                BranchName = branches.FirstOrDefault()?.Name,
                BranchLocation = branches.FirstOrDefault()?.Location
            };
        }
    }
}
