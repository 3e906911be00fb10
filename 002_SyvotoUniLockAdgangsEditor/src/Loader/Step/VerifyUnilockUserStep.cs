/*
 * Runs as a loader step that makes sure a user account exists. If the session reports that the
 * account was already added, the step signals OK. Otherwise it signals that the account is missing
 * and creates it with an elevated UACUserAccount task. When elevation fails, the state comes from
 * HandleFailedStep, and GetFailedMessage supplies the resource text about a poller service logon
 * failure.
 */
using Syvoto.SharedLibrary.Exceptions;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.Admin;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.UnilockCommonResources;

// ReSharper disable ExceptionNotDocumented

namespace Syvoto.UniLock.AdgangsEditor.Loader.Step
{
    public class VerifyUnilockUserStep : AELoadStepWithData<ULClientConfiguration>
    {
        #region Methods

        protected override void Describe()
        {
            Name = "Check Syvoto bruger";
            Description = "Tjekker UniLock brugerkonto";
        }

        protected override void PrepareStep()
        {
            State = AELoadStepState.Initialized;
            Exit = false;
        }

        protected override void ExecuteStep(AELoadStepResult rs)
        {
            State = VerifyUnilockUser();

            rs.State = State;
        }

        protected override Syvoto.SharedLibrary.Winforms.UMsgRow GetFailedMessage()
        {
            return new Syvoto.SharedLibrary.Winforms.UMsgRow(new Syvoto.SharedLibrary.Winforms.UMsgStr(AdgangsEditorResources.Global_PollerServiceLogonFailure));
        }

        #region State

        /// <summary>
        /// Verify that the UniLock user is added.
        /// </summary>
        /// <returns></returns>
        private AELoadStepState VerifyUnilockUser()
        {
            AELoadStepState state = AELoadStepState.Success;
            
            if (AESession.CurrentSession.UnilockUserAdded)
            {
                SignalUpdate(UnilockResources.OK, true);
            }
            else
            {
                // The finding is signaled with true and the creation notice with false, and OK or
                // the failure handling then follows, matching the pattern in
                // RemoveSimpleFileShare.
                SignalUpdate("Ikke oprettet", true);

                SignalUpdate("Opretter UniLock brugerkonto.... ", false);

                var taskCreateUser = new UACUserAccount();

                // Only a false return fails the step; this method does not update the session
                // flag.
                if (RunElevatedTask(taskCreateUser))
                {
                    SignalUpdate(UnilockResources.OK, true);
                }
                else
                {
                    state = HandleFailedStep();
                }
            }

            return state;
        }
        #endregion

        #endregion
    }
}
