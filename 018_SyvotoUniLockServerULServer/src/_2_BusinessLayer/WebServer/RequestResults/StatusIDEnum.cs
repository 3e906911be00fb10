/*
 * Enum values equal the matching HTTP status codes, so casting to int yields the code; for
 * example, NotFound gives 404.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebServer.RequestResults
{
    public enum StatusIDEnum
    {
        OK = 200,
        Created = 201,
        Accepted = 202,
        NoResponse = 204,

        BadRequest = 400,
        Unauthorized = 401,
        Forbidden = 403,
        NotFound = 404,

        InternalError = 500,
        NotImplemented = 501,
    }
}
