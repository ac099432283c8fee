/*
 * Per-container check-in entries for an order view. Each entry records who worked and what was
 * counted, image counts, audit fields, visibility flags for each measure and a command to view
 * images.
 */
using Microsoft.Maui.Controls;
using System.Collections.Generic;

namespace BELVEVAN.APIServices.APIModels.ResponseModels
{
    public class ViewOrderInnerData
    {
        public int Code { get; set; }
        public string Message { get; set; }
        public List<InnerData> Data { get; set; }

    }
    public class InnerData
    {
        public string EmployeeName { get; set; }
        public string Sku { get; set; }
        /// <summary>
        /// Measures are strings, so numeric checks need parsing.
        /// </summary>
        public string Pieces { get; set; }
        public string Weight { get; set; }
        public string Pallet { get; set; }
        public string PayType { get; set; }
        public string WaitTime { get; set; }
        public string Note { get; set; }
        /// <summary>
        /// These ids are strings here, while the container rows in the other view models hold
        /// OrderContainerItemID as an int.
        /// </summary>
        public string OrderContainerItemID { get; set; }
        public string OrderCheckInID { get; set; }
        public int ImageCount { get; set; }
        public int ApprovedImageCount { get; set; }
        public string ModifiedBy { get; set; }
        public string ModifiedDate { get; set; }
        public bool IsAssignedByAdmin { get; set; }
        public string JobType { get; set; }
        public bool IsViewImage { get; set; }
        /// <summary>
        /// Plain flags set by whoever builds the entry; InnerData is not bindable, so later changes
        /// do not notify the view.
        /// </summary>
        public bool IsVisibleWeight { get; set; }
        public bool IsVisiblePallets { get; set; }
        public bool IsVisibleSkus { get; set; }
        public bool IsVisiblePieces { get; set; }
        public bool IsVisibleWaitTime { get; set; }
        public Command ViewImage { get; set; }

    }
}
