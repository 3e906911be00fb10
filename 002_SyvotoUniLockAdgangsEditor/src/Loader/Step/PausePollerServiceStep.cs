/*
 * Loader step that stops the poller service modules for a given SystemStopReason through the
 * shared service client and reports OK. A PollerService is created in PrepareStep and disposed
 * after ExecuteStep, while the pause itself goes through
 * ULServiceClient.UniqueInstance.StopModules.
 */
using Syvoto.SharedLibrary.Winforms;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.Poller.Service;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.UnilockCommonResources;

using Syvoto.SharedLibrary.Tracing;


namespace Syvoto.UniLock.AdgangsEditor.Loader.Step
{
    public class PausePollerServiceStep : AELoadStepWithData<ULClientConfiguration>
    {
        private PollerService m_Service;
        /// <summary>
        /// Fixed at construction and passed unchanged to StopModules.
        /// </summary>
        readonly SystemStopReason m_StopReason;

        public PausePollerServiceStep(SystemStopReason stopReason)
        {
            m_StopReason = stopReason;
        }

        protected override void Describe()
        {
            Name = "Pause Pollerservice";
            Description = "Sætter Pollerservice på pause";
        }

        protected override void PrepareStep()
        {
            m_Service = new PollerService();
            State = AELoadStepState.Initialized;
            Exit = false;
        }

        protected override void ExecuteStep(AELoadStepResult rs)
        {
            try
            {
                State = PausePollerService();
                rs.State = State;
            }
            finally
            {
                // Disposal happens even when StopModules throws.
                if (m_Service != null)
                {
                    m_Service.Dispose();
                    m_Service = null;
                }
            }
        }

        protected override UMsgRow GetFailedMessage()
        {
            return null;
        }

        /********************** Private  **********************************/
        
        private AELoadStepState PausePollerService()      
        {
            AELoadStepState state = AELoadStepState.Success;

            // Second argument is true; no result from StopModules is read, so only an exception
            // keeps the step from returning Success.
            ULServiceClient.UniqueInstance.StopModules(m_StopReason, true);

            SignalUpdate(UnilockResources.OK);

            return state;
        }
    }
}
