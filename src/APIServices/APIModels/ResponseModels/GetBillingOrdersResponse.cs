/*
 * Billing order list reply: GetBillingOrdersResponse wraps Code and Message around one
 * BillingOrderData per order. Each row carries order, company, schedule and department address
 * fields. It also has Commands for viewing the customer and employee and for the billable and
 * payable checkbox taps. Two string properties raise PropertyChanged through BindableObject so a
 * bound checkbox display refreshes.
 */
namespace BELVEVAN.APIServices.APIModels.ResponseModels
{
    public class GetBillingOrdersResponse
    {
        public int Code { get; set; }
        public string Message { get; set; }
        public List<BillingOrderData> Data { get; set; }
    }

    public class BillingOrderData : BindableObject
    {
        /// <summary>
        /// Backing fields for IsBillableChecked and IsPayableChecked, which are strings kept apart
        /// from the bool IsBillable and IsPayable. Nothing here keeps the two in step, so code that
        /// changes one must set the other.
        /// </summary>
        private string isBillableChecked;
        private string isPayableChecked;
        public int OrderID { get; set; }
        public int CompanyID { get; set; }
        public int Containers { get; set; }
        public string Status { get; set; }
        public string BillingType { get; set; }
        public string Company { get; set; }
        public string StartTime { get; set; }
        public string EndTime { get; set; }
        public string OrderDate { get; set; }
        public int LocationID { get; set; }
        public int EmployeeID { get; set; }
        public bool IsAccepted { get; set; }
        public object Locations { get; set; }
        public string DepartmentName { get; set; }
        public string DepartmentAddress { get; set; }
        public string DepartmentStreet { get; set; }
        public string DepartmentPostalCode { get; set; }
        public string DepartmentCity { get; set; }
        public string DepartmentCountry { get; set; }
        public string DepartmentState { get; set; }
        public string DepartmentText { get; set; }
        /// <summary>
        /// Plain auto-properties without change notification; only the two ...Checked strings below
        /// notify bound views when set.
        /// </summary>
        public bool IsBillable { get; set; }
        public bool IsPayable { get; set; }
        public Command ViewCustomerCommand { get; set; }
        public Command ViewEmployeeCommand { get; set; }

        public Command BillableCheckBoxTapped { get; set; }
        public Command PayableCheckBoxTapped { get; set; }
        public string IsBillableChecked { get { return isBillableChecked; } set { isBillableChecked = value; OnPropertyChanged(nameof(IsBillableChecked)); } }
        public string IsPayableChecked { get { return isPayableChecked; } set { isPayableChecked = value; OnPropertyChanged(nameof(IsPayableChecked)); } }
    }
}
