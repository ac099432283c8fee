/*
 * Holds one container row for an employee view: its counts, department, check-in and check-out
 * flags, and the commands for that row. The properties backed by private fields raise
 * PropertyChanged through the BindableObject base on every set, even when the value has not
 * changed, so bound views refresh as values change. The auto-properties such as OrderID,
 * NoOfContainer, ContainerNumber and the three Command properties raise nothing, so they have to
 * be filled before the object is bound.
 */
namespace BELVEVAN.Model.EmployeeModel
{
    public class ContainerModels : BindableObject
    {
        /// <summary>
        /// These are the backing fields for the notifying properties below. Assign through the
        /// properties, because writing a field directly skips the change notification.
        /// </summary>
        int companyContainerID;
        string companyContainer;
        string containerDepartment;
        int pending;
        int completed;
        int checkedIn;
        int checkedOut;
        bool isCheckInPending;
        bool isCheckOutPending;
        bool isCheckOutCompleted;

        public int OrderID { get; set; }
        public int CompanyContainerID
        {
            get => companyContainerID; set
            {
                companyContainerID = value;
                OnPropertyChanged(nameof(CompanyContainerID));
            }
        }
        public string CompanyContainer
        {
            get => companyContainer; set
            {
                companyContainer = value;
                OnPropertyChanged(nameof(CompanyContainer));
            }
        }
        public string ContainerDepartment
        {
            get => containerDepartment; set
            {
                containerDepartment = value;
                OnPropertyChanged(nameof(ContainerDepartment));
            }
        }
        /// <summary>
        /// NoOfContainer is a plain auto-property, unlike Pending and Completed on either side of
        /// it, so a change made after binding won't reach the view.
        /// </summary>
        public int NoOfContainer { get; set; }
        public int Pending
        {
            get => pending; set
            {
                pending = value;
                OnPropertyChanged(nameof(Pending));
            }
        }
        public int Completed
        {
            get => completed; set
            {
                completed = value;
                OnPropertyChanged(nameof(Completed));
            }
        }
        public int CheckedIn
        {
            get => checkedIn; set
            {
                checkedIn = value;
                OnPropertyChanged(nameof(CheckedIn));
            }
        }
        public int CheckedOut
        {
            get => checkedOut; set
            {
                checkedOut = value;
                OnPropertyChanged(nameof(CheckedOut));
            }
        }
        public string ContainerNumber { get; set; }
        public int EmployeeID { get; set; }
        public int OrderContainerID { get; set; }
        public int ContainerCompleted { get; set; }
        /// <summary>
        /// The three flags are independent booleans, and no setter here sets or clears another. Any
        /// rule that pending and completed states exclude each other has to be kept by whoever sets
        /// them.
        /// </summary>
        public bool IsCheckInPending
        {
            get => isCheckInPending; set
            {
                isCheckInPending = value; OnPropertyChanged(nameof(IsCheckInPending));
            }
        }
        public bool IsCheckOutPending
        {
            get => isCheckOutPending; set
            {
                isCheckOutPending = value; OnPropertyChanged(nameof(IsCheckOutPending));
            }
        }
        public bool IsCheckOutCompleted
        {
            get => isCheckOutCompleted; set
            {
                isCheckOutCompleted = value; OnPropertyChanged(nameof(IsCheckOutCompleted));
            }
        }
        public string Department { get; set; }
        /// <summary>
        /// Each item stores its own commands, so every row carries its own handlers. Assign them
        /// before the item is shown, because replacing one raises no notification.
        /// </summary>
        public Command CheckInCommand { get; set; }
        public Command CheckOutCommand { get; set; }
        public Command UploadCheckOutImageCommand { get; set; }
        public int ContainerDepartmentID { get; set; }
    }
}
