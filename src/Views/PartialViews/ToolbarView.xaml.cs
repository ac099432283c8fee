namespace BELVEVAN.Views.PartialViews
{
    /// <summary>
    /// The header bar that the dashboards and lists put in their Header: the logo and the menu
    /// button, which runs the page view model's CommandOnMenu.
    /// </summary>
    public partial class ToolbarView : ContentView
    {
        public ToolbarView()
        {
            InitializeComponent();
        }
    }
}
