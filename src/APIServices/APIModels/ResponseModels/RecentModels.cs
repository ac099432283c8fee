/*
 * Models the recent pay reply: a code and message with a list of RecentData rows, each giving an
 * order's date, customer and container, and its pay split into container pay, bonuses, rate-based
 * amounts, wages, wait time and miscellaneous pay.
 */
using System.Collections.Generic;

namespace BELVEVAN.APIServices.APIModels.ResponseModels
{
    public class RecentModel
    {
        public int Code { get; set; }
        public string Message { get; set; }
        public List<RecentData> Data { get; set; }
    }

    public class RecentData
    {
        public string OrderDate { get; set; }
        public string CustomerName { get; set; }
        public string ContainerNumber { get; set; }
        public double ContainerPay { get; set; }
        public double SkuBonus { get; set; }
        public double PieceBonus { get; set; }
        public double PerPallet { get; set; }
        public double PerHour { get; set; }
        public double PerWeight { get; set; }
        public double AdditionalWage { get; set; }
        public double WaitTimePay { get; set; }
        public double MiscPay { get; set; }
        /// <summary>
        /// TotalPay arrives as its own value and is not summed from the parts here.
        /// </summary>
        public double TotalPay { get; set; }
    }
}
