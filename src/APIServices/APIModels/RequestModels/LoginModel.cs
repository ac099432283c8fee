/*
 * Carries sign-in credentials plus client and device identifiers; the JsonProperty attributes fix
 * the camel-case JSON keys, so renaming the C# properties leaves the wire format unchanged.
 */
using Newtonsoft.Json;

namespace BELVEVAN.APIServices.APIModels.RequestModels
{
    public class LoginModel
    {
        [JsonProperty("userName")]
        public string UserName { get; set; }

        [JsonProperty("password")]
        public string Password { get; set; }

        [JsonProperty("clientID")]
        public string ClientID { get; set; }

        [JsonProperty("deviceToken")]
        public string DeviceToken { get; set; }

        [JsonProperty("deviceName")]
        public string DeviceName { get; set; }

    }
}
