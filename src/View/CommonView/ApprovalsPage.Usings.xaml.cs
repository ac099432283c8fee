using Microsoft.Maui.Controls;
using BELVEVAN.Models;

namespace BELVEVAN.View.CommonView;

public partial class ApprovalsPage : ContentPage
{
}
