/*
 * Company picker reply. JsonProperty attributes map the lowercase JSON keys code, message and
 * data, and each item's keys, onto PascalCase properties. Each CompanyDetails item gives display
 * Text and a string Value with Disabled, Selected and an untyped Group, so a caller needing a
 * numeric id from Value must convert it.
 */
using Newtonsoft.Json;

namespace BELVEVAN.APIServices.APIModels.ResponseModels
{
    public class GetAllCompanyDetailsResponsemodel
    {
        [JsonProperty("code")]
        public int Code { get; set; }

        [JsonProperty("message")]
        public string Message { get; set; }

        [JsonProperty("data")]
        public List<CompanyDetails> Data { get; set; }
    }
    public class CompanyDetails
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
