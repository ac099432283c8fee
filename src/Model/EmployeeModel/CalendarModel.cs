/*
 * Holds a numeric value, an optional name and a start and end date.
 */
using System;

namespace BELVEVAN.Model.EmployeeModel
{
    public class CalendarModel
    {
        public int Value { get; set; }
        public string? Name { get; set; }
        public DateTime startDate { get; set; }
        public DateTime endDate { get; set; }
    }
}
