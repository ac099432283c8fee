/*
 * Reply for a signed document. It has the same field set as DocumentForSign, but every loosely
 * typed field is a string here.
 */
using System;

namespace BELVEVAN.APIServices.APIModels.ResponseModels
{
    public class ViewSignedDocumentResponseModel
    {
        public int code { get; set; }
        public string message { get; set; }
        /// <summary>
        /// message is a string here but object in the sign-request reply.
        /// </summary>
        public SignedDocument data { get; set; }
    }
    public class SignedDocument
    {
        public string locationID { get; set; }
        public int documentUserTypeID { get; set; }
        public int documentPackageID { get; set; }
        public string documentName { get; set; }
        public string documentContent { get; set; }
        public bool isActive { get; set; }
        /// <summary>
        /// Audit stamps; when unset they hold DateTime.MinValue.
        /// </summary>
        public DateTime createdDate { get; set; }
        public string createdID { get; set; }
        public DateTime modifiedDate { get; set; }
        public string modifiedID { get; set; }
        public string locations { get; set; }
        public string getmultiLocation { get; set; }
        public string getDoucumntList { get; set; }
        /// <summary>
        /// A string here, against a list in DocumentForSign, so only a JSON string or null maps
        /// onto it.
        /// </summary>
        public string getLocationId { get; set; }
        public string documentPackageList { get; set; }
        public string documentUserTypeList { get; set; }
        public string staffSignList { get; set; }
        public string documentPackageName { get; set; }
        public int staffSignID { get; set; }
        public string documentSubjectName { get; set; }
        public int documentID { get; set; }
    }

}
