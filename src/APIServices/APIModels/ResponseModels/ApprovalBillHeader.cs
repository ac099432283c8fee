/*
 * Wraps a BillingOrderData row as an ApprovalBillHeader by copying its fields one by one into the
 * derived type. The parameterless constructor leaves every inherited field at its default.
 */
namespace BELVEVAN.APIServices.APIModels.ResponseModels
{
    /// <summary>
    /// A billing order as the approvals list holds it: the BillingOrderData row of
    /// GetLoadFilteredBillingData, copied so the list is a List&lt;ApprovalBillHeader&gt;.
    /// </summary>
    public class ApprovalBillHeader : BillingOrderData
    {
        public ApprovalBillHeader()
        {
        }

        /// <summary>
        /// Only the properties assigned below are taken from order; any other inherited member
        /// keeps its default. A null order throws at the first read, before anything is copied.
        /// </summary>
        public ApprovalBillHeader(BillingOrderData order)
        {
            OrderID = order.OrderID;
            CompanyID = order.CompanyID;
            Containers = order.Containers;
            Status = order.Status;
            BillingType = order.BillingType;
            Company = order.Company;
            StartTime = order.StartTime;
            EndTime = order.EndTime;
            OrderDate = order.OrderDate;
            LocationID = order.LocationID;
            EmployeeID = order.EmployeeID;
            IsAccepted = order.IsAccepted;
            Locations = order.Locations;
            DepartmentName = order.DepartmentName;
            DepartmentAddress = order.DepartmentAddress;
            DepartmentStreet = order.DepartmentStreet;
            DepartmentPostalCode = order.DepartmentPostalCode;
            DepartmentCity = order.DepartmentCity;
            DepartmentCountry = order.DepartmentCountry;
            DepartmentState = order.DepartmentState;
            DepartmentText = order.DepartmentText;
            IsBillable = order.IsBillable;
            IsPayable = order.IsPayable;
        }
    }
}
