/*
 * A timed task that checks the expiry of the self-hosted Web API's certificate once a day. It
 * first becomes due 30 seconds after construction, and each run sets the next one 24 hours later.
 * When the server is running and the certificate has expired or expires in under 15 days, it sets
 * the server temporarily down with a matching reason and saves and sends a system alarm log with
 * the certificate name, expiry date, port and machine name. Exceptions during the check are traced
 * and swallowed, so every run reports success.
 */
using System;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.PollerCommunication.Communication.LogEntryFactory;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.Logs;
using Syvoto.UniLock.Common.Types.TimedTasks;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.TimedTasks.Timing;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.SelfHostedServer;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.TimedTasks.Commands
{
    public class WebAPICheckCertificateCommand : ITimedTask, IDisposable
    {
        /// <summary>
        /// Hours between checks, counted from the end of each run.
        /// </summary>
        private const int m_CheckIntervalHours = 24;
        private readonly IActivityLogPCFactory m_ActivityLogHandler;
        private readonly ITimeKeeper m_Timing;
        private readonly ISelfHostingServer m_WebAPIServer;

        public WebAPICheckCertificateCommand(ISelfHostingServer webAPIServer, IActivityLogPCFactory activityLogHandler)
        {
            m_ActivityLogHandler = activityLogHandler;
            m_WebAPIServer = webAPIServer;
            Token = TimedTaskToken.WebAPICheckCertificateToken;
            // Unlike an interval keeper, TimeKeeper takes an absolute due time here and in
            // SetNextDueTime.
            m_Timing = new TimeKeeper(DateTime.Now.AddSeconds(30)); // First check in 30 seconds
        }

        #region ITimedTask Members

        #region Instance Properties

        public TimedTaskToken Token { get; }
        public event Action<TimedTaskToken, bool> Finished;

        #endregion

        #region Instance Methods

        public void Dispose()
        {
        }

        /// <summary>
        /// Reports true even if the check threw, since CheckCertificate catches every exception.
        /// </summary>
        public void Execute()
        {
            CheckCertificate();

            // Continue checking in 24 hours
            m_Timing.SetNextDueTime(DateTime.Now.AddHours(m_CheckIntervalHours));
            NotifyFinished(true);
        }

        public bool IsDueNow()
        {
            return m_Timing.IsDueNow();
        }

        private void CheckCertificate()
        {
            try
            {
                if (m_WebAPIServer.StatusInformation.IsRunning())
                {
                    dbLogEntry logEntry = null;
                    // Example cases: 0 or less is treated as expired; 14 gives a warning; 15 or
                    // more does neither, and no log is written.
                    var daysTilCertExpires = m_WebAPIServer.StatusInformation.GetDaysTilCertificateExpires();

                    // Label certificate as expired
                    if (daysTilCertExpires <= 0)
                    {
                        logEntry = m_ActivityLogHandler.CreatePollerLog(PollingLogNumber.CertificateHasExpired);
                        m_WebAPIServer.UpdateStatus(WebAPIStatus.temporally_down, WebAPIStatusReason.certificate_is_expired);
                    }
                    // Log expiration warning 2 weeks before it will expire
                    else if (daysTilCertExpires < 15 && daysTilCertExpires > 0)
                    {
                        logEntry = m_ActivityLogHandler.CreatePollerLog(PollingLogNumber.CertificateExpiryWarning);
                        m_WebAPIServer.UpdateStatus(WebAPIStatus.temporally_down, WebAPIStatusReason.certificate_about_to_expire);
                    }

                    // Null means neither branch matched, so a certificate with 15 or more days
                    // left produces no log.
                    if (logEntry != null)
                    {
                        logEntry.Elements.AddElement(new LogEntryElementString(new LogElementTypeString(ElementStringValues.CertificateName), m_WebAPIServer.StatusInformation.CertificateInformation.Name));
                        logEntry.Elements.AddElement(new LogEntryElementDatetime(new LogElementTypeDatetime(ElementDatetimeValues.CertificateExpiryDate), m_WebAPIServer.StatusInformation.CertificateInformation.ExpireDate));
                        logEntry.Elements.AddElement(new LogEntryElementNumber(new LogElementTypeNumber(ElementNumberValues.WebServicePort), m_WebAPIServer.StatusInformation.Port));
                        logEntry.Elements.AddElement(new LogEntryElementString(new LogElementTypeString(ElementStringValues.ServerName), Environment.MachineName));
                        // Marks the log as a system alarm for both the expired and the warning
                        // case.
                        logEntry.AlarmType = AlarmTypes.system;
                        m_ActivityLogHandler.SaveAndSendLog(logEntry);
                    }
                }
            }
            catch (Exception errorException)
            {
                // Swallowed after tracing, so the next check is still scheduled by Execute.
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo($"Exception {errorException}");
            }
        }

        private void NotifyFinished(bool result)
        {
            Finished?.Invoke(Token, result);
        }

        #endregion

        #endregion
    }
}
