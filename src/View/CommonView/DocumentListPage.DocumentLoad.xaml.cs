using BELVEVAN.ViewModel.CommonViewModel;
using Microsoft.AppCenter.Crashes;

namespace BELVEVAN.View.CommonView;

/// <summary>
/// One employee's documents. The page itself is built in code by InitializeComponent
/// (DocumentListPage.xaml.cs); this part holds its named elements, its constructor and the
/// document load.
/// </summary>
public partial class DocumentListPage : ContentPage
{
    /// <summary>
    /// The employee whose documents are shown. DocumentViewModel reads it when it uploads a
    /// document and when it opens the list again after a change.
    /// </summary>
    public static int empId;

    private DocumentViewModel VM;
    private Picker pkrPDocumentType;
    private Label lblNote;

    public DocumentListPage(int employeeId)
    {
        empId = employeeId;
        InitializeComponent();
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();
        try
        {
            VM.GetAttachment(empId);
        }
        catch (Exception ex)
        {
            Crashes.TrackError(ex);
        }
    }
}
