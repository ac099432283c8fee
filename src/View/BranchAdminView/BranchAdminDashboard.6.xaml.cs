using BELVEVAN.Serivce.Room;
using BELVEVAN.Serivce.User;
using BELVEVAN.ViewModel;
using Microsoft.Maui.Controls;
using BELVEVAN.Model;
using Microsoft.Maui.Graphics;
using System.Runtime.CompilerServices;
using BELVEVAN.Serivce.Branch;

namespace BELVEVAN.View.BranchAdminView;

public partial class BranchAdminDashboard : ContentPage
{
}
