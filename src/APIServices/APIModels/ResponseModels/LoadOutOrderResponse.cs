/*
 * Models the load-out order replies: customer and department lists, filtered existing orders, the
 * result of joining one, a single order's view with its assigned employees, and an approval
 * result. Each reply uses the same envelope of an integer Code, a string Message and a Data
 * payload whose type differs per reply. Row types such as ExitingLoadOutOrder and AssignedEmployee
 * also carry Command properties, so one object serves both as payload and as a bindable list item;
 * none of these classes raise change notices.
 */
using System.Collections.Generic;

namespace BELVEVAN.APIServices.APIModels.ResponseModels
{
    public class CustomerListResponse
    {
        public int Code { get; set; }
        public string Message { get; set; }
        public List<CompaniesList> Data { get; set; }
    }
    public class DepartmentListResponse
    {
        public int Code { get; set; }
        public string Message { get; set; }
        public List<DepartmentList> Data { get; set; }
    }
    public class ExitingLoadOutOrder
    {
        public int LoadOutOrderID { get; set; }
        public string OrderDate { get; set; }
        public int CompanyID { get; set; }
        public int DepartmentID { get; set; }
        public string CompanyName { get; set; }
        public string DepartmentName { get; set; }
        public string StartTime { get; set; }
        public string EndTime { get; set; }
        public int CompanyContainerID { get; set; }
        public string Container { get; set; }
        public string ContainerNumber { get; set; }
        public int FeetLoadedOut { get; set; }
        /// <summary>
        /// Lower-case unlike the other properties here; renaming it changes the name any binding
        /// path must match.
        /// </summary>
        public string status { get; set; }
        /// <summary>
        /// Carries the join action for this row beside its data.
        /// </summary>
        public Command JoinCommand { get; set; }
    }
    public class FilterResponseModel
    {
        public int Code { get; set; }
        public string Message { get; set; }
        public List<ExitingLoadOutOrder> Data { get; set; }
    }
    public class JoinLoadOutResponse
    {
        public int Code { get; set; }
        public string Message { get; set; }
        public JoinLoadOutData Data { get; set; }
    }
    public class JoinLoadOutData
    {
        public int Id { get; set; }
        /// <summary>
        /// OperationStatus is an integer whose values are not defined in this code; StatusMessage
        /// is kept beside it as a string.
        /// </summary>
        public int OperationStatus { get; set; }
        public string StatusMessage { get; set; }
    }
    public class LoadOutViewResponse
    {
        public int Code { get; set; }
        public string Message { get; set; }
        public LoadViewData Data { get; set; }
    }
    public class AssignedEmployee
    {
        public int EmployeeID { get; set; }
        public string FullName { get; set; }
        public string EmployeeNumber { get; set; }
        /// <summary>
        /// ImageCount and ApprovedImageCount are separate counts; nothing here keeps
        /// ApprovedImageCount at or below ImageCount.
        /// </summary>
        public int ImageCount { get; set; }
        public int ApprovedImageCount { get; set; }
        public int LoadOutAssignedEmployeeID { get; set; }
        /// <summary>
        /// These flags are plain properties with no change notice, so they must be set before the
        /// row is bound for a view to show them.
        /// </summary>
        public bool IsImage { get; set; }
        public bool IsNa { get; set; }
        public bool IsNote { get; set; }
        public bool IsNoteHeaderVisible { get; set; }
        public string Notes { get; set; }
        public Command ImageView { get; set; }
        public Command NoteView { get; set; }
    }
    public class LoadOutOrderData
    {
        public int LoadOutOrderID { get; set; }
        public string Customer { get; set; }
        public int CompanyID { get; set; }
        public string Department { get; set; }
        public int DepartmentID { get; set; }
        public string OrderDate { get; set; }
        public string StartTime { get; set; }
        public string EndTime { get; set; }
        public string Status { get; set; }
        public string FullAddress { get; set; }
        public int FeetLoadedOut { get; set; }
        public int CompanyContainerID { get; set; }
        public string ContainerNumber { get; set; }
        public string Container { get; set; }
        public string Note { get; set; }
    }
    public class LoadViewData
    {
        public List<AssignedEmployee> AssignedEmployees { get; set; }
        public LoadOutOrderData LoadOutOrderData { get; set; }
    }
    public class LoadOutApproveResponse
    {
        public int Code { get; set; }
        public string Message { get; set; }
        /// <summary>
        /// Data is a bare integer rather than an object.
        /// </summary>
        public int Data { get; set; }
    }
}
