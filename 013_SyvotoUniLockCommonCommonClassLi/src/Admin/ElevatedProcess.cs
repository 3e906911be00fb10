using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using Syvoto.General.Management.SystemInfo;
using Syvoto.SharedLibrary.Exceptions;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.SharedLibrary.TypeExtensions;
namespace Syvoto.UniLock.Common.CommonClassLib.Admin
{
    /// <summary>
    /// Wraps one Process started through the shell. AddArgument builds its command line and reports
    /// when it grows past the limit for this Windows generation.
    /// </summary>
    public class ElevatedProcess
    {
        private const int MAX_ARGUMENT_LENGTH_WINDOWS_VISTA_AND_PRE = 2079;
        private const int MAX_ARGUMENT_LENGTH_WINDOWS_7_AND_POST = 32698;

        private readonly WindowsOS m_WindowsOS;

        private readonly Process m_Process;

        public ElevatedProcess(string Executable)
        {
            if (string.IsNullOrEmpty(Executable))
            {
                throw new UTProcessException("The Executable filename argument supplied is empty");
            }

            // A relative path resolves against the current directory at construction, and the full
            // path is what gets launched.
            FileInfo fInfo = new FileInfo(Executable);
            if (!fInfo.Exists)
            {
                throw new UTProcessException("The executable file {0} doesn't exist!", Executable);
            }

            m_Process = new Process();
            m_Process.StartInfo.FileName = fInfo.FullName;
            // Start goes through the shell, so output cannot be redirected. A declined UAC prompt
            // or failed launch comes back as a Win32Exception in RunProcess.
            m_Process.StartInfo.UseShellExecute = true;
            m_Process.EnableRaisingEvents = true; //need to raise event to capture the process exit code
            m_WindowsOS = new WindowsOS();
        }

        /// <summary>
        /// This event handler allows subscribers to receive notice when the elevated process has completed,
        /// and it's ExitCode value that this class would have otherwise returned to the caller synchronously.
        /// </summary>
        public event Action<Int32> ProcessComplete;

        public bool AddArgument(KeyValuePair<string, string> arg)
        {
            // A key with an empty value becomes a bare switch, e.g. " RunDeps". Otherwise it
            // becomes " servicename=\"MySvc\"". Each piece brings its own leading space.
            string newArg = (string.IsNullOrEmpty(arg.Value) ? string.Format(" {0}", arg.Key) : string.Format(" {0}=\"{1}\"", arg.Key, arg.Value));
            m_Process.StartInfo.Arguments = m_Process.StartInfo.Arguments.ConcatPerf(newArg);
            // The piece is appended before the length check, so after a false return this
            // instance's command line already holds the over-long text. Callers have to start over
            // with a new instance.
            if (m_Process.StartInfo.Arguments.Length > this.MaxArgumentLength(m_WindowsOS.Generation))
            {
                SyvotoTrace.Tracer.TraceInformation("ElevatedProcess::AddArgument  Process argument length ({0} chars) exceeds max allowable length ({1} chars).", m_Process.StartInfo.Arguments.Length, MaxArgumentLength(m_WindowsOS.Generation));
                return false;
            }

            return true;
        }

        /// <summary>
        /// If the process succeeds in starting, this method calls WaitForExit() to wait until the process
        /// is finished, and returns the ExitCode of the process.
        /// </summary>
        public bool StartProcessBlocking(out Int32 exitCode)
        {
            return RunProcess(true, out exitCode);
        }

        /// <summary>
        /// This method starts and exits, not blocking to wait for the process to complete and return it's exit code.
        /// If the process succeeds in starting, this method returns true.
        /// </summary>
        public bool StartProcess()
        {
            Int32 exitCode = 0;
            return RunProcess(false, out exitCode);    // exitCode value will never be relevant
        }

        /// <summary>
        /// This method allows the process to be started with the option to block or not.
        /// In either case, true is returned if the process was successfully started, false otherwise.
        /// <para>If blocking, the exitCode will contain the exit code of the elevated process.  If not blocking,
        /// exitCode will be 0, but a ProcessComplete event will be raised when the elevated process exits.</para>
        /// If the process cannot be started, the return value is false.
        /// </summary>
        private bool RunProcess(bool blockUntilFinished, out Int32 exitCode)
        {
            exitCode = 0;
            bool bResult = false;

            try
            {
                m_Process.Start();
                if (blockUntilFinished)
                {
                    m_Process.WaitForExit();
                    exitCode = m_Process.ExitCode;
                }
                else
                {
                    m_Process.Exited += new EventHandler(OnProcessComplete);
                }
                bResult = true;
            }
            catch (Exception e)
            {
                if (e is Win32Exception)
                {
                    // Only a Win32Exception sets exitCode to 22. Any other exception leaves it at
                    // 0.
                    exitCode = 22;
                }
                bResult = false;
                SyvotoTrace.Tracer.TraceError("ElevatedProcess::RunProcess  Exception  {0}  BlockUntilFinished={1}  ExitCode={2}", e.ToString(), blockUntilFinished, exitCode);
            }

            SyvotoTrace.Tracer.TraceInformation("ElevatedProcess::RunProcess  Result={0}", bResult);
            return bResult;
        }

        private void OnProcessComplete(object sender, EventArgs e)
        {
            Process process = sender as Process;
            if (process != null)
            {
                // Unhook so a later Start on the same Process does not run this handler twice.
                process.Exited -= OnProcessComplete;

                // With no subscriber, the exit code is dropped.
                if (ProcessComplete != null)
                {
                    ProcessComplete(process.ExitCode);
                }
            }
        }

        private Int32 MaxArgumentLength(WindowsOS.WindowsGeneration generation)
        {
            switch (generation)
            {
                case WindowsOS.WindowsGeneration.Windows7:
                case WindowsOS.WindowsGeneration.Windows8:
                case WindowsOS.WindowsGeneration.Windows81:
                case WindowsOS.WindowsGeneration.Windows10:
                    return MAX_ARGUMENT_LENGTH_WINDOWS_7_AND_POST;
            }
            // Any generation not listed above, including one that is not recognised, gets the
            // shorter limit.
            return MAX_ARGUMENT_LENGTH_WINDOWS_VISTA_AND_PRE;
        }
    } // ElevatedProcess
}
