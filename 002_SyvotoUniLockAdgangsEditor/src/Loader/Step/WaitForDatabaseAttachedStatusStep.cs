/*
 * Runs as a loader step that waits for the service client's system status to report the databases
 * ready, polling every 250 ms until a timeout. WaitForDatabaseAttachedStatus subscribes a ping
 * window and a status handler, waits up to 40 s for a valid status, and then polls. Its finally
 * block removes both subscriptions in reverse order, even if an exception escapes. The timeout is
 * the constructor argument or, when that is 0, depends on whether the session is on the install
 * PC. OnSystemInfoChanged forwards each status update to OnStepTimeUpdated.
 */
using System.Threading;
using Syvoto.SharedLibrary.Exceptions;
using Syvoto.SharedLibrary.Types;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.SystemStatus;
using Syvoto.UniLock.Common.UnilockCommonResources;

// ReSharper disable ExceptionNotDocumented

namespace Syvoto.UniLock.AdgangsEditor.Loader.Step
{
    public class WaitForDatabaseAttachedStatusStep : AELoadStepWithData<ULClientConfiguration>
    {
        #region Members

        /// <summary>
        /// Timeout in milliseconds; 0 selects the defaults in GetTimeoutTime.
        /// </summary>
        private readonly int m_TimeOutTime;

        #endregion

        #region Constructor

        public WaitForDatabaseAttachedStatusStep(int timeOutTime = 0)
        {
            m_TimeOutTime = timeOutTime;
        }

        #endregion
        
        #region Methods

        protected override void Describe()
        {
            Name = "Vent på databasen";
            
            // On the install PC the step waits for a connection; elsewhere it only checks that the
            // database is attached.
            if(AESession.CurrentSession.IsInstallPc)
                Description = "Venter på database forbindelse";
            else
                Description = "Undersøger om databasen er tilkoblet";
        }

        protected override void PrepareStep()
        {
            State = AELoadStepState.Initialized;

            // Exit is set to false only on the install PC; on other machines it keeps its previous
            // value.
            if (AESession.CurrentSession.IsInstallPc)
            {
                Exit = false;
            }
        }

        protected override void ExecuteStep(AELoadStepResult rs)
        {
            State = WaitForDatabaseAttachedStatus();
            
            rs.State = State;
        }

        protected override Syvoto.SharedLibrary.Winforms.UMsgRow GetFailedMessage()
        {
            return new Syvoto.SharedLibrary.Winforms.UMsgRow("Der kunne ikke skabes forbindelse til databasen. Adgangseditoren lukker");
        }

        private AELoadStepState WaitForDatabaseAttachedStatus()
        {
            AELoadStepState state = AELoadStepState.Success;

            try
            {
                ULServiceClient.UniqueInstance.SubscribePingWindow(0);
                ULServiceClient.UniqueInstance.SystemStatusUpdated += OnSystemInfoChanged;

                // Gives the status up to 40 s to become valid before the database readiness is
                // polled.
                WaitForValidSystemStatus(40000);

                if (WaitForDatabaseAttached(GetTimeoutTime()))
                {
                    SignalUpdate(UnilockResources.OK, true);
                }
                else
                {
                    state = HandleFailedStep();
                }
            }
            finally
            {
                ULServiceClient.UniqueInstance.SystemStatusUpdated -= OnSystemInfoChanged;
                ULServiceClient.UniqueInstance.UnsubscribePingWindow(0);
            }

            return state;
        }
        
        /// <summary>
        /// For example, new WaitForDatabaseAttachedStatusStep() gives 5000 ms on an ordinary PC and
        /// 40000 ms on the install PC; any nonzero constructor value takes precedence.
        /// </summary>
        private int GetTimeoutTime()
        {
            if (m_TimeOutTime != 0)
                return m_TimeOutTime;

            int timeoutTime = 5000;
            if (AESession.CurrentSession.IsInstallPc)
                timeoutTime = 40000;

            return timeoutTime;
        }

        /// <summary>
        /// Counts 250 ms ticks; 5000 ms allows 20. The increment in the condition runs only while
        /// the databases are not ready, so a ready status on the first check returns true with
        /// waitTime 0. If the ticks run out, waitTime ends at 21 and the result is false.
        /// </summary>
        private bool WaitForDatabaseAttached(int maxWaitTime = 5000)
        {
            int waitTime = 0;
            
            while (!ULServiceClient.UniqueInstance.SystemStatus.IsDatabasesReady() &&
                    waitTime++ < (maxWaitTime / 250))
            {
                Thread.Sleep(250);
            }

            return (waitTime < (maxWaitTime / 250));
        }

        private void OnSystemInfoChanged(SystemStatusInfo systemStatusInfo)
        {
            OnStepTimeUpdated();
        }

        #endregion
    }
}
