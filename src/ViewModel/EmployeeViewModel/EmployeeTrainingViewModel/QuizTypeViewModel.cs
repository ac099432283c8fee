/*
 * Serves two screens from one class. The quiz report loads the employee's quizzes through
 * GetQuizTypeDetails. The question screen runs a quiz through GetQuestionFromQuizID, ShowQuestion,
 * Next and SubmitQuiz. StartVideo writes the chosen quiz to Utility.QuizId, where the question
 * screen's own instance later reads it. During a quiz, RecordAnswer gathers answers in
 * OptionListforsubmission, and a one-second countdown can submit by itself when time runs out.
 * IsTimerStop and SummaryPopup are the shared flags that stop the countdown and block a second
 * submission.
 */
using System.Collections.ObjectModel;
using System.Globalization;
using BELVEVAN.APIServices.APIModels.RequestModels;
using BELVEVAN.APIServices.APIModels.ResponseModels;
using BELVEVAN.Helper;
using BELVEVAN.LanguageResources;
using BELVEVAN.Model.EmployeeModel.EmployeeTrainingModel;
using BELVEVAN.View.EmployeeView.EmployeeTrainingView;
using CommunityToolkit.Mvvm.Input;
using Microsoft.AppCenter.Crashes;

namespace BELVEVAN.ViewModel.EmployeeViewModel.EmployeeTrainingViewModel
{
    /// <summary>
    /// View model of the employee's quiz pages: the quiz report (QuizListPage) and the questions
    /// (QuestionPage). Each page makes its own instance; the chosen quiz travels in
    /// Utility.QuizId, and the correct answer of the shown question in Preferences "CorrectOption",
    /// which QuestionPage's radio handler reads.
    /// </summary>
    public partial class QuizTypeViewModel : BindableObject
    {
        #region Properties
        private QuizDetailsModel empQuizModel;
        private string selectedOption;
        private string employeeSearchTextComm;
        private QuizDetails quizTypeSelection;
        private bool isRefreshing;
        private bool isVisibleQuestionImageUrl;
        private string questionImageUrl;
        /// <summary>
        /// Seconds left on the quiz timer; the timer stops itself when EmpQuizModel.IsTimerStop is
        /// set.
        /// </summary>
        private int secondsLeft;

        public QuizDetailsModel EmpQuizModel
        {
            get { return empQuizModel; }
            set { empQuizModel = value; OnPropertyChanged(nameof(EmpQuizModel)); }
        }

        /// <summary>
        /// The value text of the option the employee checked (set by QuestionPage's radio handler).
        /// Choosing an answer enables Next, or Submit on the last question.
        /// </summary>
        public string SelectedOption
        {
            get { return selectedOption; }
            set
            {
                selectedOption = value;
                OnPropertyChanged(nameof(SelectedOption));
                if (!string.IsNullOrEmpty(selectedOption))
                {
                    // A null or empty value leaves the buttons as they are; ShowQuestion turns
                    // them off again for each new question.
                    EmpQuizModel.Isvisiblenextbutton = true;
                    EmpQuizModel.Isenabledsubmitbutton = true;
                }
            }
        }

        public string EmployeeSearchTextComm
        {
            get { return employeeSearchTextComm; }
            set { employeeSearchTextComm = value; OnPropertyChanged(nameof(EmployeeSearchTextComm)); }
        }

        public QuizDetails QuizTypeSelection
        {
            get { return quizTypeSelection; }
            set { quizTypeSelection = value; OnPropertyChanged(nameof(QuizTypeSelection)); }
        }

        public bool IsRefreshing
        {
            get { return isRefreshing; }
            set { isRefreshing = value; OnPropertyChanged(nameof(IsRefreshing)); }
        }

        public bool IsVisibleQuestionImageUrl
        {
            get { return isVisibleQuestionImageUrl; }
            set { isVisibleQuestionImageUrl = value; OnPropertyChanged(nameof(IsVisibleQuestionImageUrl)); }
        }

