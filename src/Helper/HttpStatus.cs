/*
 * Maps a few HTTP outcomes to their standard numeric status codes.
 */
namespace BELVEVAN.Helper
{
    public enum HttpStatus
    {
        Success = 200,
        Unauthorized = 401,
        NotFound = 404,
        BadRequest = 400,
        InternalServerError = 500
    }
}
