/*
 * Company picker reply for one location. JsonProperty maps lowercase code, message and data onto
 * the envelope, and each CompanyList item maps disabled, group, selected, text and value. Value is
 * a string, so callers needing a numeric company id must parse it.
 */
using Newtonsoft.Json;

namespace BELVEVAN.APIServices.APIModels.ResponseModels
{
    public class GetCompanyListByLocationIdResponseModel
    {
        [JsonProperty("code")]
        public int Code { get; set; }

        [JsonProperty("message")]
        public string Message { get; set; }

        [JsonProperty("data")]
        public List<CompanyList> Data { get; set; }
    }
    public class CompanyList
    {
        [JsonProperty("disabled")]
        public bool Disabled { get; set; }

        [JsonProperty("group")]
        public object Group { get; set; }

        [JsonProperty("selected")]
        public bool Selected { get; set; }

        [JsonProperty("text")]
        public string Text { get; set; }

        [JsonProperty("value")]
        public string Value { get; set; }
    }
}
