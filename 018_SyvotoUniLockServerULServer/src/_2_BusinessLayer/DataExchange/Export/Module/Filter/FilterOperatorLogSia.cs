/*
 * Two more SIA export filters, one for operator log entries and one for system log entries, each
 * built on the lid check of FilterDataApproverSia. Both reject null data and then decide by
 * LogNumber. Unlike the control point filter, they consult the lid only for some numbers, so the
 * lid check runs after a number has matched. The operator filter approves its listed numbers only
 * with a valid lid. The system filter splits its numbers three ways: some need a valid lid, some
 * are approved outright, and two depend on the entry's alarm flag.
 */
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.ExportTask.Logs;


namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.Filter
{
    public class FilterOperatorLogSia : FilterDataApproverSia, IFilterOperatorLogSia
    {
        #region Methods

        /// <summary>
        /// Gibt true zurück, wenn der zu filternde Datensatz akzeptiert ist, andernfalls false.
        /// </summary>
        /// <param name="data">Zu filternder Datensatz.</param>
        /// <returns>true, wenn der zu filternde Datensatz akzeptiert ist, andernfalls false.</returns>
        public bool IsApproved( ExportTaskOperatorLog data )
        {
            return data != null &&
                   IsApprovedLog( data.LogEntry );

        }


        private bool IsApprovedLog( Syvoto.UniLock.Common.Types.DataContracts.DAO.dbLogEntry logEntry )
        {
            switch ( logEntry.LogNumber )
            {
                // Every number in this group is approved only if the entry's ControlPointLid
                // passes the base check, so a missing lid or a lid whose hex text contains a
                // letter rejects it.
                case PollingLogNumber.OpenByOperatorButtonPressed:
                case PollingLogNumber.OpenByOperatorButtonPressedConfiguration:
                case PollingLogNumber.Some22013:
                case PollingLogNumber.HousedrawConfigurationChanged:
                case PollingLogNumber.Some22041:
                case PollingLogNumber.Some22042:
                case PollingLogNumber.Some22043:
                case PollingLogNumber.Some22044:
                    return IsApprovedControlPointLid( logEntry.ControlPointLid );
                
                // Every other log number is rejected, whatever its lid.
                default:
                    return false;
            }
        }

        #endregion
    }


    public class FilterSystemLogSia : FilterDataApproverSia, IFilterSystemLogSia
    {
        #region Methods

        /// <summary>
        /// Gibt true zurück, wenn der zu filternde Datensatz akzeptiert ist, andernfalls false.
        /// </summary>
        /// <param name="data">Zu filternder Datensatz.</param>
        /// <returns>true, wenn der zu filternde Datensatz akzeptiert ist, andernfalls false.</returns>
        public bool IsApproved( ExportTaskSystemLog data )
        {
            return data != null &&
                    IsApprovedLog( data.LogEntry );
        }



        private bool IsApprovedLog( Syvoto.UniLock.Common.Types.DataContracts.DAO.dbLogEntry logEntry )
        {
            switch (logEntry.LogNumber)
            {
                // These three numbers need a valid lid, the same rule as the operator filter
                // applies.
                case PollingLogNumber.DeviceStarted:
                case PollingLogNumber.InterruptLockControllerRebooted:
                case PollingLogNumber.InterruptLockControllerVersionUpdate:
                    return IsApprovedControlPointLid( logEntry.ControlPointLid );
                // This group is approved without looking at the lid, so an entry with a missing
                // lid still passes.
                case PollingLogNumber.LockControllerVersion:
                case PollingLogNumber.LockControllerVersionRequested:
                case PollingLogNumber.LockControllerUnlockable:
                case PollingLogNumber.LockControllerUnLockable:
                case PollingLogNumber.LockControllerNoExternalReaderPowerSupplyVoltage:
                case PollingLogNumber.LockControllerExternalReaderPowerSupplyVoltageGood:
                case PollingLogNumber.InterruptLockControllerListWasSent:
                case PollingLogNumber.Some20901:
                case PollingLogNumber.Some20902:
                case PollingLogNumber.Some20903:
                case PollingLogNumber.Some20904:
                case PollingLogNumber.Some20905:
                    return true;
                // These two numbers pass only when the entry is flagged as an alarm; the same
                // number with IsAlarm false is rejected.
                case PollingLogNumber.Some11001:
                case PollingLogNumber.Some11002:
                    return logEntry.IsAlarm;

                default:
                    return false;
            }
        }

        #endregion
    }
}
