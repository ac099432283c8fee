/*
 * A MAUI page whose constructor only builds the layout declared in its XAML.
 */
using BELVEVAN.Views.PartialViews;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;

namespace BELVEVAN.View.ApplicantView;

public partial class AddAdditionalDocument : ContentPage
{
    public AddAdditionalDocument()
    {
        // Named XAML controls exist only after this call.
        InitializeComponent();
    }
}
