/*
 * Decides whether a control point log entry goes into the SIA export. IsApproved rejects null
 * data, then requires the entry's ControlPointLid to pass the lid check in FilterDataApproverSia,
 * and only then looks at the log number. That base check is also used by the operator and system
 * log filters. It converts the lid with ConvertUtil.ConvertToHexString and approves it only when
 * that text is made up solely of decimal digits. The log-number check approves a fixed set of
 * opening-related numbers outright and one closing number depending on the previous security
 * level, and it rejects every other number.
 */
using System.Text.RegularExpressions;
using Syvoto.SharedLibrary.Conversion;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.ExportTask.Logs;


namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.Filter
{
    public class FilterControlPointLogSia : FilterDataApproverSia, IFilterControlPointLogSia
    {
        #region Methods

        /// <summary>
        /// Gibt true zurück, wenn der zu filternde Datensatz akzeptiert ist, andernfalls false.
        /// </summary>
        /// <param name="data">Zu filternder Datensatz.</param>
        /// <returns>true, wenn der zu filternde Datensatz akzeptiert ist, andernfalls false.</returns>
        public bool IsApproved( ExportTaskControlpointLog data )
        {
            // The && chain is evaluated left to right and stops at the first false, so null data
            // returns false before LogEntry is read, and the log number is only inspected once the
            // lid has been approved.
            return data != null &&
                   IsApprovedControlPointLid( data.LogEntry.ControlPointLid ) &&
                   IsApprovedLog( data.LogEntry );
        }


        /// <summary>
        /// This is a pure lookup on LogNumber with no side effects, so exporting a further number
        /// only needs another case label in the matching group below.
        /// </summary>
        private bool IsApprovedLog( Syvoto.UniLock.Common.Types.DataContracts.DAO.dbLogEntry logEntry )
        {
            switch ( logEntry.LogNumber )
            {
                // Each label in this group approves the entry unconditionally, whatever the other
                // fields of the log entry hold.
                case PollingLogNumber.OpeningSucceeded:
                case PollingLogNumber.OpeningCommandReceived:
                case PollingLogNumber.OpeningSucceededVip:
                case PollingLogNumber.OpeningCommandReceivedVip:
                case PollingLogNumber.OpenByOperatorButtonSucceeded:
                case PollingLogNumber.OpenByDoorCommandCommandReceived:
                case PollingLogNumber.OpenByOperatorButtonCommandReceived:
                case PollingLogNumber.OpenByInternalReaderSucceeded:
                case PollingLogNumber.OpenByInternalReaderRequested:
                case PollingLogNumber.OpenByInternalReaderRequestedByController:
                case PollingLogNumber.OpenByInternalExitRequest:
                case PollingLogNumber.OpenByDoorCommandAccepted:
                case PollingLogNumber.OpeningByDoorCommandSucceededVip:
                case PollingLogNumber.OpenByOperatorButtonSucceededVip:
                case PollingLogNumber.HoldOpenAlarmOpening:
                case PollingLogNumber.OpenByOperatorButtonActivated:
                case PollingLogNumber.OpenByOperatorButtonProcessed:
                case PollingLogNumber.OpeningByDoorCommandActivated:
                case PollingLogNumber.OpeningByDoorCommandAbortedByUser:
                case PollingLogNumber.OpeningByCardOfflineValidationSucceeded:
                case PollingLogNumber.OpeningByCardOfflineValidationSucceededVIP:
                case PollingLogNumber.OpeningAccepted:
                case PollingLogNumber.OpeningByCardOfflineValidationSucceededWithoutTimezone:
                case PollingLogNumber.OpeningByCardOfflineValidationSucceededWithoutTimezoneVIP:
                case PollingLogNumber.OpenByInternalExitRequestActivated:
                case PollingLogNumber.OpenByInternalExitRequestAccepted:
                case PollingLogNumber.OpenByInternalReaderOutActivated:
                case PollingLogNumber.OpenByInternalReaderOutInactivated:
                case PollingLogNumber.OpenByInternalReaderOutAccepted:
                case PollingLogNumber.OpeningByCardOfflineValidationAwRequest:
                case PollingLogNumber.OpeningByCardOfflineValidationAwRequestVIP:
                case PollingLogNumber.OpeningByCardOfflineValidationActivated:
                case PollingLogNumber.OpenByCardWithAuthenticationCodeSucceeded:
                case PollingLogNumber.OpenByCardWithAuthenticationCodeSucceededVIP:
                case PollingLogNumber.OpenByEmergenceRequestByController:
                case PollingLogNumber.EmergenceOpenByController:
                case PollingLogNumber.EmergenceOpenByControllerVIP:
                case PollingLogNumber.OpeningSetPortOpenByVIP:
                case PollingLogNumber.CloseEAByVIP:
                case PollingLogNumber.OpeningSetPortOpenByDCWithAT:
                case PollingLogNumber.OpeningSetPortOpenByDCWithATVIP:
                case PollingLogNumber.OpenByEmergenceRequestByControllerClosedLoop:
                case PollingLogNumber.OpenByEaDoorCommandSetToHomeState:
                case PollingLogNumber.OpenByEaInternalReaderRequestedSetToHomeState:
                case PollingLogNumber.OpenByEaInternalExitSetToHomeState:
                case PollingLogNumber.OpenByEaCardReservationSetToHomeState:
                case PollingLogNumber.OpeningSetPortOpenByVIPClosingDelayCheck:
                case PollingLogNumber.OpeningByControlAccessConnectorActivated:
                case PollingLogNumber.OpenByControlAccessConnectorActivated:
                    return true;

                // This number is approved only when PreviousSecurityLevel is exactly 40 or 41; for
                // example 40 or 41 approves, while 39 or 42 rejects.
                case PollingLogNumber.CloseLockUnlockingOperationFinished:
                    return logEntry.PreviousSecurityLevel == 40
                           || logEntry.PreviousSecurityLevel == 41;
                // Any log number not listed above is rejected by this filter.
                default:
                    return false;
            }
        }

        #endregion
    }



    /// <summary>
    /// Abstract base holding the lid check shared by the SIA log filters; it keeps no state, so one
    /// instance can check any number of entries in any order.
    /// </summary>
    public abstract class FilterDataApproverSia
    {
        #region Methods

        /// <summary>
        /// Überprüft ob die ControlPointLid vorhanden ist.
        /// </summary>
        /// <param name="lid">ControlPointLid.</param>
        /// <returns>true, wenn die ControlPointLid vorhanden ist, andernfalls false.</returns>
        protected bool IsApprovedControlPointLid( uint? lid )
        {
            // A missing lid is rejected before any conversion is attempted.
            if ( !lid.HasValue )
            {
                return false;
            }

            // The numeric lid is turned into its hexadecimal text form, and approval depends on
            // that text rather than on the numeric value.
            var lidAsString = ConvertUtil.ConvertToHexString( lid.Value, 0, string.Empty, true, 4 );
            // The anchored pattern needs at least one character and only 0-9 across the whole
            // string, so an empty result or any letter fails; for example "0123" matches while
            // "01A3" does not.
            var regEx = new Regex( "^[0-9]+$" );
            return regEx.IsMatch( lidAsString );
        }

        #endregion
    }
}
