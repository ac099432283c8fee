namespace BELVEVAN.View.EmployeeView;

/// <summary>
/// The employee's documents to sign (pencil) or to view once signed (eye).
/// </summary>
public partial class ViewEmployeeDocument : ContentPage
{
    public ViewEmployeeDocument()
    {
        InitializeComponent();
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();
        // Runs on every appearance, so the list shows a document as signed after returning from
        // the signing page.
        VM.GetDocumentforSign().ConfigureAwait(true);
    }

    private void LstDocuments_ItemTapped(object sender, ItemTappedEventArgs e)
    {
        ((ListView)sender).SelectedItem = null;
    }
}
