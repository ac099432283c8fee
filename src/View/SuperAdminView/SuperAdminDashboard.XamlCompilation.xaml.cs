using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Configuration;
using System.Net.Mail;
using System.Net.Http;
using BELVEVAN.Models;
using Newtonsoft.Json;
using CommunityToolkit.Mvvm.Messaging.Messages;
using Microsoft.Maui.Controls;
using static Microsoft.Maui.ApplicationModel.Permissions;

namespace BELVEVAN.View.SuperAdminView;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class SuperAdminDashboard : ContentPage
{
}
