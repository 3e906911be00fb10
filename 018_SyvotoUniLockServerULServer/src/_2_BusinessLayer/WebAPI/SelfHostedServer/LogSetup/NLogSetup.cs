using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.Types;
using NLog;
using NLog.Config;
using NLog.LayoutRenderers;
using NLog.Targets;
using NLog.Targets.Wrappers;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.SelfHostedServer.LogSetup
{
    /// <summary>Log configuration class </summary>
    internal static class NLogSetup
    {
        /// <summary> "LogFileLogger" </summary>
        public const string LOGFILE_LOGGER = "LogFileLogger";

        /// <summary> "Log_File" </summary>
        private const string LOGFILE_TARGET = "Log_File";

        /// <summary> "LimitedTraceFileLogger" </summary>
        public const string TRACEFILE_LIMITED_LOGGER = "LimitedTraceFileLogger";

        /// <summary> "TraceFileLogger" </summary>
        public const string TRACEFILE_LOGGER = "TraceFileLogger";

        /// <summary> "Trace_File" </summary>
        private const string TRACEFILE_TARGET = "Trace_File";
        
        /// <summary> "DebugConsoleTarget" </summary>
        public const string DEBUGCONSOLE_TARGET = "DebugConsoleTarget";
        
        /// <summary> "DebugConsoleLogger" </summary>
        public const string DEBUGCONSOLE_LOGGER = "DebugConsoleLogger";
        
        /// <summary>
        /// Configures the web API log file and the trace file.
        /// </summary>
        /// <param name="numberOfDays">How many days of log to keep</param>
        public static void ConfigNLog(long numberOfDays)
        {
            // Any failure while building the configuration is only logged; the previously active
            // configuration, if any, stays in place.
            try
            {
                // Create the new configuration
                var lConfig = new LoggingConfiguration();

                // Create layout renderer startTime
                LayoutRenderer.Register<StartTimeLayoutRenderer>("StartTime");

                // - - - File logging - - - -
                var fileTarget = new AsyncTargetWrapper(CreateHistoryWebAPIFileTarget(numberOfDays)) {
                    Name = LOGFILE_TARGET,
                    OverflowAction = AsyncTargetWrapperOverflowAction.Block,
                    OptimizeBufferReuse = true
                };
                // The async wrapper blocks the caller when its queue is full, so request log lines
                // are never dropped, at the cost of stalling the request thread.
                lConfig.AddTarget(LOGFILE_TARGET, fileTarget);
                // The final flag stops events from this logger at this rule, so request lines
                // never also fall through to the "*" warning rule below and into the trace file.
                lConfig.AddRuleForAllLevels(fileTarget, LOGFILE_LOGGER, true);


                // Wrap the "regular" trace file logger in an async logger that means it won't block while doing logging
                var traceFileTarget = new AsyncTargetWrapper(CreateTraceWebAPIFileTarget())
                {
                    Name = TRACEFILE_TARGET,
                    OptimizeBufferReuse = true
                };
                // This wrapper keeps the default overflow action, so under heavy load trace lines
                // may be lost rather than blocking the caller.
                lConfig.AddTarget(TRACEFILE_TARGET, traceFileTarget);


                // Tracing
                lConfig.AddRule(LogLevel.Info, LogLevel.Fatal, traceFileTarget, TRACEFILE_LIMITED_LOGGER);
                // The limited logger only reaches the trace file from Info upward, while this
                // logger sends every level, Trace and Debug included.
                lConfig.AddRuleForAllLevels(traceFileTarget, TRACEFILE_LOGGER);

                // Warnings and errors of all other loggers go to the trace file
                lConfig.AddRule(LogLevel.Warn, LogLevel.Fatal, traceFileTarget, "*");

                // Apply config           
                LogManager.Configuration = lConfig;
                // The same configuration object is handed to the second factory so both log
                // through identical targets and rules.
                ULLoggerFactory.Configuration = lConfig;
            }
            catch (Exception ex)
            {
                // If configuration failed before assignment, this may go to whatever configuration
                // NLog already had, or nowhere.
                LogManager.GetCurrentClassLogger().Error(ex);
            }
        }
        
        /// <summary>
        /// The order here is the column order of the "#Fields" header, so request messages must be
        /// written in this same order to line up.
        /// </summary>
        private static readonly string[] logFields = {
                     "date",              "time",           "s-port",        "s-ip",
                     "c-ip",            "cs-username",      "cs-method",     "cs-uri",
                     "cs-uri-stem",       "cs-uri-query",     "cs-version",    "cs-host",
                     "cs(User-Agent)",    "cs-bytes",         "sc-bytes",      "sc-statuscode",
                     "sc-status",         "time-taken"};
        /// <summary>
        /// Creates the file target for the web API request log, with a W3C style header.
        /// </summary>
        /// <param name="numberOfDays">How many days, of log to keep</param>
        /// <returns></returns>
        private static FileTarget CreateHistoryWebAPIFileTarget(long numberOfDays)
        {
            // Cleanup below and the file name both depend on this folder; the target creates it
            // when missing, but cleanup is skipped if it is absent.
            var folder = UnilockFolders.GetFolder(FolderType.WEB_API_HIST_LOG);
            // The revision is formatted as a date, giving e.g. "Version: 4.2, Build: 123,
            // Revision: 2020-01-31".
            var version = "Version: " + ConfigUtils.GetProgramMajorAndMinorVersion() + ", " +
                          $"Build: {ConfigUtils.GetProgramBuildNumber()}, " +
                          $"Revision: {ConfigUtils.GetProgramRevision():yyyy-MM-dd}";

            // Size-based archiving with sequence numbers yields numbered files once the 50 MB
            // limit is passed; no time-based archive runs.
            var fileTarget = new FileTarget()
            {

                Name = LOGFILE_TARGET,
                ArchiveEvery = FileArchivePeriod.None, 
                ArchiveAboveSize = 52428800, //52428800bytes = 50MB
                FileName = folder + "/WebAPI__${StartTime:Format=yyyy-MM-dd:Limit=1}.log",
                CreateDirs = true,
                ArchiveNumbering = ArchiveNumberingMode.Sequence,
                ArchiveOldFileOnStartup = false, //  false (default)
                Header = "#Software: Syvoto Web Api\r\n" +
                    $"#Version: {version}\r\n" +
                    $"#Date: {(@"${date:format=yyyy-MM-dd HH\:mm\:ss}")}\r\n" +
                    $"#Fields: {string.Join(" ", logFields)}",
                Layout = (@"${message}"),
                KeepFileOpen = true, //causes NLog to keep the file open most of the time, which further lowers I/O footprint.
                EnableFileDelete = true
            };

            // Delete log files older than the given number of days
            if(Directory.Exists(folder))
            {
               // Runs once per configuration, not daily, and matches all *.log files, including
               // archives. With numberOfDays 30, a file last written 31 days ago is removed; with
               // 0 or a negative value every file older than now is removed.
               foreach (var file in Directory.GetFiles(folder, "*.log")
                                    .Where(x => new FileInfo(x).LastWriteTimeUtc < DateTime.UtcNow.Subtract(TimeSpan.FromDays(numberOfDays))))
                    File.Delete(file);
            }

            // The target is returned unregistered; the caller wraps it and adds it to the
            // configuration.
            return fileTarget;
        }

        /// <summary>
        /// Creates the trace file target; unlike the request log, no old trace files are ever
        /// removed here.
        /// </summary>
        private static FileTarget CreateTraceWebAPIFileTarget()
        {
            var folder = UnilockFolders.GetFolder(FolderType.WEB_API_TRACE_LOG);

            // Create target
            var fileTarget = new FileTarget
            {

                Name = TRACEFILE_TARGET,
                ArchiveEvery = FileArchivePeriod.None,
                ArchiveAboveSize = 52428800,
                FileName = folder + "/WebAPI_Trace__${StartTime:Format=yyyy-MM-dd:Limit=1}.log",
                CreateDirs = true,
                ArchiveNumbering = ArchiveNumberingMode.Sequence,
                ArchiveOldFileOnStartup = false,
                Layout = ErrorLayoutFormat,
                KeepFileOpen = true,
            };

            // No header is set, so trace files start directly with entries.
            return fileTarget;
           
        }

        #region Defaul log formats for nlog

        /// <summary>
        /// When the message is empty and an exception is attached, the exception text, up to 10
        /// inner levels, is written in its place.
        /// </summary>
        private const string ErrorLayoutFormat =
         @"TRACE_LOG: ${level}: ${date:yyyy-MM-dd HH\:mm\:ss\.fff} " +
         @"${callsite:" +"includeNamespace=false" + @":" + "includeSourcePath=false" + @":" + "cleanNamesOfAnonymousDelegates=true" + @":" +  "cleanNamesOfAsyncContinuations=true" + "}" +
         ", line ${callsite-linenumber} ${WhenEmpty:whenEmpty=${onexception:inner=${exception:format=toString,Data:maxInnerExceptionLevel=10}}:inner=${message}}";

        #endregion
    }
}
