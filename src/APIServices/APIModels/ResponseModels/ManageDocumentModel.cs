/*
 * Holds the document-management models: list responses, a bindable document row for the UI, an
 * edit payload, document types and a company document record. Documentdetails, EditDoc and
 * DocumentUrlResponseModel are plain data holders. AddDocumenteVM derives from MAUI's
 * BindableObject so a view can bind to it, and only its two icon-visibility properties raise
 * change notifications. Changing any other property after binding does not refresh the view.
 */
using Microsoft.Maui.Controls;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace BELVEVAN.APIServices.APIModels.ResponseModels
{
    public class DocumentListResponseModelForSuperAdmin
    {
        public int code { get; set; }
        public string message { get; set; }
        /// <summary>
        /// data is an ObservableCollection, so a bound list updates when items are added or
        /// removed.
        /// </summary>
        public ObservableCollection<Documentdetails> data { get; set; }
    }

    public class Documentdetails
    {
        public int documentID { get; set; }
        public int documentTypeID { get; set; }
        public string name { get; set; }
        public string note { get; set; }
        public string type { get; set; }
        public string file { get; set; }
        public int companyID { get; set; }
        /// <summary>
        /// employeeID and url are typed object here, while AddDocumenteVM uses int and string for
        /// the same names.
        /// </summary>
        public object employeeID { get; set; }
        public object url { get; set; }

    }

    public class DocumentReponse
    {
        public int code { get; set; }
        public string message { get; set; }
        public List<AddDocumenteVM> data { get; set; }
    }

    /// <summary>
    /// Each item carries its own delete, preview and edit commands, so a row template can bind its
    /// buttons to the item itself.
    /// </summary>
    public class AddDocumenteVM : BindableObject
    {
        public int documentID { get; set; }
        public int documentTypeID { get; set; }
        public string name { get; set; }
        public string note { get; set; }
        public string type { get; set; }
        public bool isActive { get; set; }
        public string file { get; set; }
        public string contentType { get; set; }
        /// <summary>
        /// Images is the displayable source, and ImageByte and ImageData hold raw bytes. Nothing
        /// here derives one from the other.
        /// </summary>
        public ImageSource Images { get; set; } 
        public byte[] ImageByte { get; set; }
        public byte[] ImageData { get; set; }
        /// <summary>
        /// companyID is a string here, unlike the integer companyID in the other document models.
        /// </summary>
        public string companyID { get; set; }
        public int employeeID { get; set; }
        public string Url { get; set; }
        public Command Deleteattachment { get; set; }
        public Command ImagePreview { get; set; }
        public Command EditDocumentCommand { get; set; }

        private bool isEditIconVisible;
        public bool IsEditIconVisible
        {
            get { return isEditIconVisible; }
            set
            {
                // The setter always raises the notification, even when the new value equals the
                // old one.
                isEditIconVisible = value;
                OnPropertyChanged(nameof(IsEditIconVisible));
            }
        }

        private bool isVisibleDeleteIcon;
        public bool IsVisibleDeleteIcon
        {
            get { return isVisibleDeleteIcon; }
            set
            {
                // Like IsEditIconVisible, this notifies on every assignment.
                isVisibleDeleteIcon = value;
                OnPropertyChanged(nameof(IsVisibleDeleteIcon));
            }
        }
    }

    /// <summary>
    /// Carries the editable fields of a document, with no file content or file bytes.
    /// </summary>
    public class EditDoc
    {
        public int documentID { get; set; }
        public int employeeID { get; set; }
        public string name { get; set; }
        public string note { get; set; }
        public string contentType { get; set; }
        public bool isActive { get; set; }
    }

    public class DocumentTypeListResponse
    {
        public int code { get; set; }
        public string message { get; set; }
        public DocData data { get; set; }
    }

    /// <summary>
    /// Wraps the document-type list inside an object under data, rather than returning the list
    /// directly.
    /// </summary>
    public class DocData
    {
        public List<DocumentType> documentTypes { get; set; }
    }


    /// <summary>
    /// Describes one company document keyed by companyDocumentID. The related company and
    /// documentType, and the creator, modifier and url fields, stay untyped objects.
    /// </summary>
    public class DocumentUrlResponseModel
    {
        public int companyDocumentID { get; set; }
        public int companyID { get; set; }
        public string name { get; set; }
        public string note { get; set; }
        public int documentTypeID { get; set; }
        public string file { get; set; }
        public string contentType { get; set; }
        public bool isActive { get; set; }
        /// <summary>
        /// createdDate and modifiedDate stay DateTime.MinValue when absent, because DateTime is not
        /// nullable.
        /// </summary>
        public DateTime createdDate { get; set; }
        public string createdID { get; set; }
        public DateTime modifiedDate { get; set; }
        public string modifiedID { get; set; }
        public object createdBy { get; set; }
        public object modifiedBy { get; set; }
        public object company { get; set; }
        public object documentType { get; set; }
        public object url { get; set; }
    }

}
