/*
 * Daily timed task that logs an alarm when the self-hosted Web API's certificate has expired or
 * will expire soon. The first check is due 30 seconds after construction. Each Execute runs the
 * check, pushes the next due time 24 hours ahead and raises Finished. The check runs only when the
 * server is set to start and is Starting or Running. Any exception inside it is traced instead of
 * propagated, so scheduling continues.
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
    public class CheckWebAPICertificateExpireCommand : ITimedTask
    {
        private const int CheckIntervalHours = 24;

        private readonly IActivityLogPCFactory m_ActivityLogHandler;
        private readonly ITimeKeeper m_Timing;

        private readonly ISelfHostingServer m_WebAPIServer;

        // Constructor
        public CheckWebAPICertificateExpireCommand(ISelfHostingServer webAPIServer, IActivityLogPCFactory activityLogHandler)
        {
            m_ActivityLogHandler = activityLogHandler;
            m_WebAPIServer = webAPIServer;
            Token = TimedTaskToken.CheckWebAPICertificateExpired;
            // The startup delay is a fixed 30 seconds, separate from CheckIntervalHours.
            m_Timing = new TimeKeeper( DateTime.Now.AddSeconds (30) );
        }

        // Methods
        private void CheckCertificate()
        {
            try
            {
                if (m_WebAPIServer.WebAPISetup.StartServer)
                {
                    // Any other status skips the check entirely.
                    if ((m_WebAPIServer.StatusInformation.Status == WebAPIStatus.Starting ||
                         m_WebAPIServer.StatusInformation.Status == WebAPIStatus.Running))
                    {
                        dbLogEntry logEntry = null;
                        double daysLeftToExpire = m_WebAPIServer.StatusInformation.GetDaysTilCertificateExpires();
                        // Days can be fractional, and zero or below counts as expired; for
                        // example, -0.5 and 0 both log CertificateExpired.
                        if (daysLeftToExpire <= 0)
                        {
                            logEntry = m_ActivityLogHandler.CreatePollerLog(PollingLogNumber.WebAPI_CertificateExpired, null);
                        }
                        else
                        {
                            // Fewer than 15 days logs a warning: 14.9 logs CertificateWillExpire,
                            // while exactly 15 or more leaves logEntry null and nothing is logged.
                            if (daysLeftToExpire < 15 && daysLeftToExpire > 0)
                            {
                                logEntry = m_ActivityLogHandler.CreatePollerLog(PollingLogNumber.WebAPI_CertificateWillExpire, null);
                            }
                        }

                        if (logEntry != null)
                        {
                            // Each alarm carries the certificate name and expiry date, the
                            // configured port and this machine's name.
                            logEntry.Elements.AddElement(new LogEntryElementString(LogElementTypeString.WebApi_CertificateName, m_WebAPIServer.StatusInformation.CertificateInformation.Name));
                            logEntry.Elements.AddElement(new LogEntryElementDatetime(LogElementTypeDatetime.WebApi_CertificateExpireDateTime, m_WebAPIServer.StatusInformation.CertificateInformation.ExpireDate) );
                            logEntry.Elements.AddElement(new LogEntryElementNumber(LogElementTypeNumber.WebAPI_Port, m_WebAPIServer.WebAPISetup.Port));
                            logEntry.Elements.AddElement(new LogEntryElementString(LogElementTypeString.WebApi_ServerName, Environment.MachineName));
                            logEntry.AlarmType = AlarmTypes.Alarm;
                            // Because the check repeats every 24 hours, a certificate inside the
                            // 15-day window produces one alarm per day for as long as these
                            // conditions hold.
                            m_ActivityLogHandler.SaveAndSendLog(logEntry);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Catching the exception here keeps Execute rescheduling and raising Finished even
                // when the status or certificate lookups fail.
                SyvotoTrace.Tracer.TraceError(@"CheckWebAPICertificateExpireCommand::CheckCertificate Exception {0}", e);
            }
        }


        public void Dispose()
        {
        }

        /// <summary>
        /// Finished always reports true, whatever the check found and even when it failed.
        /// </summary>
        public void Execute()
        {
            // Try check certificate: 
            CheckCertificate();
            // Reset next due time 1 days from now.
            m_Timing.SetNextDueTime( DateTime.Now.AddHours(CheckIntervalHours) );

            NotifyFinished(true);
        }

        public bool IsDueNow()
        {
            return m_Timing.IsDueNow();
        }

        public TimedTaskToken Token { get; }

        public event Action<TimedTaskToken, bool> Finished;

        private void NotifyFinished(bool result)
        {
            // The local copy guards against the last handler detaching between the null check and
            // the invocation.
            var finished = Finished;
            finished?.Invoke(Token, result);
        }
    }
}
