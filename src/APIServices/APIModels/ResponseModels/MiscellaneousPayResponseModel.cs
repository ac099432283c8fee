/*
 * Models the miscellaneous pay list: each MiscellaneousPayListData row maps four camel-case JSON
 * keys to customer, date, container and total pay, and adds Index, BoxColor and
 * FrameColorBackGround display fields that notify bound views when set.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace BELVEVAN.APIServices.APIModels.ResponseModels
{
    public class MiscellaneousPayListResponseModel
    {
        [JsonProperty("code")]
        public int Code { get; set; }

        [JsonProperty("message")]
        public string Message { get; set; }

        [JsonProperty("data")]
        public List<MiscellaneousPayListData> Data { get; set; }
    }
    public class MiscellaneousPayListData : BindableObject
    {
        /// <summary>
        /// Colours are held as strings; their format is left to whatever binds them.
        /// </summary>
        private string frameColorBackGround;
        private int index;
        private string boxColor;
        [JsonProperty("customerName")]
        public string CustomerName { get; set; }

        [JsonProperty("orderDate")]
        public string OrderDate { get; set; }

        [JsonProperty("containerNumber")]
        public string ContainerNumber { get; set; }

        /// <summary>
        /// TotalPay is a double, so money values here carry binary floating-point rounding.
        /// </summary>
        [JsonProperty("totalPay")]
        public double TotalPay { get; set; }

        public string FrameColorBackGround
        {
            get { return frameColorBackGround; }
            set { frameColorBackGround = value; OnPropertyChanged("FrameColorBackGround"); }
        }

        public int Index
        {
            get { return index; }
            set { index = value; OnPropertyChanged("Index"); }
        }
        public string BoxColor
        {
            get { return boxColor; }
            set { boxColor = value; OnPropertyChanged("BoxColor"); }
        }
    }
}
