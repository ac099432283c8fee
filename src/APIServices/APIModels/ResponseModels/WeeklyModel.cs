/*
 * Weekly pay rows and their reply. WeeklyResponse lists WeeklyModel, whose TotalPay is a string;
 * WeeklyData carries the same fields with an int totalPay.
 */
using System.Collections.Generic;

namespace BELVEVAN.APIServices.APIModels.ResponseModels
{
    public class WeeklyModel
    {
        public string OrderDate { get; set; }
        public string CustomerName { get; set; }
        public string ContainerNumber { get; set; }
        /// <summary>
        /// Stored as text, so totals need parsing before any arithmetic.
        /// </summary>
        public string TotalPay { get; set; }
    }

    public class WeeklyData
    {
        public string orderDate { get; set; }
        public string customerName { get; set; }
        public string containerNumber { get; set; }
        public int totalPay { get; set; }
    }

    public class WeeklyResponse
    {
        public int Code { get; set; }
        public string Message { get; set; }

        public List<WeeklyModel> Data { get; set; }
    }
}
