/*
 * Models the branch time zone list response: a code, a message and data holding option entries.
 * Each entry has disabled, group, selected and value fields, plus a Text that raises
 * PropertyChanged when set, so bound controls refresh when it changes.
 */
using Microsoft.Maui.Controls;
using System.Collections.Generic;

namespace BELVEVAN.APIServices.APIModels.ResponseModels
{
    public class BranchTimeZoneListResponseModel
    {
        public int code { get; set; }
        public string message { get; set; }
        public Branchtimelist data { get; set; }
    }

    public class Branchtimelist
    {
        public List<BranchTimeList> branchTimeZoneList { get; set; }
    }

    public class BranchTimeList : BindableObject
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
    }
}
