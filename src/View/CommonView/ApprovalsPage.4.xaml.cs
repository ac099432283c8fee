using Microsoft.Maui.Controls;
using BELVEVAN.Models;
using BELVEVAN.Services;
using GestionTemps.Mobile.Services;

namespace BELVEVAN.View.CommonView;

public partial class ApprovalsPage : ContentPage
{
}
