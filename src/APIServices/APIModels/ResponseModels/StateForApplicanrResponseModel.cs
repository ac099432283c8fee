/*
 * State list reply for the applicant form. Each StateModel is a bindable option: Text raises
 * change notification, while disabled, group, selected and Value are plain properties.
 */
using Microsoft.Maui.Controls;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace BELVEVAN.APIServices.APIModels.ResponseModels
{
    public class StateForApplicanrResponseModel
    {
        [JsonProperty("code")]
        public int Code { get; set; }

        [JsonProperty("message")]
        public string Message { get; set; }

        [JsonProperty("data")]
        public List<StateModel> Data { get; set; }
    }

    public class StateModel : BindableObject
    {
        private string text;

        public bool disabled { get; set; }

        public object group { get; set; }

        /// <summary>
        /// Nullable, so a missing selected key stays null rather than false.
        /// </summary>
        public bool? selected { get; set; }

        public string Text
        {
            get => text;
            set
            {
                text = value;
                OnPropertyChanged(nameof(Text));
            }
        }

        /// <summary>
        /// Mapped from the JSON key value. Text has no attribute and relies on Newtonsoft's
        /// case-insensitive name matching.
        /// </summary>
        [JsonProperty("value")]
        public int Value { get; set; }
    }
}
