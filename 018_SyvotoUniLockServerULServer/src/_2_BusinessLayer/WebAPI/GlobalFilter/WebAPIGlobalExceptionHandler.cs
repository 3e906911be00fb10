/*
 * Turns an unhandled Web API exception into a response: if no result is set yet, it logs the
 * exception once and builds a generic 500 error body, then runs the result.
 */
using NLog;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.CustomResponses;
using System;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using System.Web;
using System.Web.Http;
using System.Web.Http.ExceptionHandling;
using System.Net;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.CustomResponses.ResponseContent;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.GlobalFilter
{
    public class WebAPIGlobalExceptionHandler : ExceptionHandler
    {
        private static readonly Logger Logger = LogManager.GetLogger("TraceFileLogger");


        public override async Task HandleAsync(ExceptionHandlerContext context,
                                               System.Threading.CancellationToken cancellationToken)
        {
            // A result already set is kept as it is; only an empty one gets the generic error.
            if (context.Result == null)
            {
                // An exception whose Data holds the key "Logged" counts as already logged, so it
                // is not written twice.
                if (!context.Exception.Data.Contains("Logged"))
                    Logger.Error(context.Exception);

                // Stops here only while a debugger is attached.
                if (Debugger.IsAttached)
                    Debugger.Break();

                var errorItem = new ErrorItem(ErrorCodes.UnknownError);
                var errorResponse = new ErrorResponseContent(ErrorType.Internal, new[] { errorItem });

                context.Result = new ErrorResponse(HttpStatusCode.InternalServerError, errorResponse,
                                                                                        context.Request);
            }

            // Runs whichever result is set, preset or built above, with the caller's token.
            await context.Result.ExecuteAsync(cancellationToken);
        }


        public override bool ShouldHandle(ExceptionHandlerContext context)
        {
            return true; //Very important. If you set this to false, it will throw the exception to the ExceptionFilter
        }
    }
}
