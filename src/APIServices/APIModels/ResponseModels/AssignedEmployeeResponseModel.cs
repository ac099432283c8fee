/*
 * Models the assigned-employee response: a code, a message and a list of employee entries. It also
 * defines a separate AssignOrderEmployeeModel that carries an id, container id, count, type and
 * note. Employee ids and status numbers are plain data. The name color and the delete and
 * single-tick icon flags raise PropertyChanged, so bound views update when they are changed.
 */
using Microsoft.Maui.Controls;
using System.Collections.Generic;

namespace BELVEVAN.APIServices.APIModels.ResponseModels
{
    public class AssignedEmployeeResponseMode
    {
        public int code { get; set; }
        public string message { get; set; }
        public List<EmployeeData> data { get; set; }
    }

    public class EmployeeData : BindableObject
    {
        public int employeeId { get; set; }
        public string employeeName { get; set; }
        public int orderAssignmentRequestID { get; set; }
        public int orderRequestStatus { get; set; }
        public int checkOutOrder { get; set; }
        /// <summary>
        /// Kept as a plain string and never parsed here, so its format must be one that the
        /// consuming binding or converter accepts.
        /// </summary>
        private string employeeNameColor;
        public string EmployeeNameColor
        {
            get => employeeNameColor;
            set
            {
                employeeNameColor = value;
                OnPropertyChanged(nameof(EmployeeNameColor));
            }
        }

        private bool deleteIcon;
        public bool DeleteIcon
        {
            get => deleteIcon;
            set
            {
                deleteIcon = value;
                OnPropertyChanged(nameof(DeleteIcon));
            }
        }
        private bool singleTickIcon;
        public bool SingleTickIcon
        {
            get => singleTickIcon;
            set
            {
              singleTickIcon = value;
                OnPropertyChanged(nameof(SingleTickIcon));
            }
        }
    }

    public class AssignOrderEmployeeModel
    {
        public int id { get; set; }
        public int containerId { get; set; }
        public int count { get; set; }
        public string type { get; set; }
        public string note { get; set; }
    }
}
