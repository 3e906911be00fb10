/*
 * Adapts NLog to OWIN logging: ULLogger is an NLog Logger that also implements OWIN's ILogger.
 * WriteCore maps each TraceEventType to an NLog level and builds the message with the supplied
 * formatter.
 */
using System;
using Microsoft.Owin.Logging;
using ILogger = Microsoft.Owin.Logging.ILogger;
using NLog;
using System.Diagnostics;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.SelfHostedServer.LogSetup
{
    public class ULLogger : Logger, ILogger
    {
        /// <summary>
        /// Returns true for every event type, whether the event was logged or dropped.
        /// </summary>
        public bool WriteCore(TraceEventType eventType, int eventId, object state, Exception exception, Func<object, Exception, string> formatter)
        {
            switch (eventType)
            {
                case TraceEventType.Critical:
                    this.Fatal(exception, formatter(state, exception));
                    break;
                case TraceEventType.Error:
                    // Errors whose exception carries either of these two HResult values are
                    // dropped without logging. A null exception never matches, so those errors are
                    // logged.
                    if ((exception?.HResult == -2147467259) || (exception?.HResult == -2146232798))
                    {
                        return true;
                    }
                    this.Error(exception, formatter(state, exception));
                    break;
                case TraceEventType.Warning:
                    this.Warn(exception, formatter(state, exception));
                    break;
                case TraceEventType.Information:
                    this.Info(exception, formatter(state, exception));
                    break;
                case TraceEventType.Verbose:
                    this.Trace(exception, formatter(state, exception));
                    break;
                // Start, Stop, Suspend, Resume, Transfer and any unlisted type all log at NLog's
                // Trace level, the same as Verbose.
                case TraceEventType.Start:
                case TraceEventType.Stop:
                case TraceEventType.Suspend:
                case TraceEventType.Resume:
                case TraceEventType.Transfer:
                    this.Trace(exception, formatter(state, exception));
                    break;
                default:
                    this.Trace(exception, formatter(state, exception));
                    break;
            }

            return true;
        }
    }
}
