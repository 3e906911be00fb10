using System;
using System.Net;
using System.Web.Http;
using System.Web.Http.Filters;
using NLog;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.CustomResponses;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.CustomResponses.ResponseContent;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Filters
{
    /// <summary>
    /// Answers an exception an action throws with the API's error body: an operation the resource
    /// does not offer with 501, anything else with 500. The exception is logged once and marked so
    /// the global exception handler does not log it again.
    /// </summary>
    public class ExceptionFilter : ExceptionFilterAttribute
    {
        private static readonly Logger m_Logger = LogManager.GetLogger("TraceFileLogger");

        public override void OnException(HttpActionExecutedContext context)
        {
            Exception exception = context.Exception;
            if (exception == null || exception is HttpResponseException)
                return;

            if (!exception.Data.Contains("Logged"))
            {
                m_Logger.Error(exception);
                exception.Data["Logged"] = true;
            }

            bool notImplemented = exception is NotImplementedException;
            var content = new ErrorResponseContent(ErrorType.Internal, new[]
            {
                new ErrorItem(notImplemented ? ErrorCodes.NotImplemented : ErrorCodes.UnknownError, exception.Message)
            });
            context.Response = new ErrorResponse(notImplemented ? HttpStatusCode.NotImplemented : HttpStatusCode.InternalServerError, content, context.Request).ResponseMessage;
        }
    }
}
