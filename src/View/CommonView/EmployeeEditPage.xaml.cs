using Microsoft.AppCenter.Crashes;

namespace BELVEVAN.View.CommonView;

/// <summary>
/// Adds an employee (type 1) or shows and edits one (type 2). The add screen uses the
/// SelectedCountries/SelectStateForEmployee pickers, the branch picker and AddEmployeeCommand; the
/// edit screen uses PSelectedCountries/PSelectedState and UpdateEmployeeCommand.
/// </summary>
public partial class EmployeeEditPage : ContentPage
{
    /// <summary>
    /// The screen type of the page last opened: 1 adds an employee, 2 edits one. EditEmployeeViewModel
    /// reads it.
    /// </summary>
    public static int type;

    public EmployeeEditPage(int employeeId, int type)
    {
        // Set before the view model is created by InitializeComponent, because its setters read it.
        EmployeeEditPage.type = type;
        InitializeComponent();

        bool isAdd = type == 1;
        lblTitle.Text = isAdd ? "Add Employee" : "Edit Employee";
        stkCountry.IsVisible = isAdd;
        stkState.IsVisible = isAdd;
        stkPCountry.IsVisible = !isAdd;
        stkPState.IsVisible = !isAdd;
        btnAdd.IsVisible = isAdd;
        btnUpdate.IsVisible = !isAdd;
        VM.IsBranchVisible = isAdd;

        if (isAdd)
        {
            VM.GetData();
        }
        else
        {
            LoadEmployee(employeeId);
        }
    }

    private async void LoadEmployee(int employeeId)
    {
        try
        {
            VM.IsLoading = true;
            await VM.GetEmployee(employeeId);
        }
        catch (Exception ex)
        {
            Crashes.TrackError(ex);
        }
        finally
        {
            VM.IsLoading = false;
        }
    }

    /// <summary>
    /// On the add screen the user name is made by the server from the first and last name.
    /// </summary>
    private async void LastName_TextChanged(object sender, TextChangedEventArgs e)
    {
        try
        {
            if (type == 1 && !string.IsNullOrEmpty(e.NewTextValue))
            {
                await VM.GetUserName();
            }
        }
        catch (Exception ex)
        {
            Crashes.TrackError(ex);
        }
    }
}
