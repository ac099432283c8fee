/*
 * Models the reply for in-process and completed orders: InProcAndCompOrderResponse carries a code,
 * a message and a SummaryOrder, which holds SummaryDetails and a list of InProcCompOrder rows.
 * Each row mixes order and container fields, display flags and Command properties, and raises a
 * change notice only for the approved-icon flag.
 */
using System.Collections.Generic;

namespace BELVEVAN.APIServices.APIModels.ResponseModels
{
    public class InProcAndCompOrderResponse
    {
        public int Code { get; set; }
        public string Message { get; set; }
        public SummaryOrder Data { get; set; }
    }
    public class InProcCompOrder : BindableObject
    {
        /// <summary>
        /// Backing field for IsApprovedIconVisible, the one member of this class that notifies
        /// bound views when it changes.
        /// </summary>
        private bool isApprovedIconVisible;
        public int OrderID { get; set; }
        public int CompanyContainerID { get; set; }
        public string CompanyContainer { get; set; }
        public string ContainerNumber { get; set; }
        public string ScheduledStartTime { get; set; }
        public string ScheduledEndTime { get; set; }
        public int OrderContainerID { get; set; }
        public int OrderContainerItemID { get; set; }
        public string Customer { get; set; }
        public string Department { get; set; }
        /// <summary>
        /// Plain auto-properties such as these flags raise no change notice, so setting them after
        /// a view has bound the row shows no update.
        /// </summary>
        public bool IsViewButton { get; set; }
        public bool IsViewApproveBtnVisible { get; set; }
        public Command ViewEmployeeCommand { get; set; }
        public Command ViewOrdDetailsCommand { get; set; }
        public Command ApproveCommand { get; set; }
        public bool IsApprovedIconVisible
        {
            get { return isApprovedIconVisible; }
            set { isApprovedIconVisible = value; OnPropertyChanged("IsApprovedIconVisible"); }
        }
    }
    public class SummaryOrder
    {
        public SummaryDetails SummaryDetails { get; set; }
        public List<InProcCompOrder> Orders { get; set; }
    }
}
