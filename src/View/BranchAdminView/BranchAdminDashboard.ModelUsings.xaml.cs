using BELVEVAN.ViewModel;
using Microsoft.Maui.Controls;
using BELVEVAN.Model;
using Microsoft.Maui.Graphics;
using System.Runtime.CompilerServices;

namespace BELVEVAN.View.BranchAdminView;

public partial class BranchAdminDashboard : ContentPage
{
}
