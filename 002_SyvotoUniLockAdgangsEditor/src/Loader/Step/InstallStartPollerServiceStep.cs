/*
 * Makes sure the poller service is installed and running, using a PollerService object for the
 * checks and elevated tasks for any change. If the service exists, CheckPollerServiceRunning
 * starts it through UACPollerManagement when it is not running. If it does not exist,
 * InstallAndStartPollerService runs UACPollerServiceInstall and no separate running check follows.
 * PrepareStep creates the PollerService and ExecuteStep disposes it in a finally block, so
 * PrepareStep has to run before every ExecuteStep.
 */
using Syvoto.SharedLibrary.Winforms;
using Syvoto.UniLock.Common.CommonClassLib.Admin;
using Syvoto.UniLock.Common.CommonClassLib.Poller.Service;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.UnilockCommonResources;

using Syvoto.SharedLibrary.Tracing;

namespace Syvoto.UniLock.AdgangsEditor.Loader.Step
{
    public class InstallStartPollerServiceStep : AELoadStepWithData<ULClientConfiguration>
    {
        /// <summary>
        /// Created in PrepareStep, disposed and nulled at the end of ExecuteStep; null outside that
        /// window.
        /// </summary>
        private PollerService m_Service;

        protected override void Describe()
        {
            Name = "Installer og start PollerService";
            Description = "Undersøger om PollerService er installeret";
        }

        protected override void PrepareStep()
        {
            m_Service = new PollerService();
            State = AELoadStepState.Initialized;
        }

        protected override void ExecuteStep(AELoadStepResult rs)
        {

            try
            {
                State = InstallStartPollerService();
                rs.State = State;
            }
            finally
            {
                // Disposal runs even when the check or an elevated task throws; nulling prevents a
                // second dispose on a later call.
                if (m_Service != null)
                {
                    m_Service.Dispose();
                    m_Service = null;
                }
            }
        }

        protected override UMsgRow GetFailedMessage()
        {
            return new UMsgRow(new UMsgStr(AdgangsEditorResources.Global_AppExitLostPoller));
        }

        /********************** Private  **********************************/

        private AELoadStepState InstallStartPollerService()
        {
            AELoadStepState state = AELoadStepState.Success;

            if (m_Service.Exists)
            {
                SignalUpdate(UnilockResources.OK);

                // state enters as Success and comes back unchanged unless starting the service
                // fails.
                state = CheckPollerServiceRunning(m_Service, state);
            }
            else
            {
                SignalUpdate("Ikke installeret");

                state = InstallAndStartPollerService(state);
            }

            return state;
        }

        private AELoadStepState InstallAndStartPollerService(AELoadStepState state)
        {
            //install poller service
            SignalUpdate("Installerer og starter PollerService.... ", false);
            var serviceInstaller = new UACPollerServiceInstall();
            // A false result from the elevated install goes through HandleFailedStep, unlike
            // StartPollerService, which sets Failed and its own message directly.
            if (RunElevatedTask(serviceInstaller))
            {
                SignalUpdate(UnilockResources.OK);
            }
            else
            {
                state = HandleFailedStep();
            }

            return state;
        }

        private AELoadStepState CheckPollerServiceRunning(PollerService service, AELoadStepState state)
        {
            //start poller service
            SignalUpdate("Undersøger om PollerService kører.... ", false);
            // Running is read on the same PollerService instance that answered Exists.
            if (service.Running)
            {
                SignalUpdate(UnilockResources.OK);
            }
            else
            {
                SignalUpdate("Kører ikke");
                // The caller's state is replaced by StartPollerService's result, which builds its
                // own Success or Failed.
                state = StartPollerService();
            }

            return state;
        }

        private AELoadStepState StartPollerService()
        {
            SignalUpdate("Starter PollerService.... ", false);

            //start poller service as elevated process
            var serviceManagement = new UACPollerManagement();
            // Start is set to true before the elevated task runs; the management object is used
            // only for this call.
            serviceManagement.Start = true;

            AELoadStepState state = AELoadStepState.Success;
            if (RunElevatedTask(serviceManagement))
            {
                SignalUpdate(UnilockResources.OK);
            }
            else
            {
                // This failure path does not call HandleFailedStep; it sets Failed, signals ERROR,
                // traces with the step name and adds the start-failure message itself.
                state = AELoadStepState.Failed;
                SignalUpdate(UnilockResources.ERROR);
                SyvotoTrace.Tracer.TraceError("AEPollerService::InstallStartPollerService  -  at task '{0}'", Name);

                MessageToUser.Add(new UMsgRow(new UMsgStr(AdgangsEditorResources.Global_AppExitFailedStartingPoller)));
            }

            return state;
        }
    }
}
