/*
 * History view reply: container rows with scheduled times in both string and DateTime form and two
 * command slots, plus order data.
 */
using Microsoft.Maui.Controls;
using System;
using System.Collections.Generic;

namespace BELVEVAN.APIServices.APIModels.ResponseModels
{
    public class ViewScreenDataResponse
    {
        public int Code { get; set; }
        public string Message { get; set; }
        public HistoryViewData Data { get; set; }
    }
    /// <summary>
    /// Like CustomerContainerDetails, but without the check-in, check-out, IsView or department
    /// fields.
    /// </summary>
    public class ContainerDetails
    {
        public int OrderID { get; set; }
        public int CompanyContainerID { get; set; }
        public string CompanyContainer { get; set; }
        public string ContainerNumber { get; set; }
        public string ScheduledStartTime { get; set; }
        public string ScheduledEndTime { get; set; }
        public int OrderContainerID { get; set; }
        public int OrderContainerItemID { get; set; }
        /// <summary>
        /// These mirror the string times above, and nothing keeps the two forms in step.
        /// </summary>
        public DateTime ScheduledStartDateTime { get; set; }
        public DateTime ScheduledEndDateTime { get; set; }
        /// <summary>
        /// Not assigned in this file, so both start null.
        /// </summary>
        public Command ViewCommand { get; set; }
        public Command ViewInnerDataCommand { get; set; }
    }
    public class HistoryViewData
    {
        public List<ContainerDetails> ContainerDetails { get; set; }
        public OrderData OrderData { get; set; }
    }
}
