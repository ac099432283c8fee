/*
 * Holds the bindable state of a quiz screen and its report search: the questions, the current
 * question text, image and options, the timer text, the answers collected for submission, score
 * counts and status, and flags for buttons, correct and incorrect labels and popups, plus a date
 * range for a quiz report. Each property except AllData writes its field and then raises
 * OnPropertyChanged under its own name. Setting StartDate or EndDate also sets AllData to false,
 * and nothing in the class sets it back to true.
 */
using BELVEVAN.APIServices.APIModels.RequestModels;
using BELVEVAN.APIServices.APIModels.ResponseModels;
using System.Collections.ObjectModel;


namespace BELVEVAN.Model.EmployeeModel.EmployeeTrainingModel
{
    public class QuizDetailsModel:BindableObject
    {
        private bool isLoading;
        private bool isTimerStop;
        private string quiztimer;
        private int questionindex;
        private ObservableCollection<Questiondetails> questionList;
        private string questionForQuiz;
        private string description;
        private ObservableCollection<Questiondetails> questionListone;
        private ObservableCollection<QuestionOptions> optionList;
        private string questionImageUrl;
        private string notes;
        /// <summary>
        /// An auto-property with no change notification, so a binding to it does not update. The
        /// StartDate and EndDate setters clear it after their own notifications have fired.
        /// </summary>
        public bool AllData { get; set; }

        private ObservableCollection<QuestionIdoptionIdrequestmodel> optionListforsubmission;

        private int totalquestions;
        private int correctanswers;
        private int wronganswers;
        private string statusforthequiz;
        /// <summary>
        /// List to carry the datas for picker type
        /// </summary>
        private ObservableCollection<QuizDetails> quizTypeList;

        /// <summary>
        /// Starting values: SerialNumber is 1; the question frame, both next-button flags and
        /// Isquizreport are true; every other flag is false.
        /// </summary>
        private int serialNumber = 1;
        /// <summary>
        /// StartDate, MaximumDate and EndDate take DateTime.Today as it reads when the instance is
        /// constructed, not when the screen is shown.
        /// </summary>
        private DateTime startDate = DateTime.Today;
        private bool isVisbleQuestionFrame = true;
        private bool iscorrectlabelvisible;
        private bool isvisiblenextbutton = true;

        private bool isvisiblSubmitbutton;
        private bool nextbuttonIsvisible = true;
        private bool summaryPopup;
        private bool isincorrectlabelvisible;
        private bool isenabledsubmitbutton;
        private bool resultPopup;
        private bool isVisibleInstructionsPopup;
        private DateTime maximumDate = DateTime.Today;
        private DateTime endDate = DateTime.Today;
        private bool isquizreport=true;
        private bool isSearchPopup;
        private string uRLfordocument;

        /// <summary>
        /// Field initializers run before this empty body. No collection is created, so
        /// QuestionList, OptionList and the other lists stay null until assigned.
        /// </summary>
        public QuizDetailsModel()
        {
            
        }
        public bool IsLoading
        {
            get { return isLoading; }
            set { isLoading = value; OnPropertyChanged("IsLoading"); }
        }

        /// <summary>
        /// For making Quiz time in Quiz
        /// </summary>
        public bool IsTimerStop
        {
            get { return isTimerStop; }
            set { isTimerStop = value; OnPropertyChanged("IsTimerStop"); }
        }

        public string Quiztimer
        {
            get { return quiztimer; }
            set {quiztimer = value; OnPropertyChanged("Quiztimer"); }
        }

        public bool IsVisbleQuestionFrame
        {
            get { return isVisbleQuestionFrame; }
            set { isVisbleQuestionFrame = value; OnPropertyChanged("IsVisbleQuestionFrame"); }
        }

        /// <summary>
        /// Questionindex starts at 0 while SerialNumber starts at 1. Neither setter touches the
        /// other, so code that advances one must advance the other itself.
        /// </summary>
        public int Questionindex
        {
            get { return questionindex; }
            set { questionindex = value; OnPropertyChanged("Questionindex"); }
        }

        public ObservableCollection<Questiondetails> QuestionList
        {
            get { return questionList; }
            set { questionList = value; OnPropertyChanged("QuestionList"); }
        }

        public string QuestionForQuiz
        {
            get { return questionForQuiz; }
            set { questionForQuiz = value; OnPropertyChanged("QuestionForQuiz"); }
        }

        public string Description
        {
            get { return description; }
            set { description = value; OnPropertyChanged("Description"); }
        }

        /// <summary>
        /// A second collection of the same Questiondetails type as QuestionList, held in its own
        /// field; assigning one leaves the other as it was.
        /// </summary>
        public ObservableCollection<Questiondetails> QuestionListone
        {
            get { return questionListone; }
            set { questionListone = value; OnPropertyChanged("QuestionListone");}
        }

        public ObservableCollection<QuestionOptions> OptionList
        {
            get { return optionList; }
            set { optionList = value; OnPropertyChanged("OptionList"); }
        }

        public string QuestionImageUrl
        {
            get { return questionImageUrl; }
            set { questionImageUrl = value; OnPropertyChanged("QuestionImageUrl"); }
        }

