/*
 * Builds the super-admin dashboard page from its XAML markup, then gives it a fresh
 * DashboardContext as the source its bindings read from.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using BELVEVAN.Model;
using Microsoft.Maui;
using Microsoft.Maui.Layouts;
using BELVEVAN.View.SuperAdminView;
using BELVEVAN.View;
using Microsoft.Maui.Networking;
using System.Net.Http;
using Newtonsoft.Json;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using BELVEVAN.Model;
using Microsoft.Maui.Graphics;
using Newtonsoft.Json.Linq;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;

namespace BELVEVAN.View.SuperAdminView;

public partial class SuperAdminDashboard : ContentPage
{
	public SuperAdminDashboard()
	{
		InitializeComponent();
		// Each new page gets its own DashboardContext, so the page's data is not shared between
		// instances.
		BindingContext = new DashboardContext();
	}
}
