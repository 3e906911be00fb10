using System;
using System.Diagnostics;

namespace UniLock.Deps.Executors
{
    /// <summary>
    /// Represents a base executor for any file executable installer that is supposed
    /// to install dependencies.
    /// </summary>
    public class Executor
    {
        #region Field Members

        /// <summary>
        /// Holds the started process so it is still referenced when it exits.
        /// </summary>
        private Process m_execProcess;

        #endregion

        /// <summary>
        /// Notifiese that the execution has completed
        /// </summary>
        public event Action<ExecutorResult> Completed;

        /// <summary>
        /// Creates a new instance
        /// </summary>
        public Executor()
        {
            Arguments = new ArgumentList();
            Installer = null;
        }

        /// <summary>
        /// The executable
        /// </summary>
        public IInstallFile Installer { get; set; }
        
        public ArgumentList Arguments { get; set; }

        /// <summary>
        /// Validate that we can run the executable
        /// </summary>
        public virtual void ValidateExecutionRequirements()
        {
            if (Installer == null)
                throw new System.InvalidOperationException("The Executor cannot run since there is no Installer");

            if (!Installer.Exists)
                throw new System.InvalidOperationException("The Executor cannot run since the resource hasn't been extracted");
        }

        /// <summary>
        /// Run the executor process
        /// </summary>
        public virtual void Run()
        {
            ValidateExecutionRequirements();

            // Configure the Process class and get notified on termination
            m_execProcess = new Process
            {
                StartInfo = new ProcessStartInfo
                {
                    Arguments = Arguments,
                    FileName = Installer.InstallFile.FullName,
                    WorkingDirectory = Installer.InstallFile.Directory.FullName
                }
            };

            // Exited is raised only when this is true, and it must be set before Start. Completed
            // is raised from that callback, not from Run.
            m_execProcess.EnableRaisingEvents = true;
            m_execProcess.Exited += OnExecExit;
            m_execProcess.Start();
        }

        protected virtual void OnExecExit(Object sender, EventArgs e)
        {
            Process proc = sender as Process;
            RaiseCompleteEvent(proc);
        }

        /// <summary>
        /// Completes with null Data.
        /// </summary>
        protected void RaiseCompleteEvent(Process SourceProcess)
        {
            RaiseCompleteEvent(SourceProcess, null);
        }

        protected void RaiseCompleteEvent(Process SourceProcess, Object CustomData)
        {
            // Without subscribers or a Process sender, the result is dropped silently.
            if (SourceProcess == null || Completed == null)
                return;

            // ExitCode is valid here because this runs after the process has exited.
            ExecutorResult result = new ExecutorResult(SourceProcess.ExitCode) { Data = CustomData };
            Completed(result);
        }
    }
}
