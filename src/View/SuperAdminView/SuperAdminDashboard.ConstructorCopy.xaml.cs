/*
 * Builds the dashboard page, loading its markup-defined controls on construction.
 */
using BELVEVAN.Model;
using BELVEVAN.Services;
using System.Runtime.CompilerServices;

namespace BELVEVAN.View.SuperAdminView;

public partial class SuperAdminDashboard : ContentPage
{
	public SuperAdminDashboard()
	{
		InitializeComponent();
	}
}
