/*
 * Models the load-out history reply: LoadOutHistoryResponse wraps LoadOutData, which holds a
 * TotalRows figure, a list of LoadOutOrder rows and LoadOutCounts totals. LoadOutOrder derives
 * from the toolkit's ObservableObject, so its status and three icon flags raise change notices and
 * a list showing them refreshes when they are set. LoadOutOrderList is a separate container
 * summary with feet loaded out and container fields.
 */
using System.Collections.Generic;

namespace BELVEVAN.APIServices.APIModels.ResponseModels
{
    public class LoadOutOrderList
    {
        public int FeetLoadedOut { get; set; }
        public int CompanyContainerID { get; set; }
        public string ContainerNumber { get; set; }
        public string Container { get; set; }
    }
    public class LoadOutHistoryResponse
    {
        public int Code { get; set; }
        public string Message { get; set; }
        public LoadOutData Data { get; set; }
    }
    /// <summary>
    /// Only Status, IsApproveIcon, IsDeleteLoadoutVisible and IsEditIcon notify; changes to the
    /// other properties do not reach bound views.
    /// </summary>
    public class LoadOutOrder : CommunityToolkit.Mvvm.ComponentModel.ObservableObject
    {
        private string status;
        private bool isApproveIcon;
        private bool isDeleteLoadoutVisible;
        private bool isEditIcon;
        public int ID { get; set; }
        public int LoadOutOrderID { get; set; }
        public string Status
        {
            get => status;
            set
            {
                status = value;
                // nameof keeps the notice in step with the property name if the property is
                // renamed.
                OnPropertyChanged(nameof(Status));
            }
        }
        public string CompanyName { get; set; }
        public int CompanyID { get; set; }
        public string DepartmentName { get; set; }
        public string OrderDate { get; set; }
        public string StartTime { get; set; }
        public string EndTime { get; set; }
        public int LocationID { get; set; }
        public bool IsApproveIcon
        {
            get { return isApproveIcon; }
            set { isApproveIcon = value;OnPropertyChanged(nameof(IsApproveIcon)); }
        }
        public bool IsDeleteLoadoutVisible
        {
            get { return isDeleteLoadoutVisible; }
            set { isDeleteLoadoutVisible = value; OnPropertyChanged(nameof(IsDeleteLoadoutVisible)); }
        }
        public bool IsEditIcon
        {
            get { return isEditIcon; }
            set { isEditIcon = value; OnPropertyChanged(nameof(IsEditIcon)); }
        }
        public Command ViewCommand { get; set; }
        public Command ApproveCommand { get; set; }
        public Command DeleteCommand { get; set; }
        public Command EditOrderCommand { get; set; }
    }
    public class LoadOutData
    {
        public int TotalRows { get; set; }
        public List<LoadOutOrder> Orders { get; set; }
        /// <summary>
        /// Lower-camel name, unlike its sibling properties.
        /// </summary>
        public LoadOutCounts loadOutCounts { get; set; }
    }
    public class LoadOutCounts
    {
        /// <summary>
        /// Three separate totals; nothing here ties them to TotalRows or to the rows in Orders.
        /// </summary>
        public int AllOrders { get; set; }
        public int CompletedContainers { get; set; }
        public int ApprovedOrders { get; set; }
    }
}
