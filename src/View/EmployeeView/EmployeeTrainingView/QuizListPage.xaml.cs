using BELVEVAN.APIServices.APIModels.ResponseModels;
using BELVEVAN.ViewModel.EmployeeViewModel.EmployeeTrainingViewModel;
using Microsoft.AppCenter.Crashes;
using Newtonsoft.Json;
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.Configuration;

namespace BELVEVAN.View.EmployeeView.EmployeeTrainingView;

public partial class QuizListPage : ContentPage
{	
    public QuizListPage()
	{
		InitializeComponent();
		// The quiz card is built in code (QuizListPage.QuizCard.xaml.cs); it replaces the XAML template.
		lstQuizReportDetails.ItemTemplate = CreateQuizTemplate();
	}
    protected override void OnAppearing()
    {
        base.OnAppearing();
        try
        {
            VM.GetQuizTypeDetails().ConfigureAwait(true);
        }
        catch (Exception Ex)
        {
            Crashes.TrackError(Ex);
        }
    }

    private void SearchBar_TextChanged(object sender, TextChangedEventArgs e)
    {
        if (e.NewTextValue != string.Empty)
        {
            // Both sides are lowercased so matching ignores case; a quiz stays when either its
            // name or its status contains the typed text.
            lstQuizReportDetails.ItemsSource = VM.EmpQuizModel.QuizTypeList.Where(x => x.QuizName.ToLower().Contains(e.NewTextValue.ToLower())
            || x.Status.ToLower().Contains(e.NewTextValue.ToLower())).ToList();

        }
        else
        {
            // Empty search text binds the full list again (not a copy of it, which a reload would
            // leave stale), and hides the keyboard.
            lstQuizReportDetails.SetBinding(ListView.ItemsSourceProperty, "EmpQuizModel.QuizTypeList");
            Helper.Utility.HideKeyboard();
        }
    }
}
