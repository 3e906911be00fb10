namespace Syvoto.UniLock.Common.CommonClassLib.Deployment
{
    using System;

    /// <summary>
    /// Represents results of SQL installation process for SQL Server.
    /// </summary>
    public sealed class SqlServerInstallProcessResultInfo
    {
        /// <summary>
        /// Creates a new instance of <see cref="SqlServerInstallProcessResultInfo"/>.
        /// </summary>
        /// <param name="exitCode">Exit code from the SQL Server installation process</param>
        /// <param name="startTime">Installation process start time</param>
        /// <param name="exitTime">Installation process exit time</param>
        public SqlServerInstallProcessResultInfo(int exitCode, DateTime startTime, DateTime exitTime)
        {
            ExitCode = exitCode;
            StartTime = startTime;
            ExitTime = exitTime;
            // Computed once from the two times. For example, a start of 10:00:00 and an exit of
            // 10:12:30 give 00:12:30. The result is negative if the exit time lies before the
            // start time.
            ExecutionTime = exitTime - startTime;
        }

        public int ExitCode { get; private set; }
        public DateTime StartTime { get; private set; }
        public DateTime ExitTime { get; private set; }
        public TimeSpan ExecutionTime { get; private set; }
    }
}
