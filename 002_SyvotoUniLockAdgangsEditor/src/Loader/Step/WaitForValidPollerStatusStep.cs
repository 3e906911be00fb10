/*
 * Runs as a loader step that waits for the service client's system status to allow the client to
 * start. As in WaitForDatabaseAttachedStatusStep, a ping window and a status handler are
 * subscribed around the wait and removed in a finally block. A valid system status is awaited for
 * up to 40 s, then the poller state is polled every 250 ms for up to 60 s. On timeout the step
 * fails only off the install PC; on the install PC it still returns Success after signaling ERROR
 * and tracing the error.
 */
using System.Threading;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Exceptions;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.SystemStatus;
using Syvoto.UniLock.Common.UnilockCommonResources;

// ReSharper disable ExceptionNotDocumented

namespace Syvoto.UniLock.AdgangsEditor.Loader.Step
{
    public class WaitForValidPollerStatusStep : AELoadStepWithData<ULClientConfiguration>
    {
        #region Methods

        protected override void Describe()
        {
            Name = "Vent på poller status";
            Description = string.Empty;
        }

        protected override void PrepareStep()
        {
            State = AELoadStepState.Initialized;
        }

        protected override void ExecuteStep(AELoadStepResult rs)
        {
            State = WaitForValidPollerStatus();

            rs.State = State;
        }

        protected override Syvoto.SharedLibrary.Winforms.UMsgRow GetFailedMessage()
        {
            return new Syvoto.SharedLibrary.Winforms.UMsgRow(new Syvoto.SharedLibrary.Winforms.UMsgStr(AdgangsEditorResources.Global_AppExitLostPoller));
        }

        #region State

        /// <summary>
        /// Verify that the poller status is valid.
        /// </summary>
        /// <returns></returns>
        private AELoadStepState WaitForValidPollerStatus()
        {
            AELoadStepState state = AELoadStepState.Success;
            
            try
            {
                ULServiceClient.UniqueInstance.SubscribePingWindow(0);
                ULServiceClient.UniqueInstance.SystemStatusUpdated += OnSystemInfoChanged;

                SignalNewProgress("Venter på poller status");
                // The && short-circuits, so the poller wait is skipped when no valid status
                // arrives within 40 s.
                if (WaitForValidSystemStatus(40000) && WaitForPollerServicePausedOrStarted(60000))
                {
                    SignalNewProgress("OK");
                    // The poller service is either paused or started.
                }
                else
                {
                    // On the install PC a timeout leaves state at Success, so loading continues.
                    if (!AESession.CurrentSession.IsInstallPc)
                    {
                        state = AELoadStepState.Failed;
                    }
                    SignalUpdate(UnilockResources.ERROR, true);

                    SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Failed", false, 2));
                }
            }
            finally
            {
                ULServiceClient.UniqueInstance.SystemStatusUpdated -= OnSystemInfoChanged;
                ULServiceClient.UniqueInstance.UnsubscribePingWindow(0);
            }

            return state;
        }

        private void OnSystemInfoChanged(SystemStatusInfo systemStatusInfo)
        {
            OnStepTimeUpdated();
        }

        /// <summary>
        /// Keeps polling while the client may not start and either startup is in progress or ticks
        /// remain. While IsStartingProgressing is true, the || skips the increment, so time in
        /// progress does not count and the loop can run past maxWaitTime. With 60000 ms the limit
        /// is 240 ticks, and the result is true only if the loop ended before the counter reached
        /// it.
        /// </summary>
        private static bool WaitForPollerServicePausedOrStarted(int maxWaitTime = 5000)
        {
            int waitTime = 0;
            
            // Wait for the poller status to enter a valid state...
            while (!ULServiceClient.UniqueInstance.SystemStatus.IsClientAllowedToStart() && (
                    ULServiceClient.UniqueInstance.SystemStatus.IsStartingProgressing() || waitTime++ < (maxWaitTime / 250)))
            {
                Thread.Sleep(250);
            }
            
            return (waitTime < (maxWaitTime / 250));
        }

        #endregion

        #endregion
    }
}
