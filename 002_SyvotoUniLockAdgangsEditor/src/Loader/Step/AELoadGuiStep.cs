using System;
using System.Threading;
using System.Windows.Forms;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.Types;

namespace Syvoto.UniLock.AdgangsEditor.Loader.Step
{
    /// <summary>
    /// Abstract class for executing a load step for AE via the GUI
    /// </summary>
    public abstract class AELoadGuiStep : AELoadStepWithData<ULClientConfiguration>
    {
        /// <summary>
        /// The method that wraps the GUI in a common way.
        /// This makes it easier to handle the exeptions or the warnings that occurs via the GUI
        /// </summary>
        /// <param name="guiStep">Returns the loadStep of the GUI</param>
        /// <param name="ctrl">The parent control that needs to be invoked. This is for making a Invoke in the GUI thread</param>
        /// <param name="timeOutTime">Timout time before the load step stopps.</param>
        /// <returns></returns>
        protected AELoadStepState ExecuteGuiStep(Func<AELoadStepState> guiStep, Control ctrl, int timeOutTime)
        {
            ManualResetEvent waitForGuiThreadToFinish = new ManualResetEvent(false);
            AELoadStepState state = AELoadStepState.Initialized;

            SafeInvoker.Call(new Action(() =>
            {
                try
                {
                    state = guiStep();
                }
                catch (Exception e)
                {
                    // Exceptions are logged and downgraded to Warning rather than aborting
                    // startup.
                    SyvotoTrace.Tracer.TraceWarning(DebugInfo.GetMethodInfo(Name + ": " + e.Message, false, 2));
                    state = AELoadStepState.Warning;
                }
                finally
                {
                    // Set in finally so the waiting thread is released whether the step returns or
                    // throws; otherwise it would block for the full timeout.
                    waitForGuiThreadToFinish.Set();
                }

            }), ctrl, null);

            //Wait for the GUI to finish the loading step.
            if (waitForGuiThreadToFinish.WaitOne(timeOutTime))
            {
                // A step that ran to completion without assigning a state leaves Initialized,
                // which counts as success; any state the step returned, including Warning from the
                // catch, is kept.
                if (state == AELoadStepState.Initialized) //We only want to save a successfull message when the state is still Initialized
                {
                    state = AELoadStepState.Success;
                }
            }
            else
            {
                // Timing out yields Warning, but the invoked delegate may still run later and
                // overwrite state after it has been returned.
                state = AELoadStepState.Warning;
            }
            return state;
        }
    }
}
