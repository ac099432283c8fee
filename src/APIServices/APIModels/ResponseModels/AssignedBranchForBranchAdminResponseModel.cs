/*
 * Models the assigned-branch lookup response: a code and message wrapper whose data holds a list
 * of branch option entries. Each entry is a BindableObject, so changes to Text and IsChecked reach
 * bound controls. The disabled, group, selected and value fields are plain properties filled by
 * deserialization.
 */
using Microsoft.Maui.Controls;
using System.Collections.Generic;

namespace BELVEVAN.APIServices.APIModels.ResponseModels
{
    public class AssignedBranchForBranchAdminResponseModel
    {
        public int code { get; set; }
        public string message { get; set; }
        public Branchdata data { get; set; }
    }

    public class Branchdata
    {
        public List<BranchList> branchList { get; set; }
    }

    public class BranchList : BindableObject
    {
        private string text;
        public bool disabled { get; set; }
        public object group { get; set; }
        public bool selected { get; set; }
        public string Text
        {
            get => text;
            set
            {
                text = value;
                OnPropertyChanged(nameof(Text));
            }
        }
        public string value { get; set; }
        private bool isChecked;
        /// <summary>
        /// Holds the check state shown in the UI. The setter raises PropertyChanged on every
        /// assignment, even when the value does not change.
        /// </summary>
        public bool IsChecked
        {
            get => isChecked;
            set
            {
                isChecked = value;
                OnPropertyChanged(nameof(IsChecked));
            }
        }
    }
}
