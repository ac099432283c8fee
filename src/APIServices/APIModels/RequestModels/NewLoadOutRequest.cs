/*
 * Describes a new load-out order: date, company, department, container, feet loaded out, start and
 * end times, a note and an Employee list. UpdateLoadOutRequest reuses most of these fields.
 */
using BELVEVAN.Model.EmployeeModel;
using System;
using System.Collections.Generic;

namespace BELVEVAN.APIServices.APIModels.RequestModels
{
    public class NewLoadOutRequest
    {
        public DateTime OrderDate { get; set; }
        public int CompanyID { get; set; }
        public int DepartmentID { get; set; }
        public int CompanyContainerID { get; set; }
        public string ContainerNumber { get; set; }
        public int FeetLoadedOut { get; set; }
        public DateTime EndDateTime { get; set; }
        public DateTime StartDateTime { get; set; }
        public string Note { get; set; }
        public List<Employee> Employees { get; set; }

    }
}
