/*
 * Models the order check-in reply: OrderCheckInReseponseModel carries a code, a message and
 * CheckInData, which pairs one OrderDetails header with a list of ContainerItem rows. Every
 * property is tied to a camel-case JSON key through JsonProperty, so renaming a C# property leaves
 * the wire name unchanged, while editing the key string breaks the mapping. The header and each
 * container item carry their own EmployeeID, and each item repeats OrderID.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace BELVEVAN.APIServices.APIModels.ResponseModels
{
    public class OrderCheckInReseponseModel
    {
        [JsonProperty("code")]
        public int Code { get; set; }

        [JsonProperty("message")]
        public string Message { get; set; }

        [JsonProperty("data")]
        public CheckInData Data { get; set; }
    }
    public class OrderDetails
    {
        [JsonProperty("orderID")]
        public int OrderID { get; set; }

        [JsonProperty("customer")]
        public string Customer { get; set; }

        [JsonProperty("companyID")]
        public int CompanyID { get; set; }

        [JsonProperty("department")]
        public string Department { get; set; }

        [JsonProperty("departmentID")]
        public int DepartmentID { get; set; }

        [JsonProperty("orderDate")]
        public string OrderDate { get; set; }

        [JsonProperty("startTime")]
        public string StartTime { get; set; }

        [JsonProperty("endTime")]
        public string EndTime { get; set; }

        [JsonProperty("status")]
        public string Status { get; set; }

        [JsonProperty("fullAddress")]
        public string FullAddress { get; set; }

        [JsonProperty("employeeID")]
        public int EmployeeID { get; set; }
    }
    /// <summary>
    /// Counts such as NoOfContainer, Pending, Completed, CheckedIn, CheckedOut and
    /// ContainerCompleted are separate integers; nothing here checks that they agree with one
    /// another.
    /// </summary>
    public class ContainerItem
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

        [JsonProperty("containerCompleted")]
        public int ContainerCompleted { get; set; }

        [JsonProperty("departmentName")]
        public string DepartmentName { get; set; }

        [JsonProperty("departmentAddress")]
        public string DepartmentAddress { get; set; }

        /// <summary>
        /// An item holds its own department name, address and container department fields, separate
        /// from the Department and DepartmentID on OrderDetails.
        /// </summary>
        [JsonProperty("containerDepartment")]
        public string ContainerDepartment { get; set; }

        [JsonProperty("containerDepartmentID")]
        public int ContainerDepartmentID { get; set; }
    }
    public class CheckInData
    {
        [JsonProperty("orderDetails")]
        public OrderDetails OrderDetails { get; set; }

        /// <summary>
        /// Stays null when the key is missing from the reply, so check it before iterating.
        /// </summary>
        [JsonProperty("containerItems")]
        public List<ContainerItem> ContainerItems { get; set; }
    }

}
