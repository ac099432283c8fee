/*
 * Order list reply holding summary figures and the orders that are unassigned or unaccepted. Each
 * order row is a BindableObject. The three icon-visibility flags raise PropertyChanged, so a bound
 * row updates when they change. Every other field, including IsAssign, is a plain property that
 * does not notify. The four Command properties are not set in this file and start null.
 */
using Microsoft.Maui.Controls;
using System.Collections.Generic;

namespace BELVEVAN.APIServices.APIModels.ResponseModels
{
    public class UnassignedAndUnacceptedResponse
    {
        public int code { get; set; }
        public string message { get; set; }
        public UnassignedAndUnacceptedData data { get; set; }
    }
    public class UnassignedAndUnacceptedData
    {
        public SummaryDetails summaryDetails { get; set; }
        public List<UnassignedAndUnacceptedOrderData> orders { get; set; }
    }
    public class UnassignedAndUnacceptedOrderData : BindableObject
    {
        public int orderID { get; set; }
        public int companyID { get; set; }
        public int containers { get; set; }
        public string status { get; set; }
        public string billingType { get; set; }
        public string company { get; set; }
        /// <summary>
        /// Times and orderDate are strings, so sorting or comparing them needs parsing first.
        /// </summary>
        public string startTime { get; set; }
        public string endTime { get; set; }
        public string orderDate { get; set; }
        public int locationID { get; set; }
        public int employeeID { get; set; }
        public int executiveID { get; set; }
        public bool isAccepted { get; set; }
        /// <summary>
        /// Typed object, so any JSON value fits; callers must check its runtime type before use.
        /// </summary>
        public object locations { get; set; }
        public object customers { get; set; }
        public string departmentName { get; set; }
        public string departmentAddress { get; set; }
        public string departmentStreet { get; set; }
        public string departmentPostalCode { get; set; }
        public string departmentCity { get; set; }
        public string departmentCountry { get; set; }
        public string departmentState { get; set; }
        public string departmentText { get; set; }
        /// <summary>
        /// Plain auto-property, so changing it after binding does not refresh the view, unlike the
        /// icon flags below.
        /// </summary>
        public bool IsAssign { get; set; }

        private bool isDeleteIconVisible;
        /// <summary>
        /// The setter notifies on every assignment, even when the new value equals the old one.
        /// </summary>
        public bool IsDeleteIconVisible
        {
            get => isDeleteIconVisible;
            set
            {
                isDeleteIconVisible = value;
                OnPropertyChanged(nameof(IsDeleteIconVisible));
            }
        }

        private bool isEditIconVisible;
        public bool IsEditIconVisible
        {
            get => isEditIconVisible;
            set
            {
                isEditIconVisible = value;
                OnPropertyChanged(nameof(IsEditIconVisible));
            }
        }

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

        /// <summary>
        /// Row-level commands; with the row as binding context, a control can bind straight to
        /// them.
        /// </summary>
        public Command ViewOrdDetailsCommand { get; set; }
        public Command EditCommand { get; set; }
        public Command DeleteCommand { get; set; }
        public Command AssignEmployeeCommand { get; set; }
    }
}
