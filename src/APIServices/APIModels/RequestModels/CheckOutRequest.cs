/*
 * Check-out submission for one check-in. Times are sent as DateTime, while measures such as
 * Pieces, Weight, Pallet and Hours are strings.
 */
using System;

namespace BELVEVAN.APIServices.APIModels.RequestModels
{
    public class CheckOutRequest
    {
        public string SKU { get; set; }
        public string Pieces { get; set; }
        /// <summary>
        /// The only fractional numeric field; the other measures are strings.
        /// </summary>
        public double Foot { get; set; }
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
        public string WaitTime { get; set; }
        public string Weight { get; set; }
        public string Pallet { get; set; }
        public string Hours { get; set; }
        public string Note { get; set; }
        public string OrderCheckInID { get; set; }
        public int EmployeeId { get; set; }
    }
}
