namespace BELVEVAN.View.EmployeeView;

/// <summary>
/// The employee's pay by week: year and week pickers, the week's jobs and miscellaneous pay.
/// </summary>
public partial class EarningHistory : ContentPage
{
    public EarningHistory()
    {
        InitializeComponent();
        VM.Yearlist();
        // Setting the year fills the week picker; selecting its first (latest) week loads that
        // week's pay.
        VM.SelectedYear = DateTime.Now.Year;
        VM.SelectedWeekIndex = 0;
    }

    private void LstEarnHistory_ItemTapped(object sender, ItemTappedEventArgs e)
    {
        ((ListView)sender).SelectedItem = null;
    }
}
