/*
 * Defines reply and item shapes for company lists, load-out order data, completed order details,
 * container images and the per-container rows of an order. JsonProperty attributes bind each
 * property to a fixed lower camel case key, so renaming a property leaves deserialization
 * unchanged. ContainerModel is the one bindable type here. Its names, counts and state flags raise
 * PropertyChanged so a bound row refreshes; its other fields stay as deserialized or assigned.
 */
using Microsoft.Maui.Controls;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace BELVEVAN.APIServices.APIModels.ResponseModels
{
    /// <summary>
    /// Companies and employees can arrive in three places: Data and Employees at the top level, and
    /// Data1 with its own lists. Each is filled only from its own key, so a reply that sends just
    /// one leaves the others null.
    /// </summary>
    public class CompanyResponse
    {
        [JsonProperty("code")]
        public int Code { get; set; }

        [JsonProperty("message")]
        public string Message { get; set; }

        [JsonProperty("data")]
        public List<CompaniesList> Data { get; set; }

        [JsonProperty("employees")]
        public List<Model.EmployeeModel.Employee> Employees { get; set; }

        [JsonProperty("data1")]
        public CompanyResponseData Data1 { get; set; }
    }
    /// <summary>
    /// Same code and message as CompanyResponse, but data must be a single JSON object, not an
    /// array.
    /// </summary>
    public class CompanyResponseLoadOut
    {
        [JsonProperty("code")]
        public int Code { get; set; }

        [JsonProperty("message")]
        public string Message { get; set; }

        [JsonProperty("data")]
        public CompanyResponseData Data { get; set; }
    }
    public class CompanyResponseData
    {
        [JsonProperty("employees")]
        public List<BELVEVAN.Model.EmployeeModel.Employee> Employees { get; set; }

        [JsonProperty("companies")]
        public List<CompaniesList> Companies { get; set; }
    }

    public class LoadOutEmployeesList
    {
        [JsonProperty("employeeID")]
        public int EmployeeID { get; set; }

        [JsonProperty("fullName")]
        public string FullName { get; set; }

        [JsonProperty("notes")]
        public string Notes { get; set; }

        [JsonProperty("isDb")]
        public bool IsDb { get; set; }
    }

    /// <summary>
    /// Four independent lists; a key absent from the JSON leaves its list null rather than empty,
    /// so check each one before iterating.
    /// </summary>
    public class OutOrderData
    {
        [JsonProperty("loadOutEmployeesList")]
        public List<LoadOutEmployeesList> LoadOutEmployeesList { get; set; }

        [JsonProperty("departmentsList")]
        public List<DepartmentList> DepartmentsList { get; set; }

        [JsonProperty("companyContainersList")]
        public List<CompanyContainersList> CompanyContainersList { get; set; }

        [JsonProperty("feetLoadedOutList")]
        public List<FeetLoadedOutList> FeetLoadedOutList { get; set; }
    }

    public class LoadOutOrderDataResponse
    {
        [JsonProperty("code")]
        public int Code { get; set; }

        [JsonProperty("message")]
        public string Message { get; set; }

        [JsonProperty("data")]
        public OutOrderData Data { get; set; }
    }

    /// <summary>
    /// Same disabled, group, selected, text and value layout as ContainersList and Custometype, but
    /// a separate type, so a list of one cannot be assigned where another is expected.
    /// </summary>
    public class FeetLoadedOutList
    {
        [JsonProperty("disabled")]
        public bool Disabled { get; set; }

        /// <summary>
        /// Typed object, so any JSON value under group deserializes without error; object and array
        /// values arrive as Json.NET token objects.
        /// </summary>
        [JsonProperty("group")]
        public object Group { get; set; }

        [JsonProperty("selected")]
        public bool Selected { get; set; }

        [JsonProperty("text")]
        public string Text { get; set; }

        [JsonProperty("value")]
        public string Value { get; set; }
    }


    public class CompletedOrder
    {
        [JsonProperty("code")]
        public int Code { get; set; }

        [JsonProperty("message")]
        public string Message { get; set; }

        [JsonProperty("data")]
        public CompletedOrderData Data { get; set; }
    }

    public class CompletedOrderDetails
    {
         
        [JsonProperty("containerNumber")]
        public string ContainerNumber { get; set; }

        [JsonProperty("sku")]
        public string Sku { get; set; }

        /// <summary>
        /// Pieces, weight and pallet are strings while foot is double?, so numeric use of them
        /// needs parsing that handles empty or non-numeric text.
        /// </summary>
        [JsonProperty("pieces")]
        public string Pieces { get; set; }

        /// <summary>
        /// StartTime and EndTime are non-nullable: a missing key leaves DateTime.MinValue, and a
        /// JSON null here cannot be stored, so Json.NET fails the whole reply.
        /// </summary>
        [JsonProperty("startTime")]
        public DateTime StartTime { get; set; }

        [JsonProperty("endTime")]
        public DateTime EndTime { get; set; }

        [JsonProperty("waitTime")]
        public string WaitTime { get; set; }

        [JsonProperty("note")]
        public string Note { get; set; }

        /// <summary>
        /// Nullable, so a missing or null foot stays null instead of becoming 0; readers must tell
        /// no value apart from a real 0.0.
        /// </summary>
        [JsonProperty("foot")]
        public double? Foot { get; set; }

        /// <summary>
        /// Identifiers are mixed: this one, CompanyContainerID and ContainerDepartmentID are
        /// strings, while OrderStatusID and PayTypeID are ints, so matching them against int ids
        /// needs conversion.
        /// </summary>
        [JsonProperty("orderContainerItemID")]
        public string OrderContainerItemID { get; set; }

        [JsonProperty("orderCheckInID")]
        public string OrderCheckInID { get; set; }

        /// <summary>
        /// Check-in and check-out times and dates are kept as separate strings, so no date parsing
        /// happens for them on deserialization.
        /// </summary>
        [JsonProperty("checkInTime")]
        public string CheckInTime { get; set; }

        [JsonProperty("checkInDate")]
        public string CheckInDate { get; set; }

        [JsonProperty("checkOutTime")]
        public string CheckOutTime { get; set; }

        [JsonProperty("checkOutDate")]
        public string CheckOutDate { get; set; }

        [JsonProperty("isApproved")]
        public bool IsApproved { get; set; }

        [JsonProperty("companyContainerID")]
        public string CompanyContainerID { get; set; }

        [JsonProperty("containerDepartmentID")]
        public string ContainerDepartmentID { get; set; }

        [JsonProperty("orderStatusID")]
        public int OrderStatusID { get; set; }

        [JsonProperty("payTypeName")]
        public string PayTypeName { get; set; }

        [JsonProperty("payType")]
        public string PayType { get; set; }

        [JsonProperty("payTypeID")]
        public int PayTypeID { get; set; }

        [JsonProperty("weight")]
        public string Weight { get; set; }

        [JsonProperty("pallet")]
        public string Pallet { get; set; }
    }

    public class CompletedOrderData
    {
        [JsonProperty("orderDetails")]
        public CompletedOrderDetails OrderDetails { get; set; }

        [JsonProperty("containersList")]
        public List<ContainersList> ContainersList { get; set; }

        [JsonProperty("departmentsList")]
        public List<DepartmentList> DepartmentsList { get; set; }

        [JsonProperty("orderStatusID")]
        public int OrderStatusID { get; set; }
    }

    public class ContainersList
    {
        [JsonProperty("disabled")]
        public bool Disabled { get; set; }

        [JsonProperty("group")]
        public object Group { get; set; }

        [JsonProperty("selected")]
        public bool Selected { get; set; }

        [JsonProperty("text")]
        public string Text { get; set; }

        [JsonProperty("value")]
        public string Value { get; set; }
    }






    /// <summary>
    /// Unlike the other replies in this file, the two image types carry no JsonProperty attributes,
    /// so their keys are matched by property name.
    /// </summary>
    public class ContainerImageResponse
    {
        public int Code { get; set; }
        public string Message { get; set; }
        public List<ContainerImageData> Data { get; set; }
    }

    public class ContainerImageData
    {
        public int OrderImageID { get; set; }
        public string Image { get; set; }
        public bool IsApproved { get; set; }
    }


    /// <summary>
    /// Row model for one container on an order. The private fields back the notifying properties:
    /// three identity values, four counts and five state flags. The remaining properties are plain
    /// auto-properties, so changing them after binding does not refresh the row.
    /// </summary>
    public class ContainerModel : BindableObject
    {

        private int companyContainerID;
        private string companyContainer;
        private string containerDepartment;

        private int pending;
        private int completed;
        private int checkedIn;
        private int checkedOut;

        private bool isCheckInPending;
        private bool isCheckOutPending;
        private bool isCheckOutCompleted;
        /// <summary>
        /// The two enable flags start true while the pending and completed flags start false, so a
        /// new row allows check-in and check-out until code disables them.
        /// </summary>
        private bool isCheckInEnable = true;
        private bool isCheckOutEnable = true;

        [JsonProperty("orderID")]
        public int OrderID { get; set; }

        // Add properties to propagate changes
        public int CompanyContainerID
        {
            get => companyContainerID;
            set
            {
                companyContainerID = value;
                OnPropertyChanged(nameof(CompanyContainerID));
            }
        }

        /// <summary>
        /// This and the other notifying properties have no JsonProperty attribute and map by name;
        /// each setter raises PropertyChanged on every assignment.
        /// </summary>
        public string CompanyContainer
        {
            get => companyContainer;
            set
            {
                companyContainer = value;
                OnPropertyChanged(nameof(CompanyContainer));
            }
        }

        public string ContainerDepartment
        {
            get => containerDepartment;
            set
            {
                containerDepartment = value;
                OnPropertyChanged(nameof(ContainerDepartment));
            }
        }

        public int NoOfContainer { get; set; }

        /// <summary>
        /// The four counters are kept independently: setting Pending does not adjust Completed,
        /// CheckedIn or CheckedOut, so code that moves a container between states updates each one.
        /// </summary>
        public int Pending
        {
            get => pending;
            set
            {
                pending = value;
                OnPropertyChanged(nameof(Pending));
            }
        }

        public int Completed
        {
            get => completed;
            set
            {
                completed = value;
                OnPropertyChanged(nameof(Completed));
            }
        }

        public int CheckedIn
        {
            get => checkedIn;
            set
            {
                checkedIn = value;
                OnPropertyChanged(nameof(CheckedIn));
            }
        }

        public int CheckedOut
        {
            get => checkedOut;
            set
            {
                checkedOut = value;
                OnPropertyChanged(nameof(CheckedOut));
            }
        }
        [JsonProperty("containerNumber")]
        public string ContainerNumber { get; set; }

        [JsonProperty("employeeID")]
        public int EmployeeID { get; set; }

        [JsonProperty("orderContainerID")]
        public int OrderContainerID { get; set; }

        /// <summary>
        /// Plain value from JSON, separate from the notifying Completed counter; neither is derived
        /// from the other.
        /// </summary>
        [JsonProperty("containerCompleted")]
        public int ContainerCompleted { get; set; }

        public bool IsCheckInPending
        {
            get => isCheckInPending;
            set
            {
                isCheckInPending = value;
                OnPropertyChanged(nameof(IsCheckInPending));
            }
        }

        public bool IsCheckOutPending
        {
            get => isCheckOutPending;
            set
            {
                isCheckOutPending = value;
                OnPropertyChanged(nameof(IsCheckOutPending));
            }
        }

        public bool IsCheckOutCompleted
        {
            get => isCheckOutCompleted;
            set
            {
                isCheckOutCompleted = value;
                OnPropertyChanged(nameof(IsCheckOutCompleted));
            }
        }

        [JsonProperty("department")]
        public string Department { get; set; }

        [JsonProperty("checkInCommand")]
        public Command CheckInCommand { get; set; }

        [JsonProperty("checkOutCommand")]
        public Command CheckOutCommand { get; set; }

        [JsonProperty("uploadCheckOutImageCommand")]
        public Command UploadCheckOutImageCommand { get; set; }


        [JsonProperty("containerDepartmentID")]
        public int ContainerDepartmentID { get; set; }

        /// <summary>
        /// Independent of the pending and completed flags, which this class does not keep in step
        /// with it.
        /// </summary>
        public bool IsCheckInEnable
        {
            get => isCheckInEnable;
            set
            {
                isCheckInEnable = value;
                OnPropertyChanged(nameof(IsCheckInEnable)); // Notify the UI of the change
            }
        }

        public bool IsCheckOutEnable
        {
            get => isCheckOutEnable;
            set
            {
                isCheckOutEnable = value;
                OnPropertyChanged(nameof(IsCheckOutEnable)); // Notify the UI of the change
            }
        }


    }






}
