/*
 * Holds the login reply: a code and message around ResponseData, which carries the access token,
 * its lifetime as an integer ExpiresIn, the user id, type, role and a deleted flag.
 */
using System;

namespace BELVEVAN.APIServices.APIModels.ResponseModels
{
    public class LoginResponse
    {
        public int Code { get; set; }
        public string Message { get; set; }
        public ResponseData Data { get; set; }
    }
    public class ResponseData
    {
        public string AccessToken { get; set; }
        public int ExpiresIn { get; set; }
        public string UserId { get; set; }
        public string Type { get; set; }
        public string Role { get; set; }
        public bool IsDeleted { get; set; }
    }
}
