/*
 * Dashboard reply: a code and message around a DashboardData that holds one SummaryDetails and a
 * list of Order items. Each order can carry a structured department address. Every JSON key is
 * fixed by a JsonProperty attribute except Closingbalance, which is a notifying property with a
 * preset value.
 */
using BELVEVAN.Model;
using Microsoft.Maui.Controls;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace BELVEVAN.APIServices.APIModels.ResponseModels
{
    public class DashboardResponse
    {
        [JsonProperty("code")]
        public int Code { get; set; }

        [JsonProperty("message")]
        public string Message { get; set; }

        [JsonProperty("data")]
        public DashboardData Data { get; set; }
    }

    /// <summary>
    /// Earnings and available jobs arrive as strings and are kept as received, while order counters
    /// are ints; a missing counter key leaves 0.
    /// </summary>
    public class SummaryDetails : BindableObject
    {
        [JsonProperty("recentEarning")]
        public string RecentEarning { get; set; }

        [JsonProperty("weeklyEarning")]
        public string WeeklyEarning { get; set; }

        [JsonProperty("availableJobs")]
        public string AvailableJobs { get; set; }

        /// <summary>
        /// Starts at 101 until set; it has no JsonProperty attribute, so a payload key is matched
        /// by property name, and if none matches the preset stays. Its setter raises
        /// PropertyChanged, unlike every other property in this class.
        /// </summary>
        private double closingbalance = 101;

        public double Closingbalance
        {
            get => closingbalance;
            set
            {
                closingbalance = value;
                OnPropertyChanged(nameof(Closingbalance));
            }
        }

        [JsonProperty("totalOrders")]
        public int TotalOrders { get; set; }

        [JsonProperty("inProgress")]
        public int InProgress { get; set; }

        [JsonProperty("completed")]
        public int Completed { get; set; }

        [JsonProperty("cancelledMissed")]
        public int CancelledMissed { get; set; }

        [JsonProperty("approved")]
        public int Approved { get; set; }

        [JsonProperty("unassigned")]
        public int Unassigned { get; set; }

        [JsonProperty("unaccepted")]
        public int Unaccepted { get; set; }

        [JsonProperty("pending")]
        public int Pending { get; set; }
    }

    /// <summary>
    /// Either member is null when its key is absent, so check SummaryDetails and Orders before use.
    /// </summary>
    public class DashboardData    {
        [JsonProperty("summaryDetails")]
        public SummaryDetails SummaryDetails { get; set; }

        [JsonProperty("orders")]
        public List<Order> Orders { get; set; }
    }

    /// <summary>
    /// Dates and times are strings, not DateTime, so Json.NET stores the text as sent without
    /// parsing; IsAccepted and IsDeleteAllowed default to false when their keys are missing.
    /// </summary>
    public class Order
    {
        [JsonProperty("orderID")]
        public int OrderID { get; set; }

        [JsonProperty("companyID")]
        public int CompanyID { get; set; }

        [JsonProperty("containers")]
        public int Containers { get; set; }

        [JsonProperty("status")]
        public string Status { get; set; }

        [JsonProperty("company")]
        public string Company { get; set; }

        [JsonProperty("startTime")]
        public string StartTime { get; set; }

        [JsonProperty("endTime")]
        public string EndTime { get; set; }

        [JsonProperty("orderDate")]
        public string OrderDate { get; set; }

        [JsonProperty("locationID")]
        public int LocationID { get; set; }

        [JsonProperty("employeeID")]
        public int EmployeeID { get; set; }

        [JsonProperty("isAccepted")]
        public bool IsAccepted { get; set; }

        [JsonProperty("isDeleteAllowed")]
        public bool IsDeleteAllowed { get; set; }

        [JsonProperty("departmentName")]
        public string DepartmentName { get; set; }

        /// <summary>
        /// DepartmentAddress is one string while DepartmentAddressDetails holds the split parts
        /// plus its own Text; they come from separate keys and neither is built from the other.
        /// </summary>
        [JsonProperty("departmentAddress")]
        public string DepartmentAddress { get; set; }

        [JsonProperty("departmentAddressDetails")]
        public DepartmentAddressDetails DepartmentAddressDetails { get; set; }
    }

    public class DepartmentAddressDetails
    {
        [JsonProperty("street")]
        public string Street { get; set; }

        [JsonProperty("postalCode")]
        public string PostalCode { get; set; }

        [JsonProperty("city")]
        public string City { get; set; }

        [JsonProperty("country")]
        public string Country { get; set; }

        [JsonProperty("state")]
        public string State { get; set; }

        [JsonProperty("text")]
        public string Text { get; set; }
    }

}
