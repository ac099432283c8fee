/*
 * Holds two replies: a customer order list and a customer type option list. CustomerOrder items
 * also carry view commands and an approve flag. Custometype options follow the disabled, group,
 * selected, text and value shape.
 */
using Microsoft.Maui.Controls;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace BELVEVAN.APIServices.APIModels.ResponseModels
{
    public class CustomerOrderResponse
    {
        public int Code { get; set; }
        public string Message { get; set; }
        public List<CustomerOrder> Data { get; set; }
    }

    /// <summary>
    /// Not a BindableObject, so setting IsApproveIconVisible or the commands after the item is
    /// bound raises no change notification; fill them before the list reaches the view.
    /// </summary>
    public class CustomerOrder
    {
        public int OrderID { get; set; }
        public string Status { get; set; }
        public string CompanyName { get; set; }
        public int CompanyID { get; set; }
        public string DepartmentName { get; set; }
        public string OrderDate { get; set; }
        public string StartTime { get; set; }
        public string EndTime { get; set; }
        public int LocationID { get; set; }
        public Command ViewCommand { get; set; }
        public bool IsApproveIconVisible { get; set; }
        public Command ApproveCommand { get; set; }
    }
    public class CustomerTypeListResponseModel
    {
        [JsonProperty("code")]
        public int Code { get; set; }

        [JsonProperty("message")]
        public string Message { get; set; }

        [JsonProperty("data")]
        public List<Custometype> Data { get; set; }
    }

    /// <summary>
    /// Only Text raises PropertyChanged. Text has no JsonProperty attribute, so Json.NET matches it
    /// by property name without regard to case.
    /// </summary>
    public class Custometype : BindableObject
    {
        string text;
        [JsonProperty("disabled")]
        public bool Disabled { get; set; }

        [JsonProperty("group")]
        public object Group { get; set; }

        [JsonProperty("selected")]
        public bool Selected { get; set; }

        public string Text
        {
            get
            {
                return text;
            }
            set
            {
                text = value;
                OnPropertyChanged(nameof(Text));
            }
        }

        [JsonProperty("value")]
        public string Value { get; set; }
    }
}
