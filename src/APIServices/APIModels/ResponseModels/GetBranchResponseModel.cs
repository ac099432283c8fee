/*
 * Branch picker reply: Data is an ObservableCollection, so a view bound to it updates when items
 * are added or removed. BranchData uses JsonProperty to map the lowercase keys onto Disabled,
 * Group, Selected, Text and a string Value.
 */
using Newtonsoft.Json;
using System.Collections.ObjectModel;

namespace BELVEVAN.APIServices.APIModels.ResponseModels
{
    public class GetBranchResponseModel
    {
        public int Code { get; set; }

        public string Message { get; set; }

        public ObservableCollection<BranchData> Data { get; set; }
    }

    public class BranchData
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
