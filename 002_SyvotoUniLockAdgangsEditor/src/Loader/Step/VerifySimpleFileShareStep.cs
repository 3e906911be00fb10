/*
 * Runs as a loader step that reads a session flag saying simple file sharing should be removed
 * and, when that flag is set, removes it through an elevated task. VerifySimpleFileShare decides
 * what to do. RemoveSimpleFileShare runs UACSimpleFileSharing through RunElevatedTask and takes
 * the state from HandleFailedStep when that call returns false. PrepareStep sets Exit to false,
 * and GetFailedMessage returns null.
 */
using Syvoto.SharedLibrary.Exceptions;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.Admin;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.UnilockCommonResources;

// ReSharper disable ExceptionNotDocumented

namespace Syvoto.UniLock.AdgangsEditor.Loader.Step
{
    public class VerifySimpleFileShareStep : AELoadStepWithData<ULClientConfiguration>
    {
        #region Methods

        protected override void Describe()
        {
            Name = "Check simpel fildeling";
            Description = "Tjekker simpel fildeling";
        }

        protected override void PrepareStep()
        {
            State = AELoadStepState.Initialized;
            Exit = false;
        }

        protected override void ExecuteStep(AELoadStepResult rs)
        {
            State = VerifySimpleFileShare();

            rs.State = State;
        }

        protected override Syvoto.SharedLibrary.Winforms.UMsgRow GetFailedMessage()
        {
            return null;
        }

        #region State

        /// <summary>
        /// Verify that the simple file share is disabled.
        /// </summary>
        /// <returns></returns>
        private AELoadStepState VerifySimpleFileShare()
        {
            AELoadStepState state = AELoadStepState.Success;
            
            // The condition is taken from the current session rather than probed here; false means
            // there is nothing to remove.
            if (!AESession.CurrentSession.SimpleFileShareShouldBeRemoved)
            {
                SignalUpdate(UnilockResources.OK, true);
            }
            else
            {
                // ERROR is signaled first, so the check's line shows the detected problem before
                // the removal attempt is reported.
                SignalUpdate(UnilockResources.ERROR, true);
                state = RemoveSimpleFileShare();
            }
            
            return state;
        }

        private AELoadStepState RemoveSimpleFileShare()
        {
            AELoadStepState state = AELoadStepState.Success;

            // Signaled with false and then followed by OK or the failure handling, the same
            // pairing used by the other elevated steps.
            SignalUpdate("Fjerner simpel fildeling.... ", false);

            // A true return keeps Success; a false return hands the resulting state to
            // HandleFailedStep.
            if (RunElevatedTask(new UACSimpleFileSharing()))
            {
                SignalUpdate(UnilockResources.OK, true);
            }
            else
            {
                state = HandleFailedStep();
            }

            return state;
        }

        #endregion

        #endregion
    }
}
