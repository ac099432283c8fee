/*
 * Models the quiz list for employees: QuizTypeResponseModel carries a code, a message and a list
 * of QuizDetails rows. Each row maps eight camel-case JSON keys through JsonProperty and adds
 * display state, namely status flags, a start-video flag, frame visibility, index, frame colour
 * and arrow icon, which raises change notices when set.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace BELVEVAN.APIServices.APIModels.ResponseModels
{
    public class QuizTypeResponseModel
    {
        [JsonProperty("code")]
        public int Code { get; set; }

        [JsonProperty("message")]
        public string Message { get; set; }

        [JsonProperty("data")]
        public List<QuizDetails> Data { get; set; }
    }
    public class QuizDetails : BindableObject
    {
        /// <summary>
        /// The four employee flags are independent booleans; nothing here keeps exactly one of them
        /// true.
        /// </summary>
        private bool isEmployeeDisqualified;
        private bool isEmployeeQualified;
        private bool isEmployeeQuizSent;
        private bool isEmployeeQuizPending;
        private bool isStartVideoOption;
        private bool isVisibleFrame;
        private int index;
        private string frameColorBackGround;
        /// <summary>
        /// Starts as "arrowdown", so a new row shows that icon until ArrowIcon is set.
        /// </summary>
        private string arrowIcon = "arrowdown";
        [JsonProperty("employeeID")]
        public int EmployeeID { get; set; }

        [JsonProperty("employeeName")]
        public string EmployeeName { get; set; }

        [JsonProperty("quizID")]
        public int QuizID { get; set; }

        [JsonProperty("quizName")]
        public string QuizName { get; set; }

        /// <summary>
        /// Attempts and EmployeeAttempts arrive as separate integers; this type makes no comparison
        /// between them.
        /// </summary>
        [JsonProperty("attempts")]
        public int Attempts { get; set; }

        [JsonProperty("employeeAttempts")]
        public int EmployeeAttempts { get; set; }

        /// <summary>
        /// Status stays a raw string; the boolean flags are not computed from it here.
        /// </summary>
        [JsonProperty("status")]
        public string Status { get; set; }

        [JsonProperty("url")]
        public string Url { get; set; }
        public bool IsEmployeeDisqualified
        {
            get { return isEmployeeDisqualified; }
            set { isEmployeeDisqualified = value; OnPropertyChanged("IsEmployeeDisqualified"); }
        }
        public string ArrowIcon
        {
            get { return arrowIcon; }
            set { arrowIcon = value; OnPropertyChanged("ArrowIcon"); }
        }
        public bool IsEmployeeQualified
        {
            get { return isEmployeeQualified; }
            set { isEmployeeQualified = value; OnPropertyChanged("IsEmployeeQualified"); }
        }
        public bool IsEmployeeQuizSent
        {
            get { return isEmployeeQuizSent; }
            set { isEmployeeQuizSent = value; OnPropertyChanged("IsEmployeeQuizSent"); }
        }
        public bool IsEmployeeQuizPending
        {
            get { return isEmployeeQuizPending; }
            set { isEmployeeQuizPending = value; OnPropertyChanged("IsEmployeeQuizPending"); }
        }
        public bool IsStartVideoOption
        {
            get { return isStartVideoOption; }
            set { isStartVideoOption = value; OnPropertyChanged("IsStartVideoOption"); }
        }
        /// <summary>
        /// Like the other display members, IsVisibleFrame has no JsonProperty and notifies bound
        /// views each time its setter runs, even when the value is unchanged.
        /// </summary>
        public bool IsVisibleFrame
        {
            get { return isVisibleFrame; }
            set { isVisibleFrame = value; OnPropertyChanged("IsVisibleFrame"); }
        }
        public int Index
        {
            get { return index; }
            set { index = value; OnPropertyChanged("Index"); }
        }
        public string FrameColorBackGround
        {
            get { return frameColorBackGround; }
            set { frameColorBackGround = value; OnPropertyChanged("FrameColorBackGround"); }
        }

    }
}
