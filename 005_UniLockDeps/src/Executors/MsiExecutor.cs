/*
 * Runs MsiExec.exe against an installer file and reports its exit code together with the
 * dependency type. The static factories preset the no-UI switch plus an install or uninstall
 * switch. Run then validates the installer, adds the quoted file path and any optional arguments,
 * and starts the process. Completed is raised from the Exited handler.
 */
using System;
using System.Diagnostics;

namespace UniLock.Deps.Executors
{
    public class MsiArgument
    {
        public const String Silent = "/quiet";
        public const String NoUI = "/qn";
        public const String Install = "/i";
        public const String Passive = "/passive";
        public const String Uninstall = "/x";
    }

    /// <summary>
    /// Represents an executor for installing and uninstalling MSI embedded resource
    /// </summary>
    public class MsiExecutor : Executor
    {
        #region Field Members

        /// <summary>
        /// Captured in Run so the exit handler can attach the dependency type as the result's Data.
        /// </summary>
        private DependencyType m_installedType;

        #endregion

        public MsiExecutor()
        {
            OptionalArguments = new ArgumentList();
            m_installedType = null;
        }

        public ArgumentList OptionalArguments { get; set; }
        
        public override void Run()
        {
            // Validation comes first because the path below is read from Installer.InstallFile.
            // The path is quoted so that a directory containing spaces stays a single argument.
            ValidateExecutionRequirements();
            // Add default "Target" argument
            Arguments += String.Format("\"{0}\"", Installer.InstallFile.FullName);

            if (OptionalArguments.HasArguments)
                Arguments += OptionalArguments;

            Process installProcess = new Process
            {
                StartInfo = new ProcessStartInfo
                {
                    WorkingDirectory = Installer.InstallFile.Directory.FullName,
                    FileName = "MsiExec.exe",
                    Arguments = this.Arguments
                }
            };

            m_installedType = Installer.Type;
            // EnableRaisingEvents must be set before Start; otherwise Exited never fires and
            // Completed is never raised.
            installProcess.EnableRaisingEvents = true;
            installProcess.Exited += OnMsiExited;
            installProcess.Start();
        }

        private void OnMsiExited(Object sender, EventArgs e)
        {
            Process execProc = sender as Process;
            RaiseCompleteEvent(execProc, m_installedType);
        }

        public static MsiExecutor CreateForSilentInstallation(IInstallFile MsiFile)
        {
            MsiExecutor installer = new MsiExecutor { Installer = MsiFile };
            installer.Arguments += MsiArgument.NoUI;
            installer.Arguments += MsiArgument.Install;
            return installer;
        }

        public static MsiExecutor CreateForSilentUninstall(IInstallFile MsiEmbedded)
        {
            MsiExecutor uninstall = new MsiExecutor { Installer = MsiEmbedded };
            uninstall.Arguments += MsiArgument.NoUI;
            uninstall.Arguments += MsiArgument.Uninstall;
            return uninstall;
        }
    }
}
