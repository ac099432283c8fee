/*
 * Models the reason list reply: a code and message with a data object whose single list x holds
 * Reason entries, each carrying a reason and a sub-reason with their IDs, flags and a created
 * date.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace BELVEVAN.APIServices.APIModels.ResponseModels
{
    public class ReasonAndSubReasonResponse
    {
        [JsonProperty("code")]
        public int Code { get; set; }

        [JsonProperty("message")]
        public string Message { get; set; }

        public Data2 data { get; set; }
    }
    public class Data2
    {
        public List<Reason> x { get; set; }
    }

    public class Reason
    {
        public int reasonId { get; set; }
        public string reason { get; set; }
        public string OrderId { get; set; }
        public bool isActive { get; set; }
        public bool isChecked { get; set; }
        public DateTime createdDate { get; set; }
        public int subReasonId { get; set; }
        public string subReason { get; set; }
        /// <summary>
        /// Typed as object, so any JSON shape is accepted here and callers must inspect its runtime
        /// type before use.
        /// </summary>
        public object reasons { get; set; }
    }
}
