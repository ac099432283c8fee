/*
 * Carries one container item's update: number, SKU, measures, pay type, hours, times, wait,
 * check-in and check-out, note, approval flag, and the order, check-in, status, company container
 * and department IDs. IBranchAdminDashboardServices.UpdateContainerItem takes it.
 */
using System;

namespace BELVEVAN.APIServices.APIModels.RequestModels
{
    public class UpdateContainerRequest
    {
        public string ContainerNumber { get; set; }
        public int Sku { get; set; }
        public string Pieces { get; set; }
        public double Foot { get; set; }
        public string Weight { get; set; }
        public string Pallet { get; set; }
        public string PayType { get; set; }
        public string Hours { get; set; }
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
        public int WaitTime { get; set; }
        /// <summary>
        /// Check-in and check-out are split into separate date and time strings, unlike the
        /// DateTime StartTime and EndTime.
        /// </summary>
        public string CheckInTime { get; set; }
        public string CheckInDate { get; set; }
        public string CheckOutDate { get; set; }
        public string Note { get; set; }
        public bool IsApproved { get; set; }
        public string CheckOutTime { get; set; }
        public int OrderContainerItemID { get; set; }
        public int OrderCheckInID { get; set; }
        public int OrderID { get; set; }
        public int OrderStatusID { get; set; }
        public int CompanyContainerID { get; set; }
        public int ContainerDepartmentID { get; set; }
    }
}
