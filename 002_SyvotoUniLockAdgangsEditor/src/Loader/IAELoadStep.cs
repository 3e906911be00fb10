/*
 * Defines a runnable load step: Execute returns a result, while events report completion,
 * percentage progress, text updates and description changes.
 */
using System;
using System.Threading;

namespace Syvoto.UniLock.AdgangsEditor.Loader {
    public interface IAELoadStep : ILoadStepDescriptor, IHaltExecutionStep {
        AELoadStepResult Execute();
        AutoResetEvent ResetEvent { get; }
        event Action<IAELoadStep> Complete;
        event Action<IAELoadStep, int> PercentageDone;
        event Action<string, bool> Update;
        event Action<IAELoadStep> DescriptionChanged;
        AELoadStepState GetFailedState();
    }
}
