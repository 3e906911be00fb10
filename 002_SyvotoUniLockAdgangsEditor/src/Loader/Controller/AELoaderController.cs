/*
 * Runs the model's load steps in order, forwards each step's progress, percentage, time and
 * completion events through its own events, and turns the outcome into an AELoadResult. LoadAE
 * runs on the calling thread, while Start runs it on a BackgroundWorker and reports the result
 * through LoadCompleted. Each step owns a reset event that is set when the step reports completion
 * or when loading fails, and the background path waits on all of them before returning. A failed
 * step stops the sequence, a warning shows a user message and continues, and every step then gets
 * EndStep.
 */
using System;
using System.ComponentModel;
using System.Threading;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.AdgangsEditor.Loader.Model;
using Syvoto.UniLock.AdgangsEditor.Loader.Step;

namespace Syvoto.UniLock.AdgangsEditor.Loader.Controller
{
    public class AELoaderController : IAELoaderController
    {
        private readonly IAELoaderModel m_Model;
        /// <summary>
        /// One entry per step in model order, filled by HookupSignals and cleared after each load.
        /// </summary>
        private System.Threading.AutoResetEvent[] m_ResetEvents;
        private BackgroundWorker m_WorkerThread;

        #region Public interface

        /// <summary>
        /// The bool passed with LoadStepStartet is a new-line flag, which this class always passes
        /// as false.
        /// </summary>
        public event Action<IAELoadStep, bool> LoadStepStartet;
        public event Action<IAELoadStep> LoadStepTimeUpdated;
        public event Action<IAELoadStep, int> LoadStepPercentageComplete;
        public event Action<IAELoadStep> LoadStepComplete;
        public event Action<string> NewProgressUpdate;
        public event Action<string, bool> StepUpdate;
        public event Action<IHaltExecutionStep> UserMessage;
        public event Action LoaderStarting;
        public event Action<AELoadResult> LoadCompleted;

        public AELoaderController(IAELoaderModel model)
        {
            m_Model = model;
        }

        public void Start()
        {
            // A new worker is created and hooked on each Start; OnComplete unhooks it once the
            // load has finished.
            StartInBackground();
            LoaderStarting?.Invoke();
            m_WorkerThread.RunWorkerAsync();
        }

        public AELoadResult LoadAE()
        {
            return LoadAE(true);
        }

        public AELoadResult LoadAE(bool runFromSta)
        {
            HookupSignals();
            // With no steps, nothing runs and the result is null, which is what LoadCompleted then
            // receives.
            if (m_Model.StepCount > 0)
            {
                AELoadResult result = ExecuteAllSteps();

                if (!runFromSta)
                {
                    // run from controller thread; it needs explicit waiting for steps to finish
                    WaitHandle[] waitHandles = m_ResetEvents;

                    // Returns once every step has signalled completion, or once
                    // HandleLoadStepFailed has set all events after a failure. WaitAll over
                    // several handles is not supported on an STA thread, which is why this wait is
                    // skipped when runFromSta is true.
                    WaitHandle.WaitAll(waitHandles);
                }

                ClearHooks();


                return result;
            }
            return null;
        }

        #endregion

        #region Private methods

        private AELoadResult ExecuteAllSteps()
        {
            // Starts as the shared success result and is replaced only when the last step result
            // examined is Failed.
            AELoadResult result = AELoadResult.LoaderSuccess();

            AELoadStepResult loadStepResult = AELoadStepResult.CreateNew();
            IAELoadStep errorStep = null;

            foreach (IAELoadStep step in m_Model.LoadSteps)
            {
                try
                {
                    // The time handler is attached only while this step runs; the finally block
                    // detaches it even when the step throws.
                    step.StepTimeUpdated += OnStepTimeUpdates;

                    // ExecuteStep turns exceptions from the step into a Failed or Warning result,
                    // so the catch below handles exceptions from the rest of this block, such as
                    // user-message handlers.
                    loadStepResult = ExecuteStep(step);

                    bool continueExecuting = GetContinueExecuting(loadStepResult);

                    // A message is shown for a warning or for any state that stops the loop.
                    if (GetShowUserMessage(continueExecuting, loadStepResult))
                    {
                        DisplayUserMessage(step);
                    }

                    if (!continueExecuting)
                    {
                        errorStep = step;

                        break;
                    }
                }
                catch (Exception ex)
                {
                    SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo($"Exception caught in step execution: {ex}", false, 2));

                    // If the step's Exit flag is false, the loop continues with the next step
                    // after such an exception.
                    if (step.Exit)
                    {
                        loadStepResult = AELoadStepResult.CreateFailed(step.Name, ex);

                        errorStep = step;
                        break;
                    }
                }
                finally
                {
                    step.StepTimeUpdated -= OnStepTimeUpdates;
                }
            }

