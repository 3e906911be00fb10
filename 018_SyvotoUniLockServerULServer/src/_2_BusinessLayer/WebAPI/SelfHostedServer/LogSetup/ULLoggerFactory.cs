/*
 * NLog log factory whose GetLogger yields ULLogger instances, handed to OWIN through
 * ILoggerFactory.Create for the given logger name.
 */
using NLog;
using NLog.Config;
using Microsoft.Owin.Logging;
using ILogger = Microsoft.Owin.Logging.ILogger;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.SelfHostedServer.LogSetup
{
    public class ULLoggerFactory : LogFactory<ULLogger>, ILoggerFactory 
    {
        public static LoggingConfiguration Configuration { get; set; }
        public ILogger Create(string name)
        {
            return GetLogger(name); 
        }
    }
}
