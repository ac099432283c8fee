/*
 * Code-behind for a menu view whose layout comes from its XAML.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Storage;

namespace BELVEVAN.Views.PartialViews
{
    public partial class Humburgermenu : ContentView
    {
        public Humburgermenu()
        {
            // Named XAML elements exist only after this runs.
            InitializeComponent();
        }
    }
}
