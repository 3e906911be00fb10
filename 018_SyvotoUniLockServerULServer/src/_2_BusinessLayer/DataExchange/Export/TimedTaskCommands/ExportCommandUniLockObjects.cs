/*
 * Scheduled command that runs the UniLock objects export at a configured time of day and repeats
 * every configured number of days. Like the Sia command, it saves the first due time on
 * construction, and on Execute it advances the schedule before syncing. After each run it also
 * writes the start time and an OK or ERROR status to the data exchange summary.
 */
using System;
using Syvoto.UniLock.Common.Types.DataExchange.Export.DriverSetup;
using Syvoto.UniLock.Common.Types.TimedTasks;
using Syvoto.UniLock.Common.UnilockCommonResources;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.TimedTasks.Timing;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.TimedTaskCommands
{
    public class ExportCommandUniLockObjects : ExportCommandBase<ExportDriverSetupUniLockObjects>
    {
        public ExportCommandUniLockObjects(IBusinessLayerFactory bizLayerFactory, ExportDriverSetupUniLockObjects exportDriverSetup) 
            : base(bizLayerFactory, exportDriverSetup, TimedTaskToken.ExportUniLockObjects(exportDriverSetup.Info.Id.ChannelNumber), GetIntervalKeeper(exportDriverSetup))
        {
            BizLayerFactory.GetDatabaseFactory().GetDataManipulationFactory().DataExchangeSummary.Save(exportDriverSetup.Info.Oid, Timing.NextDueTime.ToLocalTime());
        }

        public override void Execute()
        {
            var result = false;
            var startTime = DateTime.Now;
            // Status changes to ERROR only when the run throws, and the exception is rethrown
            // after the summary is saved.
            var status = UnilockResources.OK;

            try
            {
                Timing.SetNextDueTime();

                ExportDriverSetupUniLockObjects exportDriverSetup;
                if (GetExportDriverSetupClone(out exportDriverSetup))
                {
                    BizLayerFactory.GetIntegrationFactory().GetExportModule().Sync(exportDriverSetup.Info.Oid, exportDriverSetup.ChannelType);
                }

                result = true;
            }
            catch (Exception)
            {
                status = UnilockResources.ERROR;
                throw;
            }
            finally
            {
                // The summary is written in finally, so a failed run is still recorded with its
                // start time and the already advanced next due time.
                BizLayerFactory.GetDatabaseFactory().GetDataManipulationFactory().DataExchangeSummary.Save(ExportDriverSetup.Info.Oid, Timing.NextDueTime.ToLocalTime(), startTime, status);
                NotifyFinished(Token, result);
            }
        }

        private static IIntervalKeeper GetIntervalKeeper(ExportDriverSetupUniLockObjects exportDriverSetup)
        {
            
                var today = DateTime.Now;
                // Only the hour and minute of the configured time are used, and seconds are set to
                // zero.
                var nextSynchTime = new DateTime(today.Year, today.Month, today.Day, exportDriverSetup.AutoSynchronizationTime.Hour, exportDriverSetup.AutoSynchronizationTime.Minute, 0);

                // Example: at 14:30 with a sync time of 02:00, today's time has passed, so the
                // first delay runs to 02:00 tomorrow, which is 11.5 hours. A sync time of 16:00
                // gives 1.5 hours, and a time exactly equal to now rolls over to tomorrow.
                var nextSynchSpan = nextSynchTime > today ? nextSynchTime.Subtract(today) : nextSynchTime.AddDays(1).Subtract(today);

                return new IntervalKeeper(TimeSpan.FromDays(exportDriverSetup.AutoSynchronizationInterval), nextSynchSpan);
            
        }
    }
}
