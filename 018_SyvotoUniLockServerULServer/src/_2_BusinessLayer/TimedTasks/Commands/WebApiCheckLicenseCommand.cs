/*
 * A timed task that enforces the end of the Web API's demo period. It runs every 10 minutes, and 5
 * seconds after any status change of the server. When a demo end is set and no manual shutdown is
 * configured, it sets a running server temporarily down if the end is less than 8 hours away. If
 * the end has passed or is more than 8 hours away, it clears the demo end, disables server start,
 * persists the license information and setup, and marks the server not running.
 */
using System;
using Syvoto.UniLock.Common.CommonClassLib.Operators;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.TimedTasks;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.TimedTasks.Timing;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.SelfHostedServer;
using Syvoto.SharedLibrary.TypeExtensions;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.TimedTasks.Commands
{
    public class WebAPICheckLicenseCommand : ITimedTask, IDisposable
    {
        private readonly ITimeKeeper m_Timing;
        private readonly ISelfHostingServer m_WebAPIServer;

        /// <summary>
        ///     Session object to append when persisting WebAPI configuration.
        /// </summary>
        private readonly dbSessionInfo m_ServerSessionInfo = new dbSessionInfo(WebAPIOperator.Instance, BuiltInOperatorGroup.Instance, null, SoftwareNumber.WebAPI);
        private readonly IWebApiConfigurationManipulatorInternal m_WebApiConfigurationManipulator;

        public WebAPICheckLicenseCommand(ISelfHostingServer webAPIServer, IWebApiConfigurationManipulatorInternal webApiConfigurationManipulator)
        {
            m_WebAPIServer = webAPIServer;
            m_WebApiConfigurationManipulator = webApiConfigurationManipulator;
            Token = TimedTaskToken.WebAPICheckLicenseToken;
            // Absolute first due time; later runs are rescheduled by Execute and by status
            // changes.
            m_Timing = new TimeKeeper(DateTime.Now.AddSeconds(45)); // First run after 45 seconds
            // Any status change pulls the next run forward to 5 seconds after the change.
            m_WebAPIServer.StatusChanged += OnWebAPIServerStatusChanged;
        }

        #region ITimedTask Members

        #region Instance Properties

        public TimedTaskToken Token { get; }
        public event Action<TimedTaskToken, bool> Finished;

        #endregion

        #region Instance Methods

        public bool IsDueNow()
        {
            return m_Timing.IsDueNow();
        }

        public void Execute()
        {
            // Deep copy, so the changes made below do not touch the server's live setup object;
            // they take effect through the saves.
            var license = DeepCopyByExpressionTree.Clone(m_WebAPIServer.WebAPISetup);
            var status = m_WebAPIServer.StatusInformation;
            var licenseInfo = status.LicenseInformation;
            if (licenseInfo.DemoRoundEnds.HasValue && !license.ManualShutdown)
            {
                // All comparisons use UTC. Example: at 12:00 UTC a demo ending at 15:00 falls in
                // the 8-hour window, so a running server is set temporarily down; a stopped server
                // in that window meets neither branch.
                if ((licenseInfo.DemoRoundEnds.Value > DateTime.UtcNow) && (licenseInfo.DemoRoundEnds.Value <= DateTime.UtcNow.AddHours(8)) && status.IsRunning())
                {
                    m_WebAPIServer.UpdateStatus(WebAPIStatus.temporally_down, WebAPIStatusReason.online_demo_round_ended);
                }
                else if ((licenseInfo.DemoRoundEnds.Value <= DateTime.UtcNow) || (licenseInfo.DemoRoundEnds.Value > DateTime.UtcNow.AddHours(8)))
                {
                    // Reached when the end has passed, such as 11:00 at 12:00, or lies beyond 8
                    // hours, such as 21:00 at 12:00.
                    license.DemoRoundEnds = null;
                    license.StartServer = false;
                    license.ManualShutdown = false;
                    // The license information is saved before the setup, and both use the cleared
                    // copy.
                    m_WebApiConfigurationManipulator.SaveLicenseInformation(license.DemoRoundEnds, license.DemoRoundsSpent, m_ServerSessionInfo, saveToLog: true, showLog: false);
                    m_WebApiConfigurationManipulator.Save(license, m_ServerSessionInfo, true, true, true);
                    m_WebAPIServer.UpdateStatus(WebAPIStatus.not_running, WebAPIStatusReason.license_expired);
                }
            }

            // Rescheduled after every run whatever branch was taken; a status change later
            // overrides this with 5 seconds.
            m_Timing.SetNextDueTime(DateTime.Now.AddMinutes(10));
            NotifyFinished(true);
        }

        #endregion

        #endregion

        #region IDisposable Members

        #region Instance Methods

        public void Dispose()
        {
            //do nothing
        }

        #endregion

        #endregion

        #region Event Handler

        /// <summary>
        ///     Restarts the command in 5 seconds if the web API server changes its status.
        /// </summary>
        private void OnWebAPIServerStatusChanged(WebAPIStatus status)
        {
            m_Timing.SetNextDueTime(DateTime.Now.AddSeconds(5));
        }

        private void NotifyFinished(bool result)
        {
            Finished?.Invoke(Token, result);
        }

        #endregion
    }
}
