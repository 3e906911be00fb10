/*
 * Runs as a loader step that reads the session's firewall flag and, when it is not set, configures
 * the Windows firewall through an elevated UACFirewall task. VerifyWindowsFirewall passes its
 * local state by ref to ConfigureWindowsFirewall, which overwrites it with the result of
 * HandleFailedStep only when elevation fails. GetFailedMessage returns the resource message for a
 * failed firewall configuration.
 */
using Syvoto.SharedLibrary.Exceptions;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.Admin;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.UnilockCommonResources;

// ReSharper disable ExceptionNotDocumented

namespace Syvoto.UniLock.AdgangsEditor.Loader.Step
{
    public class VerifyWindowsFirewallStep : AELoadStepWithData<ULClientConfiguration>
    {
        #region Methods

        protected override void Describe()
        {
            Name = "Check windows firewall";
            Description = "Tjekker Windows firewall";
        }

        protected override void PrepareStep()
        {
            State = AELoadStepState.Initialized;
            Exit = false;
        }

        protected override void ExecuteStep(AELoadStepResult rs)
        {
            State = VerifyWindowsFirewall();

            rs.State = State;
        }

        protected override Syvoto.SharedLibrary.Winforms.UMsgRow GetFailedMessage()
        {
            return new Syvoto.SharedLibrary.Winforms.UMsgRow(new Syvoto.SharedLibrary.Winforms.UMsgStr(AdgangsEditorResources.Global_ConfigureFirewallFailed));
        }

        #region State

        /// <summary>
        /// Verify that the firewall configuration.
        /// </summary>
        /// <returns></returns>
        private AELoadStepState VerifyWindowsFirewall()
        {
            AELoadStepState state = AELoadStepState.Success;
            
            if (AESession.CurrentSession.FirewallConfigured)
            {
                SignalUpdate(UnilockResources.OK, true);
            }
            else
            {
                SignalUpdate("Ikke konfigureret", true);

                // State is passed by ref so the helper can replace Success on failure; a
                // successful configuration leaves it untouched.
                ConfigureWindowsFirewall(ref state);
            }
            
            return state;
        }

        /// <summary>
        /// Expects the caller to have signaled the not-configured finding already; this method adds
        /// the progress line and its outcome.
        /// </summary>
        private void ConfigureWindowsFirewall(ref AELoadStepState state)
        {
            SignalUpdate("Konfigurerer Windows firewall.... ", false);

            var taskConfigureFirewall = new UACFirewall();

            // Turn the task into a UAC task to allow the configuration of the firewall.
            if (RunElevatedTask(taskConfigureFirewall))
            {
                SignalUpdate(UnilockResources.OK, true);
            }
            else
            {
                state = HandleFailedStep();
            }
        }

        #endregion

        #endregion
    }
}
