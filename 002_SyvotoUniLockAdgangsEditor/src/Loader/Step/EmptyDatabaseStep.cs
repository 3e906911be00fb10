/*
 * Loader step that asks the poller service to empty its database for the current session and then
 * drops the client's buffered activity logs. A false reply from the service turns into
 * HandleFailedStep's state; a true reply signals OK and reports Success.
 */
using Syvoto.SharedLibrary.Winforms;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.Poller.ClientCache;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.UnilockCommonResources;

using Syvoto.SharedLibrary.Tracing;

namespace Syvoto.UniLock.AdgangsEditor.Loader.Step
{
    class EmptyDatabaseStep : AELoadStepWithData<ULClientConfiguration>
    {
        protected override void Describe()
        {
            Name = "Tøm database";
            Description = "Tømmer database";
        }

        protected override void PrepareStep()
        {
            State = AELoadStepState.Initialized;
            Exit = false;
        }

        protected override void ExecuteStep(AELoadStepResult rs)
        {
            State = EmptyDatabase();
            rs.State = State;
        }

        protected override UMsgRow GetFailedMessage()
        {
            return new UMsgRow(new UMsgStr("Kunne ikke tømme databasen"));
        }

        private AELoadStepState EmptyDatabase()
        {
            AELoadStepState state = AELoadStepState.Success;

            // The second argument is passed as true; the boolean reply alone decides between
            // success and failure.
            bool result = ULServiceClient.UniqueInstance.Command.EmptyDatabase(GetSessionInfo(), true);
            if (result)
            {
                // Buffered activity logs are cleared only after the service reports success, so a
                // failed empty keeps them.
                UTPollerClient.State.ClearBufferedActivityLogs();
                SignalUpdate(UnilockResources.OK);
            }
            else
            {
                state = HandleFailedStep();
            }

            return state;
        }
    }
}