            if (loadStepResult.State == AELoadStepState.Failed)
            {
                result = HandleLoadStepFailed(errorStep, loadStepResult);
            }

            // EndStep runs on every step in the model, including steps skipped after a stop.
            foreach (IAELoadStep step in m_Model.LoadSteps)
            {
                step.EndStep();
            }

            return result;
        }

        private AELoadResult HandleLoadStepFailed(IAELoadStep errorStep, AELoadStepResult loadStepResult)
        {
            AELoadResult result = AELoadResult.LoaderFailed(loadStepResult);

            // Sets every step's event so the WaitAll in LoadAE does not wait for steps that will
            // never complete. Each Set is guarded so that one failure does not skip the rest.
            foreach (var resetEvent in m_ResetEvents)
            {
                try
                {
                    resetEvent?.Set();
                }
                catch (Exception ex)
                {
                    SyvotoTrace.Tracer.TraceWarning(DebugInfo.GetMethodInfo(ex.Message, false, 2));
                }
            }

            try
            {
                // The doubled braces leave a {0} placeholder, passed with errorStep.ToString() as
                // its argument. Tracing is guarded so the failed result is still returned if it
                // throws.
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo($"LoadStep '{{0}}' failed: {loadStepResult}", false, 2, errorStep.ToString()));
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo(ex.Message, false, 2));
            }

            return result;
        }

        private void OnStepTimeUpdates(IAELoadStep step)
        {
            LoadStepTimeUpdated?.Invoke(step);
        }
        
        private static bool GetShowUserMessage(bool continueExecuting, AELoadStepResult res)
        {
            return !continueExecuting || res.State == AELoadStepState.Warning;
        }

        private static bool GetContinueExecuting(AELoadStepResult res)
        {
            return res.State == AELoadStepState.Success || res.State == AELoadStepState.Warning;
        }

        private AELoadStepResult ExecuteStep(IAELoadStep step)
        {
            try
            {
                return ExecuteStep_exe(step);
            }
            catch(Exception ex)
            {
                return HandleExecutionException(step, ex);
            }
        }

        /// <summary>
        /// The step's GetFailedState decides whether an exception counts as Failed; any other state
        /// becomes a Warning, and a null step gives null.
        /// </summary>
        private static AELoadStepResult HandleExecutionException(IAELoadStep step, Exception e)
        {
            AELoadStepResult loadStepResult = null;
            if (step != null)
            {
                if (step.GetFailedState() == AELoadStepState.Failed)
                {
                    loadStepResult = AELoadStepResult.CreateFailed(step.Name, e);
                }

                
                if(loadStepResult == null)
                {
                    loadStepResult = AELoadStepResult.CreateWarning(step.Name, e);
                }
            }

            return loadStepResult;
        }

        private AELoadStepResult ExecuteStep_exe(IAELoadStep step)
        {
            SignalStepBegun(step, false);

            AELoadStepResult result = step.Execute();

            // Application.DoEvents processes pending window messages on the current thread before
            // the next step starts.
            System.Windows.Forms.Application.DoEvents();

            return result;
        }

        private void HookupSignals()
        {
            // Subscribes to each step's events and stores a reference to each step's own
            // ResetEvent, in model order.
            m_ResetEvents = new System.Threading.AutoResetEvent[m_Model.StepCount];
            var cnt = 0;
            foreach (IAELoadStep step in m_Model.LoadSteps)
            {
                m_ResetEvents[cnt++] = step.ResetEvent;
                step.Complete += OnStepComplete;
                step.PercentageDone += OnStepPercentageDone;
                step.NewProgress += Step_NewProgress;
                step.Update += OnStepUpdate;
            }
        }

        private void Step_NewProgress(string progressString)
        {
            NewProgressUpdate?.Invoke(progressString);
        }

        private void OnStepUpdate(string obj, bool goToNewLine)
        {
            StepUpdate?.Invoke(obj, goToNewLine);
        }


        private void ClearHooks()
        {
            // Only nulls the array's references; the events themselves are not reset or disposed
            // here.
            Array.Clear(m_ResetEvents, 0, m_ResetEvents.Length);
        }

        private void OnStepPercentageDone(IAELoadStep step, int percentage)
        {
            LoadStepPercentageComplete?.Invoke(step, percentage);
        }

        private void OnStepComplete(IAELoadStep step)
        {
            LoadStepComplete?.Invoke(step);
            
            // Setting the step's event after raising LoadStepComplete releases that step's slot in
            // the WaitAll in LoadAE(false).
            step?.ResetEvent.Set();
        }

        private void SignalStepBegun(IAELoadStep step, bool newLine)
        {
            if (step != null)
            {
                LoadStepStartet?.Invoke(step, newLine);
            }
        }

        private void DisplayUserMessage(IHaltExecutionStep haltInfo)
        {
            UserMessage?.Invoke(haltInfo);
        }

        private void StartInBackground()
        {
            m_WorkerThread = new BackgroundWorker();

            HookLoaderToWorkerThread();

            m_WorkerThread.WorkerReportsProgress = false;
            m_WorkerThread.WorkerSupportsCancellation = false;
        }

        private void HookLoaderToWorkerThread()
        {
            m_WorkerThread.DoWork += DoWork;
            m_WorkerThread.RunWorkerCompleted += OnComplete;
        }

        private void UnhookLoaderFromWorkerThread()
        {
            m_WorkerThread.DoWork -= DoWork;
            m_WorkerThread.RunWorkerCompleted -= OnComplete;
        }

        private void DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // runFromSta is false because the worker thread needs the explicit wait on the
                // step events.
                e.Result = LoadAE(false);
            }
            catch (Exception ex)
            {
                // On an exception, OnComplete is called directly with a failed result. It unhooks
                // the worker's handlers before DoWork returns, so the worker's own
                // RunWorkerCompleted no longer reaches OnComplete.
                OnComplete(this, new RunWorkerCompletedEventArgs(AELoadResult.LoaderFailed(null), ex, true));
            }
        }

        /// <summary>
        /// Runs either from RunWorkerCompleted or directly from DoWork. Exceptions here, including
        /// those from LoadCompleted handlers, are traced as warnings instead of being thrown.
        /// </summary>
        private void OnComplete(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                DebugInfo.AddMethodInfo("");
                UnhookLoaderFromWorkerThread();
                LoadCompleted?.Invoke(e.Result as AELoadResult);
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceWarning(DebugInfo.GetMethodInfo(ex.Message, false, 2));
            }
        }
        #endregion
    }

    #region Value type LoadResult

    public sealed class AELoadResult
    {
        /// <summary>
        /// All successful loads share this single instance. Each failure gets a new instance
        /// carrying the step result, which is null when DoWork catches an exception.
        /// </summary>
        private static readonly AELoadResult LoadResultSuccess = new AELoadResult();

        private AELoadResult()
        {
            LastError = null;
            Success = true;
        }
        internal static AELoadResult LoaderSuccess()
        {
            return LoadResultSuccess;
        }

        internal static AELoadResult LoaderFailed(AELoadStepResult stepResult)
        {
            return new AELoadResult() { Success = false, LastError = new AELoadErrorInformation { StepInformation = stepResult } };
        }

        public AELoadErrorInformation LastError { get; private set; } = null;
        public bool Success { get; internal set; } = true;

        public class AELoadErrorInformation
        {
            internal AELoadErrorInformation() { }
            /// <summary>
            /// Holds the failed step's AELoadStepResult, or null when no step result was available.
            /// </summary>
            public ILoadStepDescriptor StepInformation { get; internal set; } 
        }
    }

    #endregion
}
