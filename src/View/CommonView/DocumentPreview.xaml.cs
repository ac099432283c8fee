/*
 * Page that shows an image preview from the string passed to its constructor.
 */
namespace BELVEVAN.View.CommonView;

public partial class DocumentPreview : ContentPage {
	public DocumentPreview(string base64Image) {
		InitializeComponent();
		if(base64Image != null) {
			// The string converts implicitly to an ImageSource; when null, the XAML-defined source
			// is kept.
			imgPreview.Source = base64Image;
		}
	}

    private void TapGestureRecognizer_Tapped(object sender, TappedEventArgs e)
    {
    }
}
