/*
 * Models an order row for list display: it derives from BindableObject and mixes order data with
 * visibility flags, address details and twelve Command properties. Only the accept and decline
 * enable flags raise change notices, and both start as true; the other flags are plain properties.
 */
namespace BELVEVAN.APIServices.APIModels.ResponseModels
{
    public class OrderModel : BindableObject
    {
        public int OrderID { get; set; }
        public int CompanyID { get; set; }
        public int Containers { get; set; }
        public string Status { get; set; }
        public string Company { get; set; }
        public string StartTime { get; set; }
        public string EndTime { get; set; }
        public string OrderDate { get; set; }
        public int LocationID { get; set; }
        public int EmployeeID { get; set; }
        public bool IsAccepted { get; set; }
        /// <summary>
        /// IsAccepted and IsNotAccepted are separate flags; nothing here keeps one the inverse of
        /// the other.
        /// </summary>
        public bool IsNotAccepted { get; set; }
        public bool IsCompanyIcon { get; set; }
        public bool IsApproveIcon { get; set; }
        public bool IsDeleteAllowed { get; set; }
        public bool IsAssignEmployee { get; set; }
        public bool IsDeletedIconVisible { get; set; }
        public bool IsAddContainerIconVisible { get; set; }
        public Command AcceptCommand { get; set; }
        public Command DeclineCommand { get; set; }
        public Command ViewCustomerCommand { get; set; }
        public Command AssignEmployeeCommand { get; set; }
        public Command CheckInCommand { get; set; }
        public Command ViewEmployeeCommand { get; set; }
        public Command EditCommand { get; set; }
        public Command DeleteCommand { get; set; }
        public Command ApproveCommand { get; set; }
        public Command AddContainerCommand { get; set; }
        public Command ViewAddressCommand { get; set; }
        /// <summary>
        /// Defaults to true, so a new row shows both buttons enabled until something sets them
        /// false, which a bound view sees at once through the change notice.
        /// </summary>
        private bool isAcceptButtonEnable = true;
        private bool isDeclinedButtonEnable = true;
        public bool IsAcceptButtonEnable
        {
            get { return isAcceptButtonEnable; }
            set { isAcceptButtonEnable = value; OnPropertyChanged("IsAcceptButtonEnable"); }
        }
        public bool IsDeclinedButtonEnable
        {
            get { return isDeclinedButtonEnable; }
            set { isDeclinedButtonEnable = value; OnPropertyChanged("IsDeclinedButtonEnable"); }
        }
        public string DepartName { get; set; }
        public string Address { get; set; }
        /// <summary>
        /// Plain flag with no change notice, like DepartName and Address above it.
        /// </summary>
        public bool IsShowAdd { get; set; }
        public Command AddressTappedCommand { get; set; }
        public DepartmentAddressDetails DepartmentAddressDetails { get; set; }
    }
}
