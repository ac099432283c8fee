/*
 * Carries the data for an order edit screen. EditOrderResponse wraps a status Code and Message
 * around EditCustomerData. That object bundles the order being edited with the department,
 * company-container and company lookups the screen's pickers need. The order in EditOrderData
 * holds its container lines as a list of ContainerItems, and each line carries its own
 * RemoveCommand so a row can be removed from within that row.
 */
using BELVEVAN.APIServices.APIModels.RequestModels;

namespace BELVEVAN.APIServices.APIModels.ResponseModels
{
    public class EditOrderResponse
    {
        public int Code { get; set; }
        public string Message { get; set; }
        public EditCustomerData Data { get; set; }

    }

    public class ContainerItems
    {
        public int OrderID { get; set; }
        public int OrderContainerID { get; set; }
        /// <summary>
        /// Nullable here while EditOrderData.CompanyContainerID is a plain int, so a line may have
        /// no company container set, and copying this value into the order field needs a null check
        /// first.
        /// </summary>
        public int? CompanyContainerID { get; set; }
        public string CompanyContainer { get; set; }
        public int ContainerDepartmentID { get; set; }
        public string ContainerDepartment { get; set; }
        public int Count { get; set; }
        public int Pieces { get; set; }
        public Command RemoveCommand { get; set; }

    }

    public class EditOrderData
    {
        public int OrderID { get; set; }
        public DateTime OrderDate { get; set; }
        public int StatusID { get; set; }
        public string CreatedID { get; set; }
        public DateTime CreatedDate { get; set; }
        public bool IsActive { get; set; }
        public string ModifiedID { get; set; }
        public int CompanyID { get; set; }
        public int DepartmentID { get; set; }
        public string CompanyName { get; set; }
        public string DepartmentName { get; set; }
        /// <summary>
        /// Existing container lines of the order; CompanyContainerID, Count and Pieces below are
        /// separate plain fields beside this list, not computed from it.
        /// </summary>
        public List<ContainerItems> Items { get; set; }
        public int CompanyContainerID { get; set; }
        public int Count { get; set; }
        public int Pieces { get; set; }
        public string Note { get; set; }
        public string ManagerNote { get; set; }
        public object Departments { get; set; }
        public string EndTime { get; set; }
        public string StartTime { get; set; }
        public int LocationID { get; set; }
        public int MinEmployeeCount { get; set; }
        public int RequiredEmployeeCount { get; set; }
        public List<LocationList> Locations { get; set; }
    }

    public class EditCustomerData
    {
        public List<DepartmentList> DepartmentList { get; set; }
        public List<CompanyContainersList> CompanyContainersList { get; set; }
        public EditOrderData OrderData { get; set; }
        public List<CompaniesList> CompaniesList { get; set; }
    }
}
