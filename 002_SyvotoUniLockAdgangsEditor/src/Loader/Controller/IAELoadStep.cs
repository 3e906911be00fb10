using System;
using System.Threading;
using Syvoto.UniLock.AdgangsEditor.Loader.Step;

namespace Syvoto.UniLock.AdgangsEditor.Loader.Controller {

    /*
    *  The interface for Loader Setp implementation for the Command Design Pattern
    *  which optimizes a stepwise loading process.
    *  
    *  The interface is implemented by the loading steps, which are panned by the
    *  Loader UI. This interface will be used by the Controller for the execution of the command
    *  (which is implemented by the concrete LoadStep).
    */
        
    //The data contains both the information for the #Model for this #Command as well as
    //the information for the #Controller 
    public interface IAELoadStep : ILoadStepDescriptor, IHaltExecutionStep
    {
        
        /// <summary>
        /// Runs the step's work; the controller calls this for each step in turn.
        /// </summary>
        AELoadStepResult Execute();        
        
        /// <summary>
        /// Auto-reset: each Set releases a single waiting thread, then the event resets by itself.
        /// </summary>
        AutoResetEvent ResetEvent { get; }       
    
      //User Interface events
        event Action<IAELoadStep> Complete;
        /// <summary>
        /// The int is the step's progress in percent.
        /// </summary>
        event Action<IAELoadStep, int> PercentageDone;
        event Action<string> NewProgress;
        event Action<string, bool> Update;
        event Action<IAELoadStep> StepTimeUpdated;
        /// <summary>
        /// The state to report when this step fails; it can be Warning rather than Failed.
        /// </summary>
        AELoadStepState GetFailedState();
        void EndStep();
    }
}
