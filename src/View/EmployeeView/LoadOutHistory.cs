/*
 * A partial MAUI content page with a nested state class whose only member is an empty constructor.
 */
using BELVEVAN.View.EmployeeView;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;

namespace BELVEVAN.View.EmployeeView
{
    public partial class LoadOutHistory : ContentPage
    {
        /// <summary>
        /// Private and sealed, so only this page can use it and no class can derive from it.
        /// </summary>
        private sealed class DisplayState
        {
            public DisplayState()
            {
            }
        }
    }
}
