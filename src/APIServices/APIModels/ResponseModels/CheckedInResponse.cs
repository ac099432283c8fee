/*
 * Defines Newtonsoft shapes for container check-in and check-out. CheckedInRequest is the request
 * body. The responses wrap one of four things: a container summary with a check-in status, that
 * summary plus order and item details, the check-in rows of one item, or one item's checkout
 * details. Containers, Containers1 and ContainerItemDetails repeat the same order and container
 * counters, and ContainerItemDetails adds department and pay type. Only Newtonsoft's JsonProperty
 * attribute is applied, so these key mappings take effect only when Newtonsoft handles the types.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace BELVEVAN.APIServices.APIModels.ResponseModels
{
    /// <summary>
    /// Uses the same envelope as CheckedInResponse, but its data has no details block, only the
    /// container summary and check-in status.
    /// </summary>
    public class CheckedInResponse1
    {
        [JsonProperty("code")]
        public int Code { get; set; }

        [JsonProperty("message")]
        public string Message { get; set; }

        [JsonProperty("data")]
        public CheckedinData Data { get; set; }
    }
    /// <summary>
    /// Carries the same counters as Containers, but gives explicit keys for pending and completed,
    /// spells the key employeeID, and has no department fields.
    /// </summary>
    public class Containers1
    {
        [JsonProperty("orderID")]
        public int OrderID { get; set; }

        [JsonProperty("companyContainerID")]
        public int CompanyContainerID { get; set; }

        [JsonProperty("companyContainer")]
        public string CompanyContainer { get; set; }

        [JsonProperty("noOfContainer")]
        public int NoOfContainer { get; set; }

        [JsonProperty("pending")]
        public int Pending { get; set; }

        [JsonProperty("completed")]
        public int Completed { get; set; }

        [JsonProperty("containerNumber")]
        public string ContainerNumber { get; set; }

        [JsonProperty("employeeID")]
        public int EmployeeID { get; set; }

        [JsonProperty("orderContainerID")]
        public int OrderContainerID { get; set; }

        [JsonProperty("checkedIn")]
        public int CheckedIn { get; set; }

        [JsonProperty("checkedOut")]
        public int CheckedOut { get; set; }
    }

    /// <summary>
    /// CheckInStatus here is a bare int. Newtonsoft raises an error if the payload sends an object
    /// under this key. The CheckInStatus class below is a separate shape.
    /// </summary>
    public class CheckedinData
    {
        [JsonProperty("containers")]
        public Containers Containers { get; set; }

        [JsonProperty("checkInStatus")]
        public int CheckInStatus { get; set; }
    }



    /// <summary>
    /// Request body for a container check-in. Newtonsoft writes StartTime in ISO 8601 form and adds
    /// a zone marker only when the value's Kind is Utc or Local.
    /// </summary>
    public class CheckedInRequest
    {
        [JsonProperty("orderID")]
        public int OrderID { get; set; }

        [JsonProperty("orderContainerID")]
        public int OrderContainerID { get; set; }

        [JsonProperty("containerNumber")]
        public string ContainerNumber { get; set; }

        [JsonProperty("noOfContainer")]
        public int NoOfContainer { get; set; }

        [JsonProperty("companyContainerID")]
        public int CompanyContainerID { get; set; }

        [JsonProperty("containerDepartmentID")]
        public int ContainerDepartmentID { get; set; }

        [JsonProperty("startTime")]
        public DateTime StartTime { get; set; }
        /// <summary>
        /// When writing, Newtonsoft emits this key exactly as employeeId. When reading, names match
        /// case-insensitively, so employeeID in a payload would also bind.
        /// </summary>
        [JsonProperty("employeeId")]
        public int EmployeeId { get; set; }
    }

    public class Containers
    {
        [JsonProperty("orderID")]
        public int OrderID { get; set; }

        [JsonProperty("companyContainerID")]
        public int CompanyContainerID { get; set; }

        [JsonProperty("companyContainer")]
        public string CompanyContainer { get; set; }

        [JsonProperty("noOfContainer")]
        public int NoOfContainer { get; set; }

        /// <summary>
        /// These two have no attribute, so Newtonsoft binds them by property name. It matches
        /// pending and completed on read and writes them as Pending and Completed.
        /// </summary>
        public int Pending { get; set; }
        public int Completed { get; set; }

        [JsonProperty("containerNumber")]
        public string ContainerNumber { get; set; }

        [JsonProperty("employeeId")]
        public int EmployeeID { get; set; }

        [JsonProperty("orderContainerID")]
        public int OrderContainerID { get; set; }

        [JsonProperty("checkedIn")]
        public int CheckedIn { get; set; }

        [JsonProperty("checkedOut")]
        public int CheckedOut { get; set; }

        [JsonProperty("departmentName")]
        public string DepartmentName { get; set; }

        [JsonProperty("departmentAddress")]
        public string DepartmentAddress { get; set; }
    }

    /// <summary>
    /// Holds a status id, a numeric operation status and a message text as a response fragment of
    /// its own.
    /// </summary>
    public class CheckInStatus
    {
        [JsonProperty("id")]
        public int Id { get; set; }

        [JsonProperty("operationStatus")]
        public int OperationStatus { get; set; }

        [JsonProperty("statusMessage")]
        public string StatusMessage { get; set; }
    }

    /// <summary>
    /// Extends the CheckedinData shape with a Details block that holds order details and container
    /// items.
    /// </summary>
    public class Data
    {
        [JsonProperty("containers")]
        public Containers Containers { get; set; }

        [JsonProperty("checkInStatus")]
        public int CheckInStatus { get; set; }

        [JsonProperty("details")]
        public Details Details { get; set; }
    }

    /// <summary>
    /// A missing orderDetails key leaves OrderDetails null, and a missing containerItems key leaves
    /// the list null rather than empty.
    /// </summary>
    public class Details
    {
        [JsonProperty("orderDetails")]
        public OrderDetails OrderDetails { get; set; }

        [JsonProperty("containerItems")]
        public List<ContainerItem> ContainerItems { get; set; }
    }

    public class CheckedInResponse
    {
        [JsonProperty("code")]
        public int Code { get; set; }

        [JsonProperty("message")]
        public string Message { get; set; }

        [JsonProperty("data")]
        public Data Data { get; set; }
    }

    /// <summary>
    /// Wraps the check-in state of one item: the item itself plus its list of check-in rows.
    /// </summary>
    public class CheckInDataResponse
    {
        [JsonProperty("code")]
        public int Code { get; set; }

        [JsonProperty("message")]
        public string Message { get; set; }

        [JsonProperty("data")]
        public CheckedInItemData Data { get; set; }
    }

    /// <summary>
    /// Records the check-in moment twice. CheckInTime is raw text, while CheckInDateTime is parsed
    /// into a DateTime, and a null or non-date value there makes Newtonsoft fail the whole read.
    /// </summary>
    public class CheckedInOrderContainer
    {
        [JsonProperty("orderContainerItemID")]
        public int OrderContainerItemID { get; set; }

        [JsonProperty("containerNumber")]
        public string ContainerNumber { get; set; }

        [JsonProperty("isCompleted")]
        public bool IsCompleted { get; set; }

        [JsonProperty("isCheckOut")]
        public bool IsCheckOut { get; set; }

        [JsonProperty("checkInTime")]
        public string CheckInTime { get; set; }

        [JsonProperty("orderCheckInID")]
        public int OrderCheckInID { get; set; }

        [JsonProperty("checkInDateTime")]
        public DateTime CheckInDateTime { get; set; }

        [JsonProperty("note")]
        public string Note { get; set; }

    }

    public class CheckedInItemData
    {
        [JsonProperty("containerItem")]
        public ContainerItem ContainerItem { get; set; }

        [JsonProperty("checkedInOrderContainer")]
        public List<CheckedInOrderContainer> CheckedInOrderContainer { get; set; }
    }

    /// <summary>
    /// Wraps one item's checkout view: the container summary with department and pay type, plus the
    /// item's checkout measurements and times.
    /// </summary>
    public class CheckOutDataResponse
    {
        [JsonProperty("code")]
        public int Code { get; set; }

        [JsonProperty("message")]
        public string Message { get; set; }

        [JsonProperty("data")]
        public CheckOutItemData Data { get; set; }
    }

    /// <summary>
    /// Carries the same counters as Containers1, keyed employeeID, with department name, department
    /// address, pay type id and pay type name added.
    /// </summary>
    public class ContainerItemDetails
    {
        [JsonProperty("orderID")]
        public int OrderID { get; set; }

        [JsonProperty("companyContainerID")]
        public int CompanyContainerID { get; set; }

        [JsonProperty("companyContainer")]
        public string CompanyContainer { get; set; }

        [JsonProperty("noOfContainer")]
        public int NoOfContainer { get; set; }

        [JsonProperty("pending")]
        public int Pending { get; set; }

        [JsonProperty("completed")]
        public int Completed { get; set; }

        [JsonProperty("containerNumber")]
        public string ContainerNumber { get; set; }

        [JsonProperty("employeeID")]
        public int EmployeeID { get; set; }

        [JsonProperty("orderContainerID")]
        public int OrderContainerID { get; set; }

        [JsonProperty("checkedIn")]
        public int CheckedIn { get; set; }

        [JsonProperty("checkedOut")]
        public int CheckedOut { get; set; }

        [JsonProperty("departmentName")]
        public string DepartmentName { get; set; }

        [JsonProperty("departmentAddress")]
        public string DepartmentAddress { get; set; }

        [JsonProperty("payTypeID")]
        public int PayTypeID { get; set; }

        [JsonProperty("payTypeName")]
        public string PayTypeName { get; set; }

    }

    /// <summary>
    /// Measurement types are mixed. Foot is a double and WaitTime an int, but pieces, weight,
    /// pallet and hours arrive as strings, so arithmetic on those fields needs parsing first.
    /// </summary>
    public class ItemCheckoutDetails
    {
        [JsonProperty("containerNumber")]
        public string ContainerNumber { get; set; }

        [JsonProperty("sku")]
        public string Sku { get; set; }

        [JsonProperty("pieces")]
        public string Pieces { get; set; }

        [JsonProperty("foot")]
        public double Foot { get; set; }

        [JsonProperty("weight")]
        public string Weight { get; set; }

        [JsonProperty("pallet")]
        public string Pallet { get; set; }

        [JsonProperty("hours")]
        public string Hours { get; set; }

        /// <summary>
        /// StartTime and EndTime are non-nullable DateTime values. A missing key leaves
        /// DateTime.MinValue, and a JSON null makes Newtonsoft raise an error.
        /// </summary>
        [JsonProperty("startTime")]
        public DateTime StartTime { get; set; }

        [JsonProperty("endTime")]
        public DateTime EndTime { get; set; }

        [JsonProperty("waitTime")]
        public int WaitTime { get; set; }

        [JsonProperty("note")]
        public string Note { get; set; }

        [JsonProperty("orderContainerItemID")]
        public int OrderContainerItemID { get; set; }

        /// <summary>
        /// OrderCheckInID is a string here, while CheckedInOrderContainer holds the same key as an
        /// int.
        /// </summary>
        [JsonProperty("orderCheckInID")]
        public string OrderCheckInID { get; set; }

        [JsonProperty("checkInTime")]
        public string CheckInTime { get; set; }

        [JsonProperty("checkOutTime")]
        public string CheckOutTime { get; set; }

        [JsonProperty("isApproved")]
        public bool IsApproved { get; set; }

        /// <summary>
        /// The only PascalCase key in this file. Reading still binds isCheckedOutByOther because
        /// matching is case-insensitive, but writing emits IsCheckedOutByOther.
        /// </summary>
        [JsonProperty("IsCheckedOutByOther")]
        public bool IsCheckedOutByOther { get; set; }
    }

    public class CheckOutItemData
    {
        [JsonProperty("containerItemDetails")]
        public ContainerItemDetails ContainerItemDetails { get; set; }

        [JsonProperty("itemCheckoutDetails")]
        public ItemCheckoutDetails ItemCheckoutDetails { get; set; }
    }

}
