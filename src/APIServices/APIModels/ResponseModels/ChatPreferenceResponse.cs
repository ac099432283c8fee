/*
 * Models the chat preference response: a code and message plus data holding a list of Person
 * entries. Each entry pairs a numeric person id and a string sender id with three flags for chat,
 * text and email notifications. Newtonsoft maps the camelCase keys onto these properties.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace BELVEVAN.APIServices.APIModels.ResponseModels
{
    public class ChatPreferenceResponse
    {
        [JsonProperty("code")]
        public int Code { get; set; }

        [JsonProperty("message")]
        public string Message { get; set; }

        [JsonProperty("data")]
        public Data1 Data { get; set; }
    }

    public class Data1
    {
        [JsonProperty("person")]
        public List<Person> Person { get; set; }
    }

    public class Person
    {
        [JsonProperty("personId")]
        public int PersonId { get; set; }

        [JsonProperty("senderId")]
        public string SenderId { get; set; }

        [JsonProperty("isChatNotification")]
        public bool IsChatNotification { get; set; }

        [JsonProperty("isTextNotification")]
        public bool IsTextNotification { get; set; }

        [JsonProperty("isEmailNotification")]
        public bool IsEmailNotification { get; set; }

    }
}
