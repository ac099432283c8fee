/*
 * Builds the page from its XAML, then starts an asynchronous call from its constructor.
 */
using BELVEVAN.ViewModel.ApplicantViewModel;
using System.Threading.Tasks;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace BELVEVAN.View.ApplicantView;

public partial class ViewSignedDocument : ContentPage
{
	public ViewSignedDocument()
	{
		InitializeComponent();
		// The returned task is not awaited, so the constructor returns before the call completes.
		VM.ViewSignedDocument().ConfigureAwait(true);
	}
}
