namespace BELVEVAN.Views.PartialViews
{
    /// <summary>
    /// The busy overlay that pages show while a call is running: a dimmed cover with a spinner.
    /// </summary>
    public partial class Loader : ContentView
    {
        public Loader()
        {
            InitializeComponent();
        }
    }
}
