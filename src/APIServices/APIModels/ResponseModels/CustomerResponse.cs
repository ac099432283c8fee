/*
 * Customer list reply: a code, a message and a list of CustomerData items. Each item holds server
 * fields plus two UI flags that notify bound views when they change.
 */
using Microsoft.Maui.Controls;
using System.Collections.Generic;

namespace BELVEVAN.APIServices.APIModels.ResponseModels
{
    public class CustomerListResponseModel
    {
        public int code { get; set; }
        public string message { get; set; }
        public List<CustomerData> data { get; set; }
    }
    /// <summary>
    /// Server fields such as isApproved or stateID are plain auto-properties, so edits to them
    /// after binding do not refresh the view; only the two icon flags raise PropertyChanged.
    /// </summary>
    public class CustomerData : BindableObject
    {
        public int companyID { get; set; }
        public string name { get; set; }
        public string email { get; set; }
        public string phone { get; set; }
        public string stateName { get; set; }
        public string countryName { get; set; }
        public bool isActive { get; set; }
        public string location { get; set; }
        public int locationID { get; set; }
        public string type { get; set; }
        public bool isApproved { get; set; }
        public int stateID { get; set; }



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

        // Adding the custom bool property
        private bool isVisibleDeleteIcon = true;
        /// <summary>
        /// Starts true like IsEditIconVisible; the two flags are independent, so hiding one leaves
        /// the other as it was.
        /// </summary>
        public bool IsVisibleDeleteIcon
        {
            get => isVisibleDeleteIcon;
            set
            {
                isVisibleDeleteIcon = value;
                OnPropertyChanged(nameof(IsVisibleDeleteIcon)); // Notify the UI of the change
            }
        }
    }
}
