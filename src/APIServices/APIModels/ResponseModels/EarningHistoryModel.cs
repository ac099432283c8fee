/*
 * Describes the earning-history response: a status code, a message and a list of EarnDatum
 * records, one per earning line. Only the envelope carries JsonProperty names. EarnDatum
 * properties rely on Newtonsoft's default matching by property name, which ignores case when
 * reading.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace BELVEVAN.APIServices.APIModels.ResponseModels
{
    public class EarningHistoryModel
    {
        [JsonProperty("code")]
        public int Code { get; set; }

        [JsonProperty("message")]
        public string Message { get; set; }

        [JsonProperty("data")]
        public List<EarnDatum> Data { get; set; }
    }

    public class EarnDatum
    {
        public string CustomerName { get; set; }
        /// <summary>
        /// OrderDate is a non-nullable DateTime, so it stays DateTime.MinValue when the key is
        /// absent.
        /// </summary>
        public DateTime OrderDate { get; set; }
        public string Size { get; set; }
        public string CompanyName { get; set; }
        /// <summary>
        /// Money, counts and rates are all doubles, so sums over many records can carry binary
        /// rounding error.
        /// </summary>
        public double MiscellaneousEarning { get; set; }
        public double Pieces { get; set; }
        public string ActualCheckoutTime { get; set; }
        public double MiscPay { get; set; }
        public double FlatRate { get; set; }
        public int OrderID { get; set; }
        public double WaitTime { get; set; }
        public int OrderCheckinID { get; set; }
        public double PieceBonus { get; set; }
        public double SkuBonus { get; set; }
        public double WaitTimePay { get; set; }
        public double NumberofSKU { get; set; }
        /// <summary>
        /// TotalPay is taken as received and is not computed here from the bonus, wait-time or rate
        /// fields.
        /// </summary>
        public double TotalPay { get; set; }
        public string ContainerNumber { get; set; }
        public double PayRate { get; set; }
        public string ActualCheckOutTime { get; set; }
        public double PerWeight { get; set; }
        public double PerPallet { get; set; }
        public double PerHour { get; set; }
        public double Weight { get; set; }
        public double Pallet { get; set; }
        public double Hours { get; set; }
    }
}
