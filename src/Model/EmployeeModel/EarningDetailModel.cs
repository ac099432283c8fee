/*
 * Carries one earnings line (order, container, pay parts and rates) as plain auto-properties with
 * no change notification, so values must be set before the item is bound. Most amounts are
 * preformatted strings, while RecentPay is a double and OrderDateType holds a DateTime next to the
 * OrderDate text.
 */
namespace BELVEVAN.Model.EmployeeModel
{
    public class EarningDetailModel
    {
        public string CustomerName { get; set; }
        public string OrderDate { get; set; }
        public DateTime OrderDateType { get; set; }
        public string Size { get; set; }
        public string CompanyName { get; set; }
        public string Pieces { get; set; }
        /// <summary>
        /// ActualCheckoutTime and ActualCheckOutTime, further down, are two distinct properties
        /// that differ only in letter case; setting one leaves the other unchanged.
        /// </summary>
        public string ActualCheckoutTime { get; set; }
        public string MiscPay { get; set; }
        public string FlatRate { get; set; }
        public int OrderID { get; set; }
        public string WaitTime { get; set; }
        public int OrderCheckinID { get; set; }
        public string PieceBonus { get; set; }
        public string SkuBonus { get; set; }
        public string WaitTimePay { get; set; }
        public string NumberofSKU { get; set; }
        public string TotalPay { get; set; }
        public double RecentPay { get; set; }
        public string ContainerNumber { get; set; }
        public string PayRate { get; set; }
        public string ActualCheckOutTime { get; set; }
        public string PerWeight { get; set; }
        public string PerPallet { get; set; }
        public string PerHour { get; set; }
        public string Weight { get; set; }
        public string Pallet { get; set; }
        public string Hours { get; set; }
        public Command ViewOrderCommand { get; set; }
    }
}
