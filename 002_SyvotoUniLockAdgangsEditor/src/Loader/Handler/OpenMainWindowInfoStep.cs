/*
 * Describes the loading step that opens the main window. It exposes a fixed name and description,
 * and a state that starts as Success.
 */
using Syvoto.UniLock.AdgangsEditor.Loader.Step;

namespace Syvoto.UniLock.AdgangsEditor.Loader.Handler
{
    public class OpenMainWindowInfoStep : ILoadStepDescriptor
    {
        public OpenMainWindowInfoStep()
        {
            State = AELoadStepState.Success;
        }
        public string Name
        {
            get
            {
                return "Open MainWindow Info";
            }
        }

        public string Description
        {
            get
            {
                return "Åbner hovedvinduet.... ";
            }
        }


        /// <summary>
        /// Only the constructor assigns State, so every instance reports Success.
        /// </summary>
        public AELoadStepState State { get; private set; }
    }
}
