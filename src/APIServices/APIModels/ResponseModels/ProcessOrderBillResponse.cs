using System.Collections.Generic;

namespace BELVEVAN.APIServices.APIModels.ResponseModels
{
    public class ProcessOrderBillResponse
    {
        public int code { get; set; }
        public string message { get; set; }
        /// <summary>
        /// data is a list of integers; an empty list is valid JSON and is kept as empty.
        /// </summary>
        public List<int> data { get; set; }
    }
}
