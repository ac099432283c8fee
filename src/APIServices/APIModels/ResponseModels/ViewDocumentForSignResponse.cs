/*
 * Reply for a document to be signed: the envelope plus the document's ids, name, content, audit
 * stamps and loosely typed lookup fields.
 */
using System;
using System.Collections.Generic;

namespace BELVEVAN.APIServices.APIModels.ResponseModels
{
    public class ViewDocumentForSignResponseModel
    {
        public int code { get; set; }
        /// <summary>
        /// message is object here, unlike the string message in the other envelopes.
        /// </summary>
        public object message { get; set; }
        public DocumentForSign data { get; set; }
    }
    public class DocumentForSign
    {
        /// <summary>
        /// Typed object, so a numeric, string or null value all deserialize into it.
        /// </summary>
        public object locationID { get; set; }
        public int documentUserTypeID { get; set; }
        public int documentPackageID { get; set; }
        public string documentName { get; set; }
        /// <summary>
        /// Content is a single string, and its format is not interpreted here.
        /// </summary>
        public string documentContent { get; set; }
        public bool isActive { get; set; }
        public DateTime createdDate { get; set; }
        public string createdID { get; set; }
        public DateTime modifiedDate { get; set; }
        public string modifiedID { get; set; }
        public object locations { get; set; }
        public string getmultiLocation{ get; set; }
        public object getDoucumntList { get; set; }
        /// <summary>
        /// The one typed list; the neighbouring lookup fields are object and accept any JSON value.
        /// </summary>
        public List<GetLocationId> getLocationId { get; set; }
        public object documentPackageList { get; set; }
        public object documentUserTypeList { get; set; }
        public object staffSignList { get; set; }
        public object documentPackageName { get; set; }
        public int staffSignID { get; set; }
        public string documentSubjectName { get; set; }
        public int documentID { get; set; }
    }

}
