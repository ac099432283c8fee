/*
 * Carries an access token and client ID for a token refresh call.
 */
namespace BELVEVAN.APIServices.APIModels.RequestModels
{
    public class RefreshTokenRequest
    {
        public string AccessToken { get; set; }
        public string ClientID { get; set; }
    }
}
