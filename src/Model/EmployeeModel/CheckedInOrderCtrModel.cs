/*
 * Represents one checked-in order container row for a bound view. Properties with a backing field
 * raise a change notification on every set, so the view refreshes when the note, resume time,
 * checkout flags or resume-button visibility change. The plain auto-properties raise nothing, so a
 * change to them after binding does not reach the view. Three Command properties hold actions the
 * row can trigger.
 */
using BELVEVAN.APIServices.APIModels.ResponseModels;
using System;
using System.Runtime.CompilerServices;

namespace BELVEVAN.Model.EmployeeModel
{
    public class CheckedInOrderCtrModel : BindableObject
    {
        public int OrderContainerItemID { get; set; }
        public string ContainerNumber { get; set; }
        public bool IsCompleted { get; set; }
        public bool IsCheckOut { get; set; }
        public string CheckInTime { get; set; }
        public string CheckInTimeWithDate { get; set; }

        private string note;
        public string Note
        {
            get => note;
            set
            {
                note = value;
                // Fires on every assignment, with no equality check, so assigning the same value
                // still refreshes bindings.
                OnPropertyChanged(nameof(Note));
            }
        }
        /// <summary>
        /// Nullable, so a row can have no resume time.
        /// </summary>
        private DateTime? resumeDateAndTime;
        public DateTime? ResumeDateAndTime
        {
            get => resumeDateAndTime;
            set
            {
                resumeDateAndTime = value;
                OnPropertyChanged(nameof(ResumeDateAndTime));
            }
        }

        public int OrderCheckInID { get; set; }

        private bool isCheckedOut;
        public bool IsCheckedOut
        {
            get => isCheckedOut;
            set
            {
                isCheckedOut = value;
                OnPropertyChanged(nameof(IsCheckedOut));
            }
        }
        private bool isCheckOutItem;
        public bool IsCheckOutItem
        {
            get => isCheckOutItem;
            set
            {
                isCheckOutItem = value;
                OnPropertyChanged(nameof(IsCheckOutItem));
            }
        }
        private bool isVisibleResumeButton;
        public bool IsVisibleResumeButton
        {
            get => isVisibleResumeButton;
            set
            {
                isVisibleResumeButton = value;
                OnPropertyChanged(nameof(IsVisibleResumeButton));
            }
        }

        /// <summary>
        /// These stay null until other code assigns them, and a bound button then has nothing to
        /// run.
        /// </summary>
        public Command CheckedOutCommand { get; set; }
        public Command CheckOutItemCommand { get; set; }
        public Command UploadCheckOutImageCommand { get; set; }
    }
}
