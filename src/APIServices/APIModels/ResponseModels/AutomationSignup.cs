/*
 * Groups several response shapes. One is a permission entry that pairs a menus string with a list
 * of values. Another is a result with a code, a message and string data. The last is a company
 * list whose entries carry the disabled, group, selected, text and value fields of a selectable
 * option. Newtonsoft JsonProperty attributes map camelCase keys onto PascalCase properties, while
 * AddCustomerAdminResponseModel uses names that already match the keys.
 */
using System.Collections.Generic;

namespace BELVEVAN.APIServices.APIModels.ResponseModels
{
    /// <summary>
    /// Both members are nullable references, so a missing key leaves them null rather than empty.
    /// </summary>
    public class Userpermissiondetails
    {
        [Newtonsoft.Json.JsonProperty("menus")]
        public string? Menus { get; set; }

        [Newtonsoft.Json.JsonProperty("values")]
        public List<string>? Values { get; set; }
    }

    public class AddCustomerAdminResponseModel
    {
        public int code { get; set; }
        public string message { get; set; }
        public string data { get; set; }
    }

    public class AllExecutiveCompaniesResponse
    {

        [Newtonsoft.Json.JsonProperty("code")]
        public int Code { get; set; }

        [Newtonsoft.Json.JsonProperty("message")]
        public string Message { get; set; }

        [Newtonsoft.Json.JsonProperty("data")]
        public IList<CompanyData> Data { get; set; }
    }

    public class CompanyData
    {
        [Newtonsoft.Json.JsonProperty("disabled")]
        public bool Disabled { get; set; }

        [Newtonsoft.Json.JsonProperty("group")]
        public string Group { get; set; }

        [Newtonsoft.Json.JsonProperty("selected")]
        public bool Selected { get; set; }

        [Newtonsoft.Json.JsonProperty("text")]
        public string Text { get; set; }

        [Newtonsoft.Json.JsonProperty("value")]
        public string Value { get; set; }
    }
}
