using BELVEVAN.Models; // Import Models namespace
using Microsoft.Maui.Controls;
using Microsoft.Maui.Layouts;
using Microsoft.Maui.Graphics;
using BELVEVAN.View.BranchAdminView;
using Newtonsoft.Json;


namespace BELVEVAN.View.BranchAdminView;

public partial class BranchAdminDashboard : ContentPage
{
}
