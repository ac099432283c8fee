/*
 * Customer view of an order: a list of container rows plus order data. Each row keeps its
 * scheduled times both as strings and as DateTime values, holds check-in and check-out times as
 * strings, and has two Command slots.
 */
using Microsoft.Maui.Controls;
using System;
using System.Collections.Generic;

namespace BELVEVAN.APIServices.APIModels.ResponseModels
{
    public class ViewCustomerDataResponse
    {
        public int Code { get; set; }
        public string Message { get; set; }
        public CustomerDataDeatils Data { get; set; }
    }
    public class CustomerDataDeatils
    {
        public List<CustomerContainerDetails> ContainerDetails { get; set; }
        public CustomerOrderData OrderData { get; set; }
    }
    public class CustomerContainerDetails
    {
        public int OrderID { get; set; }
        public int CompanyContainerID { get; set; }
        public string CompanyContainer { get; set; }
        public string ContainerNumber { get; set; }
        public string ScheduledStartTime { get; set; }
        public string ScheduledEndTime { get; set; }
        public int OrderContainerID { get; set; }
        public int OrderContainerItemID { get; set; }
        public string CheckInTime { get; set; }
        public string CheckOutTime { get; set; }
        /// <summary>
        /// Parallel to the string times above; nothing here keeps the two forms in agreement.
        /// </summary>
        public DateTime ScheduledStartDateTime { get; set; }
        public DateTime ScheduledEndDateTime { get; set; }
        /// <summary>
        /// A plain flag on a non-bindable class, so changing it does not notify a bound view.
        /// </summary>
        public bool IsView { get; set; }
        public Command ViewOrderCommand { get; set; }
        public Command ViewInnerCommand { get; set; }
        public string ContainerDepartment { get; set; }
    }
}
