/*
 * Runs as a loader step that checks whether the computer's name, captured in PrepareStep, parses
 * as a host name according to Uri.CheckHostName. ExecuteStep copies the verdict into State and the
 * result object. On failure, GetFailedMessage formats the stored name into a resource message, so
 * PrepareStep must run before either method.
 */
using System;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.UnilockCommonResources;

// ReSharper disable ExceptionNotDocumented

namespace Syvoto.UniLock.AdgangsEditor.Loader.Step
{
    public class VerifyMachineNameStep : AELoadStepWithData<ULClientConfiguration>
    {
        /// <summary>
        /// Set once in PrepareStep and read by both the check and the failure message.
        /// </summary>
        private string m_MachineName;

        protected override void Describe()
        {
            Name = "Check Computerns navn";
            Description = "Tjekker computernavn";
        }

        protected override void PrepareStep()
        {
            m_MachineName = Environment.MachineName;

            State = AELoadStepState.Initialized;
        }

        protected override void ExecuteStep(AELoadStepResult rs)
        {
            State = VerifyMachineName();

            rs.State = State;
        }

        protected override Syvoto.SharedLibrary.Winforms.UMsgRow GetFailedMessage()
        {
            return new Syvoto.SharedLibrary.Winforms.UMsgRow(new Syvoto.SharedLibrary.Winforms.UMsgStr(string.Format(AdgangsEditorResources.Global_MachineNameNotValid, m_MachineName)));
        }

        #region State

        /// <summary>
        /// Verify that the OS can resolve the computer name correctly.
        /// </summary>
        /// <returns></returns>
        private AELoadStepState VerifyMachineName()
        {
            AELoadStepState state = AELoadStepState.Success;
            
            // Any recognized host type passes; only Unknown fails, which Uri.CheckHostName also
            // returns for a null or empty name.
            if (Uri.CheckHostName(m_MachineName) != UriHostNameType.Unknown)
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
    }
}
