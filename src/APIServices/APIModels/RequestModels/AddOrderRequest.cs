/*
 * Request shape for placing an order: header fields plus a list of OrderItem rows, each naming a
 * container, its department and the count and pieces for it.
 */
using System;
using System.Collections.Generic;

namespace BELVEVAN.APIServices.APIModels.RequestModels
{
    public class AddOrderRequest
    {
        public int OrderID { get; set; }
        public List<OrderItem> Items { get; set; }
        public DateTime OrderDate { get; set; }
        public int CompanyID { get; set; }
        /// <summary>
        /// Nullable, so an order without a department sends null instead of 0.
        /// </summary>
        public int? DepartmentID { get; set; }
        /// <summary>
        /// Times travel as strings while OrderDate is a DateTime, so callers format them
        /// themselves.
        /// </summary>
        public string EndTime { get; set; }
        public string StartTime { get; set; }
        public string Note { get; set; }
        public string ManagerNote { get; set; }
    }
    public class OrderItem
    {
        public int OrderID { get; set; }
        public int OrderContainerID { get; set; }
        public int? CompanyContainerID { get; set; }
        public string CompanyContainer { get; set; }
        public int ContainerDepartmentID { get; set; }
        public string ContainerDepartment { get; set; }
        public int Count { get; set; }
        public int Pieces { get; set; }
    }
}
