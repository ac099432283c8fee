/*
 * Holds the order history reply: HistoryResponse wraps a status code and message around
 * HistoryWithCount, which pairs a TotalRows figure with a list of HistoryData rows.
 */
using System.Collections.Generic;

namespace BELVEVAN.APIServices.APIModels.ResponseModels
{
    public class HistoryResponse
    {
        public int Code { get; set; }
        public string Message { get; set; }
        public HistoryWithCount Data { get; set; }
    }
    public class HistoryWithCount
    {
        /// <summary>
        /// TotalRows is kept apart from the Orders list, and nothing in these types keeps it equal
        /// to Orders.Count.
        /// </summary>
        public int TotalRows { get; set; }
        public List<HistoryData> Orders { get; set; }
    }
    public class HistoryData
    {
        public int ID { get; set; }
        public int OrderID { get; set; }
        public int CompanyID { get; set; }
        public int Containers { get; set; }
        public string Status { get; set; }
        public string Company { get; set; }
        public string StartTime { get; set; }
        public string EndTime { get; set; }
        public string OrderDate { get; set; }
        public int LocationID { get; set; }
        public int EmployeeID { get; set; }
        public bool IsAccepted { get; set; }
        /// <summary>
        /// The two Command properties sit beside the data fields so each history row can carry its
        /// own actions; nothing in this type sets them.
        /// </summary>
        public Command ViewEmployeeCommand { get; set; }
        public Command ViewDetailsCommand { get; set; }
    }
}
