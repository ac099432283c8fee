/*
 * Defines a registration result and the approved-orders dashboard response. The dashboard data
 * pairs a SummaryDetailsUpdated block of per-status order counts with a list of OrderUpdated rows.
 * Each row identifies an order, its container and item, its schedule strings, customer and
 * department. Every row also carries approval flags and three MAUI Command properties, so one type
 * holds both the payload fields and the row actions.
 */
using System.Collections.Generic;

namespace BELVEVAN.APIServices.APIModels.ResponseModels
{
    /// <summary>
    /// Has no JsonProperty attributes. With Newtonsoft, case-insensitive reading still binds code,
    /// message and data to these PascalCase names.
    /// </summary>
    public class ApplicantRegistrationResponseModel
    {
        public int Code { get; set; }
        public string Message { get; set; } 
        /// <summary>
        /// Typed object, so the data value is kept without a fixed shape and must be inspected
        /// before use.
        /// </summary>
        public object Data { get; set; } 
    }


    public class ApprovedOrderResponse
    {
        [Newtonsoft.Json.JsonProperty("code")]
        public int Code { get; set; }

        [Newtonsoft.Json.JsonProperty("message")]
        public string Message { get; set; }

        [Newtonsoft.Json.JsonProperty("data")]
        public DashboardDataUpdated Data { get; set; }
    }

    public class DashboardDataUpdated
    {
        [Newtonsoft.Json.JsonProperty("summaryDetails")]
        public SummaryDetailsUpdated SummaryDetails { get; set; }

        [Newtonsoft.Json.JsonProperty("orders")]
        public List<OrderUpdated> Orders { get; set; }
    }

    /// <summary>
    /// Each counter is an independent int read from the payload. Nothing here derives TotalOrders
    /// or checks it against the other counts.
    /// </summary>
    public class SummaryDetailsUpdated
    {
        [Newtonsoft.Json.JsonProperty("totalOrders")]
        public int TotalOrders { get; set; }

        [Newtonsoft.Json.JsonProperty("unassigned")]
        public int Unassigned { get; set; }

        [Newtonsoft.Json.JsonProperty("unaccepted")]
        public int Unaccepted { get; set; }

        [Newtonsoft.Json.JsonProperty("inProgress")]
        public int InProgress { get; set; }

        [Newtonsoft.Json.JsonProperty("completed")]
        public int Completed { get; set; }

        [Newtonsoft.Json.JsonProperty("approved")]
        public int Approved { get; set; }

        [Newtonsoft.Json.JsonProperty("pending")]
        public int Pending { get; set; }

        [Newtonsoft.Json.JsonProperty("cancelledMissed")]
        public int CancelledMissed { get; set; }
    }

    public class OrderUpdated
    {
        [Newtonsoft.Json.JsonProperty("orderID")]
        public int OrderID { get; set; }

        [Newtonsoft.Json.JsonProperty("companyContainerID")]
        public int CompanyContainerID { get; set; }

        [Newtonsoft.Json.JsonProperty("companyContainer")]
        public string CompanyContainer { get; set; }

        [Newtonsoft.Json.JsonProperty("containerNumber")]
        public string ContainerNumber { get; set; }

        /// <summary>
        /// Schedule times stay strings, so ordering rows by time needs parsing first.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("scheduledStartTime")]
        public string ScheduledStartTime { get; set; }

        [Newtonsoft.Json.JsonProperty("scheduledEndTime")]
        public string ScheduledEndTime { get; set; }

        [Newtonsoft.Json.JsonProperty("orderContainerID")]
        public int OrderContainerID { get; set; }

        [Newtonsoft.Json.JsonProperty("orderContainerItemID")]
        public int OrderContainerItemID { get; set; }

        /// <summary>
        /// Declared string?, so nullable analysis requires readers to handle a missing customer
        /// name.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("customer")]
        public string? Customer { get; set; }

        [Newtonsoft.Json.JsonProperty("department")]
        public string Department { get; set; }

        /// <summary>
        /// IsApproved and IsApproveButtonVisible are separate payload flags. Nothing here ties them
        /// together, so a row can show the button for an approved order if the payload says so.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("isApproved")]
        public bool IsApproved { get; set; }

        [Newtonsoft.Json.JsonProperty("isApproveButtonVisible")]
        public bool IsApproveButtonVisible { get; set; }

        /// <summary>
        /// These Command members sit beside the data fields, giving each row its own actions for
        /// detail view, approval and inner data.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("viewContainerDetailCommand")]
        public Microsoft.Maui.Controls.Command ViewContainerDetailCommand { get; set; }

        [Newtonsoft.Json.JsonProperty("approveContainerOrderCommand")]
        public Microsoft.Maui.Controls.Command ApproveContainerOrderCommand { get; set; }

        [Newtonsoft.Json.JsonProperty("viewInnerDataCommand")]
        public Microsoft.Maui.Controls.Command ViewInnerDataCommand { get; set; }
    }
}
