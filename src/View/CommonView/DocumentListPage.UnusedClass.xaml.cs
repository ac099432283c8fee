/*
 * Adds a private nested sealed class to the page, holding only an empty constructor.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Storage;

namespace BELVEVAN.View.CommonView;

public partial class DocumentListPage : ContentPage
{
    private sealed partial class en
    {
        public en()
        {
        }
    }
}
