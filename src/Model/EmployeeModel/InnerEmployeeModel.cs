/*
 * Describes a response that carries employee records, along with the per-employee data a list row
 * binds to. Both classes are plain auto-property holders with no change notification, so edits
 * made after binding do not refresh a view on their own.
 */
using Microsoft.Maui.Controls;
using System;
using System.Collections.ObjectModel;
using System.Net.NetworkInformation;

namespace BELVEVAN.Model.EmployeeModel;

public class InnerEmployeeModel
{
    public int Code { get; set; }

    public string Message { get; set; }

    public ObservableCollection<Employee> Data { get; set; }
}

public class Employee
{
    public int EmployeeID { get; set; }
    public string? FullName { get; set; }
    public string? Email { get; set; }
    public string? Phone { get; set; }
    public string? Location { get; set; }
    public string? UserName { get; set; }
    public bool IsRequestSent { get; set; }

    public int LocationID { get; set; }
    public string? EmployeeStatus { get; set; }
    public string? CheckInTime { get; set; }

    /// <summary>
    /// Reads DateTime.MinValue until it is set, and it is independent of the CheckInTime text
    /// above.
    /// </summary>
    public DateTime CheckInDateTime { get; set; }
    public Command CheckInCheckOutCommand { get; set; }
    public Command ChatCommand { get; set; }
    public Command TextCommand { get; set; }

    public bool IsActionButtonVisible { get; set; }
}
