/*
 * Describes one checked-in employee as read from JSON by Newtonsoft, each property filled from the
 * camelCase key named in its attribute.
 */
using Newtonsoft.Json;

namespace BELVEVAN.Model.EmployeeModel
{
    public class CheckedInEmployee
    {
        [JsonProperty("employeeId")]
        public int EmployeeId { get; set; }

        [JsonProperty("employeeName")]
        public string EmployeeName { get; set; }

        [JsonProperty("phone")]
        public string Phone { get; set; }

        [JsonProperty("containerNumber")]
        public string ContainerNumber { get; set; }

        [JsonProperty("email")]
        public string Email { get; set; }

        [JsonProperty("orderContainerItemID")]
        public int OrderContainerItemID { get; set; }

        /// <summary>
        /// Unlike the properties above, this has no JsonProperty mapping; it holds a Command that a
        /// bound view can run for this employee.
        /// </summary>
        public Command JoinCommand { get; set; }
    }
}
