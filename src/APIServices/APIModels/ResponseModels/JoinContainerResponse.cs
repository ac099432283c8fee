/*
 * Models joining a container: JoinContainerRequest holds the order, item, container count,
 * container, employee and start time of a join, and JoinContainerResponse returns Containers data
 * with an integer JoinContainerStatus.
 */
using System;

namespace BELVEVAN.APIServices.APIModels.ResponseModels
{
    public class JoinContainerResponse
    {
        public int Code { get; set; }
        public string Message { get; set; }
        public JoinContainerData Data { get; set; }
    }
    public class JoinContainerData
    {
        public Containers Containers { get; set; }
        public int JoinContainerStatus { get; set; }
    }
    public class JoinContainerRequest
    {
        public int OrderID { get; set; }
        public int OrderContainerItemId { get; set; }
        public int NoOfContainer { get; set; }
        public int CompanyContainerID { get; set; }
        /// <summary>
        /// Unlike the string times on the reply models, StartTime is a DateTime.
        /// </summary>
        public DateTime StartTime { get; set; }
        public int EmployeeId { get; set; }
    }
}
