/*
 * Contract for the loader display. Each On method matches one IAELoaderController event in its
 * parameters, so a view can be wired straight to a controller. Because IAELoadStep extends
 * ILoadStepDescriptor, the step events fit the descriptor handlers. Show, Close and Dispose manage
 * its lifetime.
 */
using Syvoto.UniLock.AdgangsEditor.Loader.Controller;
using Syvoto.UniLock.AdgangsEditor.Loader.Step;

namespace Syvoto.UniLock.AdgangsEditor.Loader.View
{
    public interface ILoaderView {
        void OnLoadStepStarted(ILoadStepDescriptor loadStepDescriptor, bool newLine);
        void OnStepTimeUpdate(ILoadStepDescriptor loadStepDescriptor);
        void OnNewProgress(string progressMessage);
        void OnStepUpdate(string arg1, bool newLine);
        void OnLoadStepComplete(ILoadStepDescriptor loadStepDescriptor);
        void Show();
        void OnUserMessage(IHaltExecutionStep haltExecutionStep);
        bool Visible { get; }
        void OnLoaderStarting();
        void Close(); 
        void Dispose();
        void OnLoaderCompleted(AELoadResult obj);
    }
}
