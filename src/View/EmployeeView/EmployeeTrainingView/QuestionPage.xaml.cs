/*
 * Code-behind for a quiz question page. The constructor starts loading the question through VM,
 * and each radio-button check grades the choice against a "CorrectOption" value read from
 * Preferences. Grading disables every option, colours the correct one green, colours the others
 * red on a wrong pick, and sets ResultPopup.
 */
using Microsoft.Maui.Storage;

namespace BELVEVAN.View.EmployeeView.EmployeeTrainingView;

public partial class QuestionPage : ContentPage
{
    public QuestionPage()
    {
        InitializeComponent();
        // The returned task is not awaited, so the page is shown before the question has loaded.
        VM.GetQuestionFromQuizID().ConfigureAwait(true);
    }

    private void RadioButton_CheckedChanged(object sender, CheckedChangedEventArgs e)
    {
        try
        {
            var CorrectOption = Preferences.Get("CorrectOption", string.Empty);

            var checkedButton = (RadioButton)sender;
            int OptionCount = VM.EmpQuizModel.OptionList.Count;
            // Unchecking also raises this event; only the newly checked button does the grading.
            if (checkedButton.IsChecked)
            {
                // The button's GroupName holds the option value that is matched against each
                // option's value.
                VM.SelectedOption = checkedButton.GroupName;
                for (int i = 0; i < OptionCount; i++)
                {
                    if (VM.EmpQuizModel.OptionList[i].value == VM.SelectedOption)
                    {
                        VM.EmpQuizModel.OptionList[i].IsChecked = true;
                        VM.EmpQuizModel.OptionList[i].IsEnabled = false;
                        if (VM.SelectedOption == CorrectOption)
                        {
                            VM.EmpQuizModel.OptionList[i].IsvisibleCorretIcon = true;
                            VM.EmpQuizModel.OptionList[i].BackGroundColorForOption = Color.FromArgb("#D1F7E2");
                            VM.EmpQuizModel.ResultPopup = true;
                        }
                        else
                        {
                            // For example, with options A, B and C and B correct, picking A gives
                            // B green with a tick, and A and C red with the wrong icon.
                            for (int j = 0; j < OptionCount; j++)
                            {
                                if (CorrectOption == VM.EmpQuizModel.OptionList[j].value)
                                {
                                    VM.EmpQuizModel.OptionList[j].BackGroundColorForOption = Color.FromArgb("#D1F7E2");
                                    VM.EmpQuizModel.OptionList[j].IsvisibleCorretIcon = true;
                                }
                                else
                                {
                                    VM.EmpQuizModel.OptionList[j].IsvisibleWrongIcon = true;
                                    VM.EmpQuizModel.OptionList[j].BackGroundColorForOption = Color.FromArgb("#FD6262");
                                    VM.EmpQuizModel.ResultPopup = true;
                                }

                            }
                        }
                    }
                    else
                    {
                        // Unchosen options are also unchecked and disabled, so the answer cannot
                        // be changed.
                        VM.EmpQuizModel.OptionList[i].IsChecked = false;
                        VM.EmpQuizModel.OptionList[i].IsEnabled = false;
                    }

                }
            }
        }
        catch (Exception ex)
        {
            // Any exception is reported to App Center instead of crashing the page.
            Microsoft.AppCenter.Crashes.Crashes.TrackError(ex);
        }
    }
}
