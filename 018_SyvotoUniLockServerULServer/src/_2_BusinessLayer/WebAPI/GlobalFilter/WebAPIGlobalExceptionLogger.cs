using System.Web.Http.ExceptionHandling;
using NLog;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.GlobalFilter
{
    /// <summary>
    /// Logs each exception Web API meets once, with the request it came with, and marks it
    /// "Logged" so the exception handler does not log it again.
    /// </summary>
    public class WebAPIGlobalExceptionLogger : ExceptionLogger
    {
        private static readonly Logger Logger = LogManager.GetLogger("TraceFileLogger");

        public override void Log(ExceptionLoggerContext context)
        {
            if (context.Exception.Data.Contains("Logged"))
                return;
            Logger.Error(context.Exception, "{0} {1}", context.Request?.Method, context.Request?.RequestUri);
            context.Exception.Data["Logged"] = true;
        }
    }
}