        public string Notes
        {
            get { return notes; }
            set { notes = value; OnPropertyChanged("Notes"); }
        }

        /// <summary>
        /// Assigning a new collection raises "OptionListforsubmission"; answers added to the
        /// existing collection are reported only by its CollectionChanged event.
        /// </summary>
        public ObservableCollection<QuestionIdoptionIdrequestmodel> OptionListforsubmission
        {
            get { return optionListforsubmission; }
            set { optionListforsubmission = value; OnPropertyChanged("OptionListforsubmission"); }
        }

        /// <summary>
        /// TotalQuestions, Correctanswers and Wronganswers are independent counts. Nothing checks
        /// that correct plus wrong equals the total, so values such as 10, 7 and 3 must each be set
        /// by the caller.
        /// </summary>
        public int TotalQuestions
        {
            get { return totalquestions; }
            set { totalquestions = value; OnPropertyChanged("TotalQuestions"); }
        }

        public int Correctanswers
        {
            get { return correctanswers; }
            set { correctanswers = value; OnPropertyChanged("Correctanswers"); }
        }

        public int Wronganswers
        {
            get { return wronganswers; }
            set { wronganswers = value; OnPropertyChanged("Wronganswers"); }
        }

        public string Statusforthequiz
        {
            get { return statusforthequiz; }
            set { statusforthequiz = value; OnPropertyChanged("Statusforthequiz"); }
        }

        /// <summary>
        /// For second picker type selection
        /// </summary>
        public ObservableCollection<QuizDetails> QuizTypeList
        {
            get { return quizTypeList; }
            set { quizTypeList = value; OnPropertyChanged("QuizTypeList"); }
        }

        public int SerialNumber
        {
            get { return serialNumber; }
            set { serialNumber = value; OnPropertyChanged("SerialNumber"); }
        }

        public DateTime StartDate
        {
            get { return startDate; }
            // The StartDate notification fires before AllData is cleared, so a handler reacting to
            // that change still reads the old AllData value. Moving the assignment ahead of
            // OnPropertyChanged would change what such a handler sees.
            set { startDate = value; OnPropertyChanged("StartDate"); AllData = false; }
        }

        /// <summary>
        /// Isvisiblenextbutton and NextbuttonIsvisible are two separate flags, both starting true.
        /// Setting one does not change the other, so a view sees only the flag it is bound to.
        /// </summary>
        public bool Isvisiblenextbutton
        {
            get { return isvisiblenextbutton; }
            set { isvisiblenextbutton = value; OnPropertyChanged("Isvisiblenextbutton"); }
        }

        public bool Iscorrectlabelvisible
        {
            get { return iscorrectlabelvisible; }
            set { iscorrectlabelvisible = value; OnPropertyChanged("Iscorrectlabelvisible"); }
        }

        public bool IsvisiblSubmitbutton
        {
            get { return isvisiblSubmitbutton; }
            set { isvisiblSubmitbutton = value; OnPropertyChanged("IsvisiblSubmitbutton"); }
        }

        public bool SummaryPopup
        {
            get { return summaryPopup; }
            set { summaryPopup = value; OnPropertyChanged("SummaryPopup"); }
        }

        public bool NextbuttonIsvisible
        {
            get { return nextbuttonIsvisible; }
            set { nextbuttonIsvisible = value; OnPropertyChanged("NextbuttonIsvisible"); }
        }
        public bool Isincorrectlabelvisible
        {
            get { return isincorrectlabelvisible; }
            set { isincorrectlabelvisible = value; OnPropertyChanged("Isincorrectlabelvisible"); }
        }
        public bool Isenabledsubmitbutton
        {
            get { return isenabledsubmitbutton; }
            set { isenabledsubmitbutton = value; OnPropertyChanged("Isenabledsubmitbutton"); }
        }
        public bool ResultPopup
        {
            get { return resultPopup; }
            set { resultPopup = value; OnPropertyChanged("ResultPopup"); }
        }

        public bool IsVisibleInstructionsPopup
        {
            get { return isVisibleInstructionsPopup; }
            set { isVisibleInstructionsPopup = value; OnPropertyChanged("IsVisibleInstructionsPopup");}
        }
        /// <summary>
        /// Stored without comparison to StartDate or EndDate, so those setters still accept dates
        /// later than MaximumDate.
        /// </summary>
        public DateTime MaximumDate 
        { 
            get { return maximumDate; } 
            set { maximumDate = value; OnPropertyChanged("MaximumDate"); }
        }

        public DateTime EndDate
        {
            get { return endDate; }
            // Same order as StartDate: EndDate notifies first, then AllData becomes false. Nothing
            // keeps EndDate on or after StartDate.
            set { endDate = value; OnPropertyChanged("EndDate"); AllData = false; }
        }
        public bool Isquizreport
        {
            get { return isquizreport; }
            set { isquizreport = value; OnPropertyChanged("Isquizreport");}
        }

        public bool IsSearchPopup
        {
            get { return isSearchPopup; }
            set { isSearchPopup = value; OnPropertyChanged("IsSearchPopup"); }
        }

        public string URLfordocument
        {
            get { return uRLfordocument; }
            set { uRLfordocument = value; OnPropertyChanged("URLfordocument"); }
        }

    }
}
