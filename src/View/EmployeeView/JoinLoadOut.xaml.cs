/*
 * A content page whose constructor only builds its declared components.
 */
namespace BELVEVAN.View.EmployeeView;

public partial class JoinLoadOut : ContentPage
{
	public JoinLoadOut()
	{
		InitializeComponent();
	}
}
