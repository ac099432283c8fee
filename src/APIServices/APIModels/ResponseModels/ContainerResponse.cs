/*
 * Defines the API reply shapes for company containers and departments. Each reply wrapper carries
 * a numeric code, a message and a data list. The item types Container and Departments add UI-only
 * icon flags on top of the server fields. Both derive from BindableObject, but only their flag
 * properties raise change notifications. Every other field is a plain auto-property that a bound
 * view reads once and does not see updated.
 */
using System.Collections.Generic;

using Microsoft.Maui.Controls;

namespace BELVEVAN.APIServices.APIModels.ResponseModels
{
    /// <summary>
    /// Plain auto-properties here raise no PropertyChanged, so changing a rate or a name after the
    /// item is bound leaves the view showing the old value; only IsDeleteIconVisible notifies.
    /// </summary>
    public class Container : BindableObject
    {

        public int companyContainerId { get; set; }
        public int companyId { get; set; }
        public string name { get; set; }
        public double payRate { get; set; }
        public double billRate { get; set; }
        public double payPerPiece { get; set; }
        public double payPerFoot { get; set; }
        public double billPerPiece { get; set; }
        public double billPerFoot { get; set; }
        public bool isActive { get; set; }
        public string company { get; set; }

        // Adding the custom bool property
        private bool isDeleteIconVisible = true;
        /// <summary>
        /// Starts true, so every container shows its delete icon until code sets this to false; the
        /// setter raises PropertyChanged on every assignment, even when the value is unchanged.
        /// </summary>
        public bool IsDeleteIconVisible
        {
            get => isDeleteIconVisible;
            set
            {
                isDeleteIconVisible = value;
                OnPropertyChanged(nameof(IsDeleteIconVisible)); // Notify the UI of the change
            }
        }
    }

    public class CompanyContainerListResponse
    {
        public int code { get; set; }
        public string message { get; set; }
        public IList<CompanyContainersList> data { get; set; }
    }

    public class CompanyDepartmentListResponse
    {
        public int code { get; set; }
        public string message { get; set; }
        public IList<DepartmentList> data { get; set; }
    }

    public class CompanyDepartmentResponseModel
    {
        public int code { get; set; }
        public string message { get; set; }
        public List<Departments> data { get; set; }
    }

    /// <summary>
    /// The two flags below are independent and both start true, so a new department shows both
    /// icons until code hides either one; the server fields above do not notify.
    /// </summary>
    public class Departments : BindableObject
    {

        public string name { get; set; }
        public int departmentID { get; set; }
        public int companyID { get; set; }
        public string company { get; set; }
        public string email { get; set; }
        public string phone { get; set; }
        public string stateName { get; set; }
        public string countryName { get; set; }
        public bool isActive { get; set; }
        public int locationID { get; set; }

        // Adding the custom bool property
        private bool isEditIconVisible = true;
        public bool IsEditIconVisible
        {
            get => isEditIconVisible;
            set
            {
                isEditIconVisible = value;
                OnPropertyChanged(nameof(IsEditIconVisible)); // Notify the UI of the change
            }
        }

        private bool isvisibleDeleteIcon = true;
        public bool IsvisibleDeleteIcon
        {
            get => isvisibleDeleteIcon;
            set
            {
                isvisibleDeleteIcon = value;
                OnPropertyChanged(nameof(IsvisibleDeleteIcon)); // Notify the UI of the change
            }
        }
    }
}
