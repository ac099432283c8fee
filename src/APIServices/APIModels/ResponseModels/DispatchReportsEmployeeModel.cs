/*
 * Holds one employee row of a dispatch report as plain integer and string properties, with no
 * behaviour.
 */
namespace BELVEVAN.APIServices.APIModels.ResponseModels
{
    public class DispatchReportsEmployeeModel
    {
         public int employeeId { get; set; }
         public string employeeName { get; set; }
        public int orderAssignmentRequestID { get; set; }
        public int orderRequestStatus { get; set; }
        public int checkOutOrder { get; set; }
    }
}
