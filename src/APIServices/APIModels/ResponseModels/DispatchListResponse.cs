/*
 * Dispatch sheet reply: a code and message around Dispatchdetails. Dispatchdetails holds an
 * observable list of DispatchList rows, a total count, and branch and employee strings. Each row
 * adds a notifying name color and two notifying icon flags to its plain server fields.
 */
using Microsoft.Maui.Controls;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Color = Microsoft.Maui.Graphics.Color;

namespace BELVEVAN.APIServices.APIModels.ResponseModels
{
    public class DispatchSheetDetailsResponseModel
    {
        public int code { get; set; }
        public string message { get; set; }
        public Dispatchdetails data { get; set; }
    }

    public class Dispatchdetails
    {
        /// <summary>
        /// The collection raises change events when items are added or removed, but assigning a new
        /// collection does not notify, since this class is not bindable; totalCount is stored
        /// separately, not computed from the list.
        /// </summary>
        public ObservableCollection<DispatchList> dispatches { get; set; }
        public int totalCount { get; set; }

        public string branchName { get; set; }  
        public string employeeId { get; set; } 
    }

    public class DispatchList : BindableObject
    {
        /// <summary>
        /// Starts null until code assigns a color; the two icon flags below start false.
        /// </summary>
        private Color customerNameColor;
        public string customerName { get; set; }
        public string note { get; set; }
        public int orderId { get; set; }
        public string branch { get; set; }
        public int containersCount { get; set; }
        public string startTime { get; set; }
        public string orderDate { get; set; }
        public int orderStatusID { get; set; }
        public bool isStored { get; set; }
        public string departmentName { get; set; }
        public string dispatchNote { get; set; }

        // Adding the custom bool property
        private bool isAssignEmployeeIconVisible;

        public Color CustomerNameColor
        {
            get => customerNameColor;
            set
            {
                customerNameColor = value;
                OnPropertyChanged(nameof(CustomerNameColor)); // Notify the UI of the change
            }
        }

        
        public bool IsAssignEmployeeIconVisible
        {
            get => isAssignEmployeeIconVisible;
            set
            {
                isAssignEmployeeIconVisible = value;
                OnPropertyChanged(nameof(IsAssignEmployeeIconVisible)); // Notify the UI of the change
            }
        }
    
        private bool isVisibleAddnoteIcon;

        public bool IsVisibleAddnoteIcon
        {
            get => isVisibleAddnoteIcon;
            set
            {
                isVisibleAddnoteIcon = value;
                OnPropertyChanged(nameof(IsVisibleAddnoteIcon)); // Notify the UI of the change
            }
        }


        /// <summary>
        /// Plain List, so adding employees to it after binding raises no notification.
        /// </summary>
        public List<DispatchReportsEmployeeModel> dispatchReportsEmployeeViewModels { get; set; }
    }
}
