/*
 * Describes the JSON envelope for a list of documents to sign: a status code, a message and a list
 * of SignDocument entries. Newtonsoft.Json maps each attributed property from the key named in its
 * JsonProperty attribute, so the C# names can differ in case or spelling from the wire names.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace BELVEVAN.APIServices.APIModels.ResponseModels
{
    public class DocumentListForSignResponseModel
    {
        [JsonProperty("code")]
        public int Code { get; set; }

        [JsonProperty("message")]
        public string Message { get; set; }

        /// <summary>
        /// The lower-case property name does not matter for reading, because the attribute fixes
        /// the JSON key as "data".
        /// </summary>
        [JsonProperty("data")]
        public List<SignDocument> data { get; set; }
    }
    public class SignDocument
    {
        [JsonProperty("documentID")]
        public int DocumentID { get; set; }

        [JsonProperty("documentName")]
        public string DocumentName { get; set; }

        [JsonProperty("documentSubjectName")]
        public string DocumentSubjectName { get; set; }

        /// <summary>
        /// Both dates are kept as the strings the server sends, and nothing here parses them.
        /// </summary>
        [JsonProperty("documentDate")]
        public string DocumentDate { get; set; }

        [JsonProperty("branch")]
        public string Branch { get; set; }

        [JsonProperty("signedDate")]
        public string SignedDate { get; set; }

        [JsonProperty("documentpdf")]
        public string Documentpdf { get; set; }

        [JsonProperty("sendDocumentID")]
        public int SendDocumentID { get; set; }

        [JsonProperty("documentStatus")]
        public string DocumentStatus { get; set; }

        [JsonProperty("staffSignUrl")]
        public string StaffSignUrl { get; set; }

        [JsonProperty("documentContent")]
        public string DocumentContent { get; set; }
        /// <summary>
        /// IsvisiblePencilIcon has no JsonProperty attribute, so Newtonsoft matches it by its
        /// property name, and its setter raises no change notification.
        /// </summary>
        private bool isvisiblePencilIcon;

        public bool IsvisiblePencilIcon
        {
            get { return isvisiblePencilIcon; }
            set { isvisiblePencilIcon = value; }
        }

        /// <summary>
        /// The key must be spelled exactly as in the attribute, including the missing letter, or
        /// the flag stays false.
        /// </summary>
        [JsonProperty("isvisbleEyeIcon")]
        public bool IsvisbleEyeIcon { get; set; }

    }
}
