/*
 * Models the quiz question reply: QuestionslistResponseModel wraps Description, whose Result list
 * holds one Questiondetails per question with quiz, employee, URL, timer and answer fields. Each
 * question carries its choices both as optionA to optionD strings and as an ObservableCollection
 * of QuestionOptions. QuestionOptions derives from the toolkit's ObservableObject, so its colour,
 * icon, enabled and checked state notify bound views as they change.
 */
using BELVEVAN.APIServices.APIModels.RequestModels;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace BELVEVAN.APIServices.APIModels.ResponseModels
{
    using System.Collections.Generic;
    using Newtonsoft.Json;

    public class QuestionslistResponseModel
    {
        [JsonProperty("code")]
        public int Code { get; set; }

        [JsonProperty("message")]
        public string Message { get; set; }

        [JsonProperty("data")]
        public Description Data { get; set; }
    }

    public class Description
    {
        /// <summary>
        /// An inner data string sits beside Result under the outer data key.
        /// </summary>
        [JsonProperty("data")]
        public string Data { get; set; }

        [JsonProperty("result")]
        public List<Questiondetails> Result { get; set; }
    }

    public class Questiondetails
    {
        public int employeeID { get; set; }

        public string employeeName { get; set; }
        public int quizID { get; set; }
        public string quizName { get; set; }
        public int questionSetupID { get; set; }
        public string title { get; set; }
        public string optionA { get; set; }
        public string optionB { get; set; }
        public string optionC { get; set; }
        public string optionD { get; set; }
        /// <summary>
        /// Held as an observable collection, so adding or removing options updates a bound list;
        /// this type does not keep the optionA to optionD strings in step with it.
        /// </summary>
        public ObservableCollection<QuestionOptions> options { get; set; }
        public string correctOption { get; set; }
        /// <summary>
        /// The correct answer is given twice, as correctOption text and correctOptionID; nothing
        /// here checks that they agree.
        /// </summary>
        public int correctOptionID { get; set; }
        public string url { get; set; }
        public string quesURL { get; set; }
        public string timer { get; set; }
        public string description { get; set; }
        public string summary { get; set; }
    }
    public class QuestionOptions : CommunityToolkit.Mvvm.ComponentModel.ObservableObject
    {
        public string option { get; set; }
        public int optionID { get; set; }
        public string value { get; set; }
        public string correctImage { get; set; }
        public string wrongImage { get; set; }
        private bool isvisibleCorretIcon;
        private bool isvisibleWrongIcon;
        /// <summary>
        /// Starts as opaque white from the hex value, so an option shows a white background until
        /// the colour is set otherwise.
        /// </summary>
        Microsoft.Maui.Graphics.Color backGroundColorForOption = Microsoft.Maui.Graphics.Color.FromArgb("#FFFFFF");
        public bool IsvisibleCorretIcon
        {
            get { return isvisibleCorretIcon; }
            set { isvisibleCorretIcon = value; OnPropertyChanged(nameof(IsvisibleCorretIcon)); }
        }
        public Microsoft.Maui.Graphics.Color BackGroundColorForOption
        {
            get { return backGroundColorForOption; }
            set { backGroundColorForOption = value; OnPropertyChanged(nameof(BackGroundColorForOption)); }
        }
        public bool IsvisibleWrongIcon
        {
            get { return isvisibleWrongIcon; }
            set { isvisibleWrongIcon = value; OnPropertyChanged(nameof(IsvisibleWrongIcon)); }
        }
        /// <summary>
        /// Starts true, so each option can be chosen until it is disabled.
        /// </summary>
        private bool isEnabled = true;
        public bool IsEnabled
        {
            get { return isEnabled; }
            set { isEnabled = value;OnPropertyChanged(nameof(IsEnabled)); }
        }
        public string Group { get; set; }
        private bool isChecked;
        public bool IsChecked
        {
            get { return isChecked; }
            set
            {
                isChecked = value;
                OnPropertyChanged(nameof(IsChecked));
            }
        }
        public Command RadioButtonCommand { get; set; }
    }


}
