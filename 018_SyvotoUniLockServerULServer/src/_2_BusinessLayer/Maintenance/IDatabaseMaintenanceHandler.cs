using System;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance
{
    /// <summary>
    /// Runs database maintenance; only one maintenance run can be active at a time.
    /// </summary>
    public interface IDatabaseMaintenanceHandler
    {
        /// <summary>
        /// Raised when a maintenance run ends; the bool is its result.
        /// </summary>
        event Action<bool> Done;
        /// <summary>
        /// True while a maintenance run is in progress.
        /// </summary>
        bool IsExecuting { get; }

        /// Returns true if the maintenance job was started - otherwise someone else is already running it, so 'it' wasn't started.
        bool Execute(bool startedByOperator);
        /// <summary>
        /// Tells whether the database revision is old.
        /// </summary>
        bool IsDatabaseRevisionOld();

        /// <summary>
        /// Starts the log conversion.
        /// </summary>
        void StartLogConversion();
        /// <summary>
        /// Stops the log conversion.
        /// </summary>
        void StopLogConversion();
    }
}
