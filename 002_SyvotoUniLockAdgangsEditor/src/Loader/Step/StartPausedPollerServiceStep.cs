/*
 * Loader step that starts the poller service modules through the shared service client and reports
 * OK. A PollerService is created in PrepareStep and disposed after ExecuteStep in a finally block,
 * while the start itself goes through ULServiceClient.UniqueInstance.StartModules.
 */
using Syvoto.SharedLibrary.Winforms;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.Poller.Service;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.UnilockCommonResources;

using Syvoto.SharedLibrary.Tracing;

namespace Syvoto.UniLock.AdgangsEditor.Loader.Step
{
    public class StartPausedPollerServiceStep : AELoadStepWithData<ULClientConfiguration>
    {
        private PollerService m_Service;

        protected override void Describe()
        {
            Name = "Starter PollerService fra pause";
            Description = "Starter PollerService";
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
                State = StartPollerService();
                rs.State = State;
            }
            finally
            {
                if (m_Service != null)
                {
                    m_Service.Dispose();
                    m_Service = null;
                }
            }
        }

        protected override UMsgRow GetFailedMessage()
        {
            // A failure of this step carries the lost-poller message, placed in the row without
            // DefaultEscapeSequences.
            return new UMsgRow(AdgangsEditorResources.Global_AppExitLostPoller);
        }
        /********************** Private  **********************************/
        
        private AELoadStepState StartPollerService()
        {
            AELoadStepState state = AELoadStepState.Success;

            // Both arguments are true; nothing is read back, so the step reaches Success unless
            // StartModules throws.
            ULServiceClient.UniqueInstance.StartModules(true, true);

            SignalUpdate(UnilockResources.OK);

            return state;
        }
    }
}
