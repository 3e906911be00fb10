/*
 * Contract for the loader controller. Start runs the loading. Listeners follow it through events:
 * LoaderStarting first, then the per-step start, time, progress and completion events, then
 * LoadCompleted.
 */
using System;
using Syvoto.UniLock.AdgangsEditor.Loader.Step;

namespace Syvoto.UniLock.AdgangsEditor.Loader.Controller
{
    public interface IAELoaderController {
        event Action LoaderStarting;
        event Action<AELoadResult> LoadCompleted; 
        event Action<IAELoadStep, bool> LoadStepStartet;
        event Action<IAELoadStep> LoadStepTimeUpdated;
        event Action<string> NewProgressUpdate;
        event Action<string, bool> StepUpdate; 
        event Action<IAELoadStep> LoadStepComplete;
        event Action<IHaltExecutionStep> UserMessage;
        void Start();
    }
}
