/*
 * Wraps a response code, a loosely typed message and a list of additional-document entries;
 * IApplicantServices.GetAdditonalDocumnetList returns it. Each GetAdditonalDocumentModel is a MAUI
 * BindableObject whose FrameColorBackGround and Index setters raise change notifications, so bound
 * views refresh when those two change; the other properties do not notify.
 */
using System;
using System.Collections.Generic;

namespace BELVEVAN.APIServices.APIModels.RequestModels
{
    public class RecieveAddAdditionalDocumentResponseModel
    {
        public int code { get; set; }
        public object message { get; set; }
        public List<GetAdditonalDocumentModel> data { get; set; }
    }
    public class GetAdditonalDocumentModel : Microsoft.Maui.Controls.BindableObject
    {
        private string frameColorBackGround;
        private int index;

        public int documentID { get; set; }
        public int documentTypeID { get; set; }
        public string name { get; set; }
        public string note { get; set; }
        public string type { get; set; }
        public object @file { get; set; }
        public int companyID { get; set; }
        public int employeeID { get; set; }
        public string url { get; set; }
        public string FrameColorBackGround
        {
            get { return frameColorBackGround; }
            set
            {
                frameColorBackGround = value;
                // Raises the notification on every set, even when the value is unchanged.
                OnPropertyChanged(nameof(FrameColorBackGround));
            }
        }
        public int Index
        {
            get { return index; }
            set
            {
                index = value;
                OnPropertyChanged(nameof(Index));
            }
        }
    }
}
