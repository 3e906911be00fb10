/*
 * Loader step that creates the shared poller service client for a given client identity and
 * reports the outcome only as progress text. ExecuteStep copies the result of
 * ConnectToPollerService into both State and rs.State.
 */
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.SharedLibrary.Winforms;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.UnilockCommonResources;


using Syvoto.SharedLibrary.Tracing;

namespace Syvoto.UniLock.AdgangsEditor.Loader.Step
{
    public class ConnectToPollerServiceStep : AELoadStepWithData<ULClientConfiguration>
    {
        /// <summary>
        /// Passed to ULServiceClient.CreateClient; stays null if the private parameterless
        /// constructor is used.
        /// </summary>
        ClientIdentity m_ClientIdentity;

        public ConnectToPollerServiceStep(ClientIdentity clientIdentity)
        {
            m_ClientIdentity = clientIdentity;
        }

        ConnectToPollerServiceStep()
        {
        }

        protected override void Describe()
        {
            Name = "Forbind til pollerservice";
            Description = "Opretter forbindelse til PollerService";
        }

        protected override void PrepareStep()
        {
            State = AELoadStepState.Initialized;
        }

        protected override void ExecuteStep(AELoadStepResult rs)
        {
            State = ConnectToPollerService();
            rs.State = State;
        }

        /********************** Protected *********************************/

        protected override UMsgRow GetFailedMessage()
        {
            // DefaultEscapeSequences is applied to the resource text before it goes into the row.
            return new UMsgRow(new UMsgStr(AdgangsEditorResources.Global_AppExitLostPoller.DefaultEscapeSequences()));
        }

        /********************** Private  **********************************/

        private AELoadStepState ConnectToPollerService()
        {
            // state is never changed below, so the step reports Success even when CreateClient
            // returns TooManyStations; that case differs only in the ERROR progress text.
            AELoadStepState state = AELoadStepState.Success;
            ServiceClientCreateResult clientResult;

            clientResult = ULServiceClient.CreateClient(m_ClientIdentity);
            if (clientResult == ServiceClientCreateResult.TooManyStations)
            {
                SignalUpdate(UnilockResources.ERROR + " - For mange arbejdsstationer");
            }
            else
            {
                SignalUpdate(UnilockResources.OK);
            }

            // Signalled after either branch, so a TooManyStations result is still followed by the
            // ready message.
            SignalUpdate("Forbindelse klar til PollerService");

            return state;
        }
    }
}