        /// <summary>
        /// The image shown in the file viewer of QuestionPage.
        /// </summary>
        public string QuestionImageUrl
        {
            get { return questionImageUrl; }
            set { questionImageUrl = value; OnPropertyChanged(nameof(QuestionImageUrl)); }
        }
        #endregion

        #region Constructor
        public QuizTypeViewModel()
        {
            // The list is created empty so the report can bind before the first load.
            EmpQuizModel = new QuizDetailsModel();
            EmpQuizModel.QuizTypeList = new ObservableCollection<QuizDetails>();
            // The report opens on every quiz sent to the employee; a date search narrows it (the
            // date setters clear AllData) and Reset opens it up again.
            EmpQuizModel.AllData = true;
        }
        #endregion

        #region Quiz report
        /// <summary>
        /// Loads the quizzes sent to the employee, for the dates of the search popup or all of
        /// them, and sets each card's status icon, start link and colour.
        /// </summary>
        public async Task GetQuizTypeDetails()
        {
            try
            {
                if (Utility.CheckConnection())
                {
                    EmpQuizModel.IsLoading = true;
                    // Both dates are formatted with the invariant culture, so the strings sent do
                    // not follow the device language.
                    var response = await Utility.EmployeeDashboardServiceProvider.GetQuizTypeReportDetails(
                        EmpQuizModel.StartDate.ToString(MELVAVEL.TextDateFormat, CultureInfo.InvariantCulture),
                        EmpQuizModel.EndDate.ToString(MELVAVEL.TextDateFormat, CultureInfo.InvariantCulture),
                        EmpQuizModel.AllData);
                    if (response != null && response.Data != null)
                    {
                        int index = 0;
                        foreach (var item in response.Data)
                        {
                            // Each status flag is true only when Status equals its constant
                            // exactly; a status matching none leaves all four false and hides the
                            // start link. For example, a sent quiz with Attempts 3 keeps its start
                            // link at EmployeeAttempts 2 and loses it at 3.
                            item.IsEmployeeDisqualified = item.Status == Constants.textDisqualified;
                            item.IsEmployeeQualified = item.Status == Constants.textQualified;
                            item.IsEmployeeQuizSent = item.Status == Constants.textQuizSent;
                            item.IsEmployeeQuizPending = item.Status == Constants.textPending;
                            // The training can be started while the quiz is still open and
                            // attempts are left.
                            item.IsStartVideoOption = (item.IsEmployeeQuizSent || item.IsEmployeeQuizPending)
                                                      && item.EmployeeAttempts < item.Attempts;
                            item.Index = index;
                            // Cards alternate by position in server order: card 0 gets #EAEAEA,
                            // card 1 white, and so on.
                            item.FrameColorBackGround = index % 2 == 0 ? "#EAEAEA" : "#ffffff";
                            index++;
                        }
                        EmpQuizModel.QuizTypeList = new ObservableCollection<QuizDetails>(response.Data);
                    }
                    else
                    {
                        // A null reply or a null Data empties the report, and Isquizreport is set
                        // whenever the list ends up empty.
                        EmpQuizModel.QuizTypeList = new ObservableCollection<QuizDetails>();
                    }
                    EmpQuizModel.Isquizreport = EmpQuizModel.QuizTypeList.Count == 0;
                }
                else
                {
                    Utility.AlertMethod(MELVAVEL.NetworkErrorText, MELVAVEL.NetworkErrorMessageText);
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            finally
            {
                EmpQuizModel.IsLoading = false;
            }
        }

        [RelayCommand]
        private void CloseKeyboard()
        {
            Utility.HideKeyboard();
        }

        [RelayCommand]
        private async Task PageBack()
        {
            try
            {
                await Application.Current.MainPage.Navigation.PopAsync();
            }
            catch (Exception ex) { Crashes.TrackError(ex); }
        }

        [RelayCommand]
        private void OpenSearchPopup()
        {
            EmpQuizModel.IsSearchPopup = !EmpQuizModel.IsSearchPopup;
        }

        [RelayCommand]
        private void CloseSearchpopup()
        {
            EmpQuizModel.IsSearchPopup = false;
        }

        [RelayCommand]
        private async Task Search()
        {
            // Equal dates are allowed. An end before the start only alerts and keeps the popup and
            // its dates.
            if (EmpQuizModel.StartDate <= EmpQuizModel.EndDate)
            {
                EmpQuizModel.IsSearchPopup = false;
                // Cleared explicitly so the dates apply even when they were not edited since the
                // last Reset.
                EmpQuizModel.AllData = false;
                await GetQuizTypeDetails();
            }
            else
            {
                Utility.AlertMethod(MELVAVEL.AlertText, MELVAVEL.DateErrorText);
            }
        }

        [RelayCommand]
        private async Task Reset()
        {
            EmpQuizModel.IsSearchPopup = false;
            EmpQuizModel.StartDate = DateTime.Today;
            EmpQuizModel.EndDate = DateTime.Today;
            // Set after the dates because the date setters clear AllData; in the other order the
            // report would stay narrowed to today.
            EmpQuizModel.AllData = true;
            EmployeeSearchTextComm = string.Empty;
            await GetQuizTypeDetails();
        }

        [RelayCommand]
        private async Task Refresh()
        {
            IsRefreshing = true;
            // GetQuizTypeDetails catches its own errors, so IsRefreshing is always cleared.
            await GetQuizTypeDetails();
            IsRefreshing = false;
        }

        /// <summary>
        /// Opens or closes the details of a quiz card.
        /// </summary>
        [RelayCommand]
        private void ExpandQuiz(QuizDetails item)
        {
            if (item == null)
                return;
            item.IsVisibleFrame = !item.IsVisibleFrame;
            // The arrow follows the frame: up while the details show, down while they are hidden.
            item.ArrowIcon = item.IsVisibleFrame ? Constants.ArrowupImage : Constants.ArrowdownImage;
        }

        /// <summary>
        /// Opens the quiz's training (video or PDF); its page then starts the quiz.
        /// </summary>
        [RelayCommand]
        private async Task StartVideo(QuizDetails item)
        {
            try
            {
                if (item == null)
                    return;
                // Written before the push so the question screen, which builds its own view model,
                // finds the quiz in Utility.QuizId.
                Utility.QuizId = item.QuizID;
                await Application.Current.MainPage.Navigation.PushAsync(new StartYourQuizPage(item.Url));
            }
            catch (Exception ex) { Crashes.TrackError(ex); }
        }
        #endregion

        #region Questions
        /// <summary>
        /// Loads the questions of the quiz in Utility.QuizId and shows the first one.
        /// </summary>
        public async Task GetQuestionFromQuizID()
        {
            try
            {
                if (Utility.CheckConnection())
                {
                    EmpQuizModel.IsLoading = true;
                    var response = await Utility.EmployeeDashboardServiceProvider.GetQuizDetails(Utility.QuizId);
                    // A missing reply or result gives no questions, which sets Isquizreport, hides
                    // the question frame and starts no timer.
                    var questions = response?.Data?.Result ?? new List<Questiondetails>();
                    EmpQuizModel.QuestionList = new ObservableCollection<Questiondetails>(questions);
                    // Earlier answers are dropped and the index returns to 0, so a reload starts
                    // the quiz over.
                    EmpQuizModel.OptionListforsubmission = new ObservableCollection<QuestionIdoptionIdrequestmodel>();
                    EmpQuizModel.TotalQuestions = questions.Count;
                    EmpQuizModel.Questionindex = 0;
                    EmpQuizModel.Isquizreport = questions.Count == 0;
                    EmpQuizModel.IsVisbleQuestionFrame = questions.Count > 0;
                    // A single question shows Submit at once; two or more start with Next.
                    EmpQuizModel.NextbuttonIsvisible = questions.Count > 1;
                    EmpQuizModel.IsvisiblSubmitbutton = questions.Count == 1;
                    if (questions.Count > 0)
                    {
                        ShowQuestion();
                        // The countdown comes only from the first question's timer and runs across
                        // the whole quiz.
                        StartTimer(questions[0].timer);
                    }
                }
                else
                {
                    Utility.AlertMethod(MELVAVEL.NetworkErrorText, MELVAVEL.NetworkErrorMessageText);
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            finally
            {
                EmpQuizModel.IsLoading = false;
            }
        }

        /// <summary>
        /// Shows the question at Questionindex: its text, image, notes and options, and stores the
        /// value text of its correct option for the radio handler.
        /// </summary>
        private void ShowQuestion()
        {
            var question = EmpQuizModel.QuestionList[EmpQuizModel.Questionindex];
            EmpQuizModel.SerialNumber = EmpQuizModel.Questionindex + 1;
            EmpQuizModel.QuestionForQuiz = question.title;
            EmpQuizModel.Description = question.description;
            EmpQuizModel.Notes = string.IsNullOrEmpty(question.summary) ? question.description : question.summary;
            EmpQuizModel.QuestionImageUrl = question.quesURL;
            IsVisibleQuestionImageUrl = !string.IsNullOrEmpty(question.quesURL);

            // Options sent by the server are used as they are. Otherwise options are built from
            // optionA to optionD as letters A to D with ids 1 to 4, and empty texts are dropped
            // after numbering, so a blank optionB leaves A/1, C/3 and D/4.
            var options = question.options != null && question.options.Count > 0
                ? question.options
                : new ObservableCollection<QuestionOptions>(new[] { question.optionA, question.optionB, question.optionC, question.optionD }
                    .Select((text, i) => new QuestionOptions { option = ((char)('A' + i)).ToString(), optionID = i + 1, value = text })
                    .Where(o => !string.IsNullOrEmpty(o.value)));
            foreach (var option in options)
            {
                option.Group = option.value;
            }
            // The correct option is matched by text, then by letter, then by id. For example, a
            // correctOption of "B" that is no option's text matches by letter and stores option
            // B's text. With no match, the raw correctOption, or an empty string, is stored.
            var correct = options.FirstOrDefault(o => o.value == question.correctOption)
                          ?? options.FirstOrDefault(o => o.option == question.correctOption)
                          ?? options.FirstOrDefault(o => o.optionID == question.correctOptionID);
            Preferences.Set("CorrectOption", correct?.value ?? question.correctOption ?? string.Empty);
            EmpQuizModel.OptionList = new ObservableCollection<QuestionOptions>(options);

            EmpQuizModel.ResultPopup = false;
            // Cleared through the field and announced by hand so the setter's button logic does
            // not run. Both buttons then start off for the new question.
            selectedOption = null;
            OnPropertyChanged(nameof(SelectedOption));
            EmpQuizModel.Isvisiblenextbutton = false;
            EmpQuizModel.Isenabledsubmitbutton = false;
        }

        /// <summary>
        /// Keeps the answer of the shown question (option 0 when none was chosen) for submission.
        /// </summary>
        private void RecordAnswer()
        {
            var question = EmpQuizModel.QuestionList[EmpQuizModel.Questionindex];
            // The first answer recorded for a question is kept; later calls for that question add
            // nothing.
            if (EmpQuizModel.OptionListforsubmission.Any(a => a.QuestionId == question.questionSetupID))
                return;
            // Reads IsChecked on the options on screen, so it must run before ShowQuestion
            // replaces OptionList.
            var chosen = EmpQuizModel.OptionList?.FirstOrDefault(o => o.IsChecked);
            EmpQuizModel.OptionListforsubmission.Add(new QuestionIdoptionIdrequestmodel
            {
                QuestionId = question.questionSetupID,
                OptionId = chosen?.optionID ?? 0
            });
        }

        /// <summary>
        /// Starts the quiz countdown from the question's timer: minutes, or "mm:ss" / "hh:mm:ss".
        /// No timer is shown when it is empty or zero. When it runs out the quiz is submitted.
        /// </summary>
        private void StartTimer(string timer)
        {
            TimeSpan time = TimeSpan.Zero;
            // For example, "5" gives 5 minutes and "1:30" gives 90 seconds, while three parts go
            // to TimeSpan.TryParse. Text that fails to parse leaves the time at zero.
            if (!string.IsNullOrWhiteSpace(timer))
            {
                var parts = timer.Trim().Split(':');
                if (parts.Length == 1 && int.TryParse(parts[0], out int minutes))
                    time = TimeSpan.FromMinutes(minutes);
                else if (parts.Length == 2 && int.TryParse(parts[0], out int mm) && int.TryParse(parts[1], out int ss))
                    time = new TimeSpan(0, mm, ss);
                else if (parts.Length == 3)
                    TimeSpan.TryParse(timer.Trim(), CultureInfo.InvariantCulture, out time);
            }
            // Zero, negative or unparsed times show no timer and never submit on their own.
            if (time <= TimeSpan.Zero)
            {
                EmpQuizModel.Quiztimer = string.Empty;
                return;
            }
            secondsLeft = (int)time.TotalSeconds;
            EmpQuizModel.IsTimerStop = false;
            // The text is minutes and seconds, so 300 seconds shows 05:00.
            EmpQuizModel.Quiztimer = TimeSpan.FromSeconds(secondsLeft).ToString(@"mm\:ss");
            Dispatcher.StartTimer(TimeSpan.FromSeconds(1), () =>
            {
                try
                {
                    // Returning false ends the dispatcher timer. Both a submit and the run-out set
                    // IsTimerStop, so the next tick ends it.
                    if (EmpQuizModel.IsTimerStop)
                        return false;
                    secondsLeft--;
                    // Math.Max holds the text at 00:00 instead of showing a negative time.
                    EmpQuizModel.Quiztimer = TimeSpan.FromSeconds(Math.Max(secondsLeft, 0)).ToString(@"mm\:ss");
                    if (secondsLeft <= 0)
                    {
                        // The flag is set before the call, and the run-out submit skips the
                        // confirmation. The call is not awaited, so the tick returns at once.
                        EmpQuizModel.IsTimerStop = true;
                        SubmitQuiz(false).ConfigureAwait(true);
                        return false;
                    }
                    return true;
                }
                catch (Exception ex)
                {
                    Crashes.TrackError(ex);
                    return false;
                }
            });
        }

        [RelayCommand]
        private void Next()
        {
            try
            {
                // Does nothing with no questions or on the last question, which keeps
                // Questionindex in range for ShowQuestion.
                if (EmpQuizModel.QuestionList == null || EmpQuizModel.Questionindex >= EmpQuizModel.QuestionList.Count - 1)
                    return;
                // Recorded before the index moves because RecordAnswer reads the question and
                // options still on screen.
                RecordAnswer();
                EmpQuizModel.Questionindex++;
                ShowQuestion();
                // The last question offers Submit instead of Next.
                if (EmpQuizModel.Questionindex == EmpQuizModel.QuestionList.Count - 1)
                {
                    EmpQuizModel.NextbuttonIsvisible = false;
                    EmpQuizModel.IsvisiblSubmitbutton = true;
                }
            }
            catch (Exception ex) { Crashes.TrackError(ex); }
        }

        [RelayCommand]
        private async Task QuizSubmit()
        {
            await SubmitQuiz(true);
        }

        /// <summary>
        /// Sends every answer for grading and shows the result in the summary popup. The questions
        /// left when the time runs out are sent unanswered.
        /// </summary>
        private async Task SubmitQuiz(bool confirm)
        {
            try
            {
                // SummaryPopup is set once a submit succeeds, so a later run-out or tap cannot
                // submit the quiz twice.
                if (EmpQuizModel.QuestionList == null || EmpQuizModel.QuestionList.Count == 0 || EmpQuizModel.SummaryPopup)
                    return;
                // Only the Submit button asks. The confirmation comes before the connection check,
                // so an offline employee confirms and then sees the network alert.
                if (confirm && !await Application.Current.MainPage.DisplayAlert(MELVAVEL.AlertText, Constants.SubmitQuizText.Trim(), MELVAVEL.YesText, MELVAVEL.NoText))
                    return;
                if (Utility.CheckConnection())
                {
                    EmpQuizModel.IsLoading = true;
                    // The countdown stops before the send so it cannot fire a second submit while
                    // the reply is awaited.
                    EmpQuizModel.IsTimerStop = true;
                    RecordAnswer();
                    // Every question of the quiz is sent. A question with no recorded answer, such
                    // as those left when time runs out, goes as option 0.
                    var answers = EmpQuizModel.QuestionList.Select(q => new Finalsubmit
                    {
                        questionID = q.questionSetupID,
                        option = EmpQuizModel.OptionListforsubmission.FirstOrDefault(a => a.QuestionId == q.questionSetupID)?.OptionId ?? 0
                    }).ToList();
                    var response = await Utility.EmployeeDashboardServiceProvider.FinalQuizSubmission(new FinalSubmitForQuizRequestModel
                    {
                        quizID = Utility.QuizId,
                        finalsubmit = answers
                    });
                    if (response != null && response.code == 200 && response.data != null)
                    {
                        // The server's grading replaces TotalQuestions and fills the summary. The
                        // question frame and both buttons are hidden behind the popup.
                        EmpQuizModel.TotalQuestions = response.data.totalQuestions;
                        EmpQuizModel.Correctanswers = response.data.correctAnswers;
                        EmpQuizModel.Wronganswers = response.data.wrongAnswers;
                        EmpQuizModel.Statusforthequiz = response.data.status;
                        EmpQuizModel.IsVisbleQuestionFrame = false;
                        EmpQuizModel.NextbuttonIsvisible = false;
                        EmpQuizModel.IsvisiblSubmitbutton = false;
                        EmpQuizModel.SummaryPopup = true;
                        Utility.AlertMethod(MELVAVEL.TextSuccess, Constants.QuizSubmittedText);
                    }
                    else
                    {
                        Utility.AlertMethod(MELVAVEL.AlertText, response?.message ?? MELVAVEL.DefaultMessage);
                    }
                }
                else
                {
                    Utility.AlertMethod(MELVAVEL.NetworkErrorText, MELVAVEL.NetworkErrorMessageText);
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            finally
            {
                EmpQuizModel.IsLoading = false;
            }
        }

        /// <summary>
        /// Closes the summary and goes back to the quiz report, past the training page.
        /// </summary>
        [RelayCommand]
        private async Task Oksummarypopup()
        {
            try
            {
                EmpQuizModel.SummaryPopup = false;
                var navigation = Application.Current.MainPage.Navigation;
                // With the stack report, training, questions, removing the training page and then
                // popping returns to the report. Without a training page, the pop goes to whatever
                // page lies below.
                var trainingPage = navigation.NavigationStack.OfType<StartYourQuizPage>().LastOrDefault();
                if (trainingPage != null)
                    navigation.RemovePage(trainingPage);
                await navigation.PopAsync();
            }
            catch (Exception ex) { Crashes.TrackError(ex); }
        }

        [RelayCommand]
        private void ViewImage()
        {
            // Copies the shown question's image from the model into the viewer property;
            // CloseViewFile sets it back to null.
            QuestionImageUrl = EmpQuizModel.QuestionImageUrl;
        }

        [RelayCommand]
        private void CloseViewFile()
        {
            QuestionImageUrl = null;
        }
        #endregion
    }
}
