/*
 * Scheduled command that triggers a Sia export sync on a fixed link test interval. The constructor
 * saves the first due time in the data exchange summary. Each Execute moves the due time forward,
 * asks the export module to sync the channel when a setup clone is obtained, and then raises
 * Finished.
 */
using System;
using Syvoto.UniLock.Common.Types.DataExchange.Export.DriverSetup;
using Syvoto.UniLock.Common.Types.TimedTasks;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.TimedTasks.Timing;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.TimedTaskCommands
{
    public class ExportCommandSia : ExportCommandBase<ExportDriverSetupSia>
    {
        public ExportCommandSia(IBusinessLayerFactory bizLayerFactory, ExportDriverSetupSia exportDriverSetup)
            : base(bizLayerFactory, exportDriverSetup, TimedTaskToken.ExportSia(exportDriverSetup.Info.Id.ChannelNumber), GetIntervalKeeper(exportDriverSetup))
        {
            BizLayerFactory.GetDatabaseFactory().GetDataManipulationFactory().DataExchangeSummary.Save(exportDriverSetup.Info.Oid, Timing.NextDueTime.ToLocalTime());
        }

        public override void Execute()
        {
            var result = false;
            try
            {
                // The next due time is set before the sync, so a sync that throws still leaves the
                // schedule advanced.
                Timing.SetNextDueTime();

                ExportDriverSetupSia exportDriverSetup;
                if (GetExportDriverSetupClone(out exportDriverSetup))
                {
                    BizLayerFactory.GetIntegrationFactory().GetExportModule().Sync(exportDriverSetup.Info.Oid, exportDriverSetup.ChannelType);
                }

                result = true;
            }
            finally
            {
                // If anything throws, result stays false, and the exception still propagates after
                // Finished has been raised.
                NotifyFinished(Token, result);
            }
        }

        private static IIntervalKeeper GetIntervalKeeper(ExportDriverSetupSia exportDriverSetup)
        {
            // An interval of zero falls back to one minute. For example, a value of 15 gives a 15
            // minute span, which is used both as the period and as the first delay.
            var intervalTimeSpan = exportDriverSetup.LinkTestIntervalMinutes == 0 ? TimeSpan.FromMinutes(1) : TimeSpan.FromMinutes(exportDriverSetup.LinkTestIntervalMinutes);
            return new IntervalKeeper(intervalTimeSpan, intervalTimeSpan);
        }
    }
}
