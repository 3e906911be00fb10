/*
 * Runs as a loader step that asks the service admin singleton to start the required server
 * components and then reports OK. With a debugger attached, the call is retried up to 10 times,
 * sleeping one second after each EndpointNotFoundException. Otherwise the call is made once, and
 * any exception it throws propagates out of the step. GetFailedMessage supplies the resource text
 * about missing required services.
 */
using System.Diagnostics;
using System.ServiceModel;
using System.Threading;
using Syvoto.SharedLibrary.Exceptions;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.UnilockCommonResources;

namespace Syvoto.UniLock.AdgangsEditor.Loader.Step
{
    public class VerifyRequiredServicesStep : AELoadStepWithData<ULClientConfiguration>
    {
        #region Methods

        protected override void Describe()
        {
            Name = "Check nødvendige services";
            Description = "Undersøger om nødvendige services kører";
        }

        protected override void PrepareStep()
        {
            State = AELoadStepState.Initialized;
        }

        protected override void ExecuteStep(AELoadStepResult rs)
        {
            State = VerifyRequiredServices();

            rs.State = State;
        }

        protected override Syvoto.SharedLibrary.Winforms.UMsgRow GetFailedMessage()
        {
            return new Syvoto.SharedLibrary.Winforms.UMsgRow(new Syvoto.SharedLibrary.Winforms.UMsgStr(AdgangsEditorResources.Global_AppExitMissingRequiredServices));
        }

        private AELoadStepState VerifyRequiredServices()
        {
            AELoadStepState state = AELoadStepState.Success;

            // The retry loop makes at most 10 attempts with about 10 seconds of sleep in total; ok
            // ends it after the first call that returns normally.
            if (Debugger.IsAttached)
            {
                bool ok = false;

                for (int i = 0; i < 10 && !ok; i++)
                {
                    try
                    {
                        // Ensure that required server components are up and running.
                        ULServiceAdmin.Instance.StartRequiredServerComponents();

                        ok = true;
                    }
                    catch (EndpointNotFoundException)
                    {
                        Thread.Sleep(1000);
                    }
                }
            }
            else
            {
                // Ensure that required server components are up and running.
                ULServiceAdmin.Instance.StartRequiredServerComponents();
            }

            // Reached only when no exception escaped the calls above; state is never changed from
            // Success in this method.
            SignalUpdate(UnilockResources.OK, true);

            return state;
        }

        #endregion
    }
}
