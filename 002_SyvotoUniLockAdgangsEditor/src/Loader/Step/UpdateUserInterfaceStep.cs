/*
 * GUI loader step that, through ExecuteGuiStep with the single open Editor form, closes the splash
 * screen and then has the editor maintain its UI state. PrepareStep fails the step when no Editor
 * form is open, and ExecuteStep, unlike OpenMainWindowStep, does not call WriteResultFromState.
 */
using System.Linq;
using System.Windows.Forms;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Winforms;
using Syvoto.UniLock.Common.UnilockCommonResources;

using Syvoto.SharedLibrary.Tracing;

namespace Syvoto.UniLock.AdgangsEditor.Loader.Step
{
    public class UpdateUserInterfaceStep : AELoadGuiStep
    {
        private Editor m_Editor;

        protected override void Describe()
        {
            Name = "Opdater GUI";
            Description = "Åbner aktuelle vinduer";
        }

        protected override void PrepareStep()
        {
            DebugInfo.AddMethodInfo();
            // SingleOrDefault returns null for no Editor and throws for more than one.
            m_Editor = Application.OpenForms.OfType<Editor>().SingleOrDefault();

            if (m_Editor == null)
            {
                SyvotoTrace.Tracer.TraceCritical(DebugInfo.GetMethodInfo("Unable to find Editor form"));
                State = AELoadStepState.Failed;
                return;
            }

            State = AELoadStepState.Initialized;
            Exit = false;
        }

        protected override void ExecuteStep(AELoadStepResult rs)
        {
            State = ExecuteGuiStep(UpdateUserInterface, m_Editor, 30000);
            rs.State = State;
        }

        /********************** Protected *********************************/

        protected override UMsgRow GetFailedMessage()
        {
            return null;
        }

        #region Private


        private AELoadStepState UpdateUserInterface() 
        {
            AELoadStepState state = AELoadStepState.Success;

            // The splash screen is closed before MaintainUiState runs; the step returns Success
            // unless one of them throws.
            m_Editor.CloseSplashScreen();
            m_Editor.MaintainUiState();

            return state;
        }

        #endregion Private
    }
}
