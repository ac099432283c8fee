/*
 * Gives the page's nested DashboardContext class a public parameterless constructor that performs
 * no initialization.
 */
using Microsoft.Maui.Controls;

namespace BELVEVAN.View.SuperAdminView;

public partial class SuperAdminDashboard : ContentPage
{
    private sealed partial class DashboardContext
    {
        public DashboardContext()
        {
        }
    }
}
