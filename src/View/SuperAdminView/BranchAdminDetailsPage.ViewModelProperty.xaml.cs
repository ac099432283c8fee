/*
 * Keeps the branches view model handed to the constructor in a bindable property, so XAML bindings
 * and code can read it through a getter.
 */
using BELVEVAN.ViewModel.SuperAdminViewModel;

namespace BELVEVAN.View.SuperAdminView;

public partial class BranchAdminDetailsPage : ContentPage
{
	/// <summary>
	/// The `as` cast yields null if the stored value is unset or of another type.
	/// </summary>
	public SuperAdminBranchesViewModel SAViewModel => GetValue(SAViewModelProperty) as SuperAdminBranchesViewModel;

    public static readonly BindableProperty SAViewModelProperty = BindableProperty.Create(nameof(SAViewModel),
         typeof(SuperAdminBranchesViewModel), typeof(BranchAdminDetailsPage));

    public BranchAdminDetailsPage(SuperAdminBranchesViewModel sAViewModel)
	{
		InitializeComponent();

		SetValue(SAViewModelProperty, sAViewModel);
    }
}
