/*
 * Lets a step signal through Exit that execution should end, and supply a user message.
 */
using Syvoto.SharedLibrary.Winforms;

namespace Syvoto.UniLock.AdgangsEditor.Loader {

    public interface IHaltExecutionStep {
        void BeforeExit(object customData);
        bool Exit { get;  }
        UMessageText MessageToUser { get; }
       
    }
}
