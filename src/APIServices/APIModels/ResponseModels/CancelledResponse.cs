/*
 * Models the cancelled-orders response: a code and message, with data holding a SummaryDetails
 * block and a list of Cancel rows. Each row carries order, customer, department, time and reason
 * fields as strings and ids, plus two Command properties for row actions. Only IsAssignIconVisible
 * notifies bindings. Changing IsVisibleReason or IsAssign after binding does not refresh the view.
 */
using Microsoft.Maui.Controls;
using System.Collections.Generic;

namespace BELVEVAN.APIServices.APIModels.ResponseModels
{
    public class CancelledResponse
    {
        public int code { get; set; }
        public string message { get; set; }
        public CancelledData data { get; set; }
    }

    public class CancelledData
    {
        public SummaryDetails summaryDetails { get; set; }
        public List<Cancel> orders { get; set; }
    }

    public class Cancel : BindableObject
    {
        public string ContainerName { get; set; }
        public string Status { get; set; }
        public string CustomerName { get; set; }
        public string DepartmentName { get; set; }
        /// <summary>
        /// Times and dates stay strings, so any sorting or date arithmetic needs parsing first.
        /// </summary>
        public string StartTime { get; set; }
        public string EndTime { get; set; }
        public string OrderDate { get; set; }
        public string Reason { get; set; }
        public int OrderID { get; set; }
        public int ReasonId { get; set; }
        public int SubReasonId { get; set; }
        public bool IsVisibleReason { get; set; }
        public bool IsAssign { get; set; }
        public int LocationID { get; set; }

        public Command ViewReasonCommand { get; set; }
        public Command AssignEmployeeCommand { get; set; }
        private bool isAssignIconVisible;
        public bool IsAssignIconVisible
        {
            get => isAssignIconVisible;
            set
            {
                isAssignIconVisible = value;
                OnPropertyChanged(nameof(IsAssignIconVisible));
            }
        }
    }
}
