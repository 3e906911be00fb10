/*
 * Loader step that tells the poller service, for the current session, to mark polling as inactive,
 * then signals OK and reports Success.
 */
using Syvoto.SharedLibrary.Winforms;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.UnilockCommonResources;

namespace Syvoto.UniLock.AdgangsEditor.Loader.Step
{
    class SetPollingStateStep : AELoadStepWithData<ULClientConfiguration>
    {
        protected override void Describe()
        {
            Name = "Stop polling";
            Description = "Stopper polling";
        }

        protected override void PrepareStep()
        {
            State = AELoadStepState.Initialized;
            Exit = false;
        }

        protected override void ExecuteStep(AELoadStepResult rs)
        {
            State = SetPollingState();
            rs.State = State;
        }

        protected override UMsgRow GetFailedMessage()
        {
            return null;
        }

        /********************** Private  **********************************/

        private AELoadStepState SetPollingState()
        {
            // No reply from SetPollingActive is read, so only an exception would keep this step
            // from reporting Success.
            ULServiceClient.UniqueInstance.Command.SetPollingActive(GetSessionInfo(), PollingStatusEnum.PollingInactive);
            SignalUpdate(UnilockResources.OK);
            return AELoadStepState.Success;
        }
    }
}
