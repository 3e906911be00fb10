/*
 * Turns export write results into activity log entries for the exchange channel that produced
 * them. A return code of Yes becomes a write-ok entry and No becomes a write-not-ok entry; any
 * other code adds nothing. Each entry carries the channel OID and name, is marked as an alarm, and
 * stores the action description as its Info string value. The receiver and oid arguments are not
 * used.
 */
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.Logs;
using Syvoto.UniLock.Common.Types.DataExchange.Export;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.ActivityLog;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.ActionLogger
{
    public class ExportResultLogger : IExportActivityLogger
    {
        private readonly IActivityLogHandler m_ActivityLogHandler;

        public ExportResultLogger(IActivityLogHandler activityLogHandler)
        {
            m_ActivityLogHandler = activityLogHandler;
        }

        public void OnActionPerformed(string receiver, string actionDescription, WriteReturnCodesEnum returnCode, long oid, long channelOid, string channelName)
        {
            // The entry is passed to the activity log handler only when GetLog produced one.
            if (GetLog(out var log, actionDescription, returnCode, channelOid, channelName))
            {
                m_ActivityLogHandler.AddLog(log);
            }
        }

        private bool GetLog(out dbLogEntry log, string actionDescription, WriteReturnCodesEnum returnCode, long channelOid, string channelName)
        {
            log = null;
            switch (returnCode)
            {
                case WriteReturnCodesEnum.Yes:
                    log = CreateLog(PollingLogNumber.ExchangeExportWriteOk, actionDescription, channelOid, channelName);
                    break;
                case WriteReturnCodesEnum.No:
                    log = CreateLog(PollingLogNumber.ExchangeExportWriteNok, actionDescription, channelOid, channelName);
                    break;
            }
            // Returns true only for the Yes and No codes, because those are the only cases that
            // assign log.
            return log != null;
        }

        private dbLogEntry CreateLog(PollingLogNumber logNumber, string actionDescription, long channelOid, string channelName)
        {
            var log = new dbLogEntry
            {
                LogNumber = logNumber,
                ExchangeChannelOID = channelOid,
                ExchangeChannelName = channelName,
                AlarmType = AlarmTypes.Alarm
            };
            log.SetStringValue(ElementStringValues.Info, actionDescription);
            return log;
        }
    }
}
