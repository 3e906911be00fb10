/*
 * GUI loader step that shows the already open Editor form once the poller service client exists.
 * PrepareStep finds the single open Editor and fails the step when there is none. ExecuteStep runs
 * OpenMainWindow through ExecuteGuiStep with that form and writes the result from the state.
 * OpenMainWindow creates the license client. LoadEditor then refreshes the logon information, sets
 * the culture and reloads the resources, resubscribes the editor and poller events, and finally
 * makes the form visible.
 */
using System.Linq;
using System.Windows.Forms;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Exceptions;
using Syvoto.SharedLibrary.Globalization;
using Syvoto.SharedLibrary.Winforms;
using Syvoto.UniLock.AdgangsEditor.License;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
using Syvoto.UniLock.Common.UnilockCommonResources;

using Syvoto.SharedLibrary.Tracing;


namespace Syvoto.UniLock.AdgangsEditor.Loader.Step
{
    public class OpenMainWindowStep : AELoadGuiStep
    {
        /// <summary>
        /// Found in PrepareStep; a null here means State is already Failed.
        /// </summary>
        private Editor m_Editor;

        protected override void Describe()
        {
            Name = "Åbn editor";
            Description = "Åbner hovedvinduet";
        }

        protected override void PrepareStep()
        {
            DebugInfo.AddMethodInfo();
            // SingleOrDefault yields null when no Editor is open and throws when more than one is.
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
            // 60000 is the third argument to ExecuteGuiStep here, where UpdateUserInterfaceStep
            // passes 30000.
            State = ExecuteGuiStep(OpenMainWindow, m_Editor, 60000);
            WriteResultFromState(State);
            rs.State = State;
        }

        /********************** Protected *********************************/

        protected override UMsgRow GetFailedMessage()
        {
            return null;
        }

        /********************** Private  **********************************/

        private AELoadStepState OpenMainWindow()
        {
            AELoadStepState state = AELoadStepState.Success;

            ///Editor cannot continue if ULServiceclient cannot be created.
            ///This ensures that the login screen is never shown.
            if (!ULServiceClient.IsCreated)
            {
                // Returns before the license client is created and before the editor form is
                // touched.
                return HandleFailedStep();
            }

            ULLicenseAdgangsEditor.CreateClient();

            LoadEditor();

            return state;
        }

        private void LoadEditor()
        {
            m_Editor.UpdateLogonInformation();

            m_Editor.Cursor = Cursors.Arrow;

            m_Editor.BringToFront();

            SetSelectedLanguage();

            SubscribeToPollerEvents();

            // Visible is set last, after culture, resources and event subscriptions are in place.
            m_Editor.Visible = true;
        }

        private void SetSelectedLanguage()
        {
            CultureUtils.SetCulture("da-DK");
            // A UTResourceException from the reload is traced and shown in a message box instead
            // of failing the step; the da-DK culture set above stays in effect.
            try
            {
                var globalizator = new SyvotoGlobalizator(this);
                globalizator.ReloadResources(GetType().Namespace, "AppResources", ResourceNamingFormat.BaseName);
            }
            catch (UTResourceException resEx)
            {
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("UTResourceException: {0}", resEx.ToString()));
                m_Editor.ShowMessageBox(resEx.Message);
            }
        }

        private void SubscribeToPollerEvents()
        {
            m_Editor.UnsubscribeEvents();
            m_Editor.SubscribeEvents();
            ULServiceClient.UniqueInstance.PollerController.ListenToPoller(); //lyt efter pollerservice events
        }
    }
}
