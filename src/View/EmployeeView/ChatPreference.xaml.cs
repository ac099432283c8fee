/*
 * Content page that reloads chat preferences through its CommunicationViewModel binding context
 * each time it appears.
 */
#nullable disable
using BELVEVAN.ViewModel.EmployeeViewModel;
using Microsoft.Maui.Controls;

namespace BELVEVAN.View.EmployeeView
{
    public partial class ChatPreference : ContentPage
    {
        public ChatPreference()
        {
            InitializeComponent();
        }

        /// <summary>
        /// BindingContext must already be a CommunicationViewModel when the page appears, or the
        /// cast below throws.
        /// </summary>
        protected override async void OnAppearing()
        {
            base.OnAppearing();
            // The saved choices show when the page opens.
            await ((CommunicationViewModel)BindingContext).GetChatPreferences();
        }
    }
}
