/*
 * Implements both the Web API and the Json.NET trace writer interfaces on one NLog logger. A Web
 * API trace level is first converted to a System.Diagnostics level, then compared with the filter,
 * and only then is the record filled and mapped to an NLog level. Json.NET traces arrive already
 * at a System.Diagnostics level and go through the same filter and mapping.
 */
using System;
using System.Net.Http;
using System.Web.Http.Tracing;
using NLog;
using DiagnosticsTraceLevel = System.Diagnostics.TraceLevel;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.GlobalFilter
{
    /// <summary>
    /// Writes Web API's and Json.NET's traces at or above the level filter to the log; traces
    /// below it are not even built.
    /// </summary>
    public class WebAPIGlobalTraceWriter : ITraceWriter, Newtonsoft.Json.Serialization.ITraceWriter
    {
        private static readonly Logger Logger = LogManager.GetLogger("TraceFileLogger");

        public WebAPIGlobalTraceWriter(DiagnosticsTraceLevel levelFilter)
        {
            LevelFilter = levelFilter;
        }

        public DiagnosticsTraceLevel LevelFilter { get; }

        public void Trace(HttpRequestMessage request, string category, TraceLevel level, Action<TraceRecord> traceAction)
        {
            DiagnosticsTraceLevel diagnosticsLevel = ToDiagnostics(level);
            // Off is never written, and anything more verbose than the filter is dropped. For
            // example, with the filter at Warning, an Info trace (Info is greater than Warning in
            // the enum) is skipped before traceAction runs.
            if (diagnosticsLevel == DiagnosticsTraceLevel.Off || diagnosticsLevel > LevelFilter)
                return;

            var record = new TraceRecord(request, category, level);
            traceAction?.Invoke(record);
            // The message joins the record's fields and the request's method and URI with spaces;
            // null parts leave empty gaps.
            Write(diagnosticsLevel, $"{record.Category} {record.Operator} {record.Operation} {record.Message} {request?.Method} {request?.RequestUri}", record.Exception);
        }

        public void Trace(DiagnosticsTraceLevel level, string message, Exception ex)
        {
            if (level == DiagnosticsTraceLevel.Off || level > LevelFilter)
                return;
            Write(level, message, ex);
        }

        private static DiagnosticsTraceLevel ToDiagnostics(TraceLevel level)
        {
            switch (level)
            {
                // Fatal and Error both become Error, so a Fatal trace is logged at NLog's Error
                // level. Debug becomes Verbose, and any other level, including Off, gives Off and
                // is dropped by the caller.
                case TraceLevel.Fatal:
                case TraceLevel.Error:
                    return DiagnosticsTraceLevel.Error;
                case TraceLevel.Warn:
                    return DiagnosticsTraceLevel.Warning;
                case TraceLevel.Info:
                    return DiagnosticsTraceLevel.Info;
                case TraceLevel.Debug:
                    return DiagnosticsTraceLevel.Verbose;
                default:
                    return DiagnosticsTraceLevel.Off;
            }
        }

        private static void Write(DiagnosticsTraceLevel level, string message, Exception ex)
        {
            // Verbose, or any level not matched above, is written at Debug.
            LogLevel logLevel = level == DiagnosticsTraceLevel.Error ? LogLevel.Error
                : level == DiagnosticsTraceLevel.Warning ? LogLevel.Warn
                : level == DiagnosticsTraceLevel.Info ? LogLevel.Info : LogLevel.Debug;
            Logger.Log(logLevel, ex, message);
        }
    }
}
