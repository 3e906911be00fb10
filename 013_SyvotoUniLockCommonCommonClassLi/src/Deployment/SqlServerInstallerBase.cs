namespace Syvoto.UniLock.Common.CommonClassLib.Deployment
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Text;
    using Syvoto.SharedLibrary.TypeExtensions;

    /// <summary>
    /// Holds the settings shared by all SQL Server installers and runs setup. Subclasses only turn
    /// the settings into arguments, and not every subclass reads every setting.
    /// </summary>
    public abstract class SqlServerInstallerBase : ISqlServerInstaller
    {
        #region Constants
        private const string ArgInstallComponents = "ADDLOCAL=";

        private const string ArgRemoveComponents = "REMOVE=";
        #endregion
        #region Properties

        /// <summary>
        /// Gets or sets the install mode.
        /// </summary>
        public InstallMode InstallMode { get; set; }

        /// <summary>
        /// Gets a value indicating whether this <see cref="SqlServerInstallerBase"/> 
        /// should autostart sql service,
        /// </summary>
        public bool AutoStartSQLService { get; set; }

        /// <summary>
        /// Gets a value indicating whether this <see cref="SqlServerInstallerBase"/> 
        /// should autostart sql browser service.
        /// </summary>
        public bool AutoStartSQLBrowser { get; set; }

        /// <summary>
        /// Gets a value indicating whether this <see cref="SqlServerInstallerBase"/> 
        /// should report errors.
        /// </summary>
        public bool ErrorReporting { get; set; }

        /// <summary>
        /// Gets the name of the instance to install.
        /// </summary>
        public string InstanceName { get; set; }

        /// <summary>
        /// Gets or sets the collation to be used in the instance. 
        /// </summary>
        public string Collation { get; set; }

        /// <summary>
        /// Gets the service account password
        /// </summary>
        public string SAPassword { get; set; }

        /// <summary>
        /// Gets the special features that should be installed.
        /// </summary>
        public SqlInstallComponent InstallComponents { get; set; }

        /// <summary>
        /// Gets the special features that should be removed
        /// if the SQLServer has been previously installed.
        /// </summary>
        public SqlInstallComponent RemoveComponents { get; set; }

        /// <summary>
        /// Gets a value indicating whether certain protocol restrictions should
        /// be disabled before installation.
        /// This was said to be a problem with starting service for client server communications on
        /// another the machine...
        /// </summary>
        public bool EnableNetworkProtocols { get; set; }

        /// <summary>
        /// Gets the service account used for Sql installation
        /// </summary>
        public string SQLServiceAccount { get; set; }
        #endregion

        /// <summary>
        /// The default format for arguments
        /// </summary>
        protected string ArgFormat = "{0} ";

        /// <summary>
        /// Defaults are minimum UI, install all components, remove none, engine autostart on,
        /// browser autostart off, network protocols enabled and error reporting on. Collation, sa
        /// password and service account stay null until set.
        /// </summary>
        protected SqlServerInstallerBase(string instanceName)
        {
            InstallMode = InstallMode.Minimum;

            InstanceName = instanceName;
            RemoveComponents = SqlInstallComponent.None;
            InstallComponents = SqlInstallComponent.All;
            AutoStartSQLService = true;
            AutoStartSQLBrowser = false;
           
            EnableNetworkProtocols = true;
            ErrorReporting = true;
        }

        /// <summary>
        /// Gå command line argumentene for at installerer et SQL Express installationspakke
        /// </summary>
        /// <returns>De command line argumenter installeren skal afvikles med</returns>
        public abstract string ArgumentString();

        public event Action<SqlServerInstallProcessResultInfo> InstallCompleted;
        public event Action InstallerDisposed;

        /// <summary>
        /// Runs the setup file specified with the arguments definfed in the class.
        /// </summary>
        /// <param name="installFile">Setup file to execute.</param>
        /// <returns>True if the setup process was started</returns>
        public virtual bool Install(string installFile)
        {
            bool processCreated = false;
            // If the setup file is missing, this returns false without throwing. ArgumentString is
            // then never called, so the 2019 configuration file is not written either.
            if (File.Exists(installFile))
            {
                // ArgumentString runs here, before Start, so any file a subclass writes while
                // building arguments exists when setup starts.
                var setupInfo = new ProcessStartInfo
                {
                    Arguments = ArgumentString(),
                    FileName = installFile,
                    UseShellExecute = false,
                    CreateNoWindow = true,
                    Verb = @"runas"
                };

                // Note: Do not use using clause for process when using process.Exited event - 
                // this will otherwise lead to error "invoking pbject has been disposed"
                var installProcess = CreateProcess();

                installProcess.StartInfo = setupInfo;

                // Returns as soon as setup has started. The outcome arrives later through
                // InstallCompleted, on another thread.
                processCreated = installProcess.Start();
            }
            return processCreated;
        }

        /// <summary>
        /// Quoting keeps values with spaces, such as account names or folder paths, as one argument
        /// when arguments are separated by spaces.
        /// </summary>
        protected string AddQuotes(string value)
        {
            return "\"" + value + "\"";
        }

        #region protected methods
        /// <summary>
        /// Opretter en command line boolean string ud fra et argument navn
        /// </summary>
        /// <param name="argumentName">Argumentnavnet</param>
        /// <param name="value">Argument værdien (true or false)</param>
        /// <returns>Argumentet</returns>
        protected virtual string CreateBooleanArgument(string argumentName, bool value)
        {
            // For example, "SQLAUTOSTART=" with true gives "SQLAUTOSTART=1".
            return argumentName.ConcatPerf(value ? "1" : "0");
        }

        /// <summary>
        /// Opretter en command line string ud fra et argument navn
        /// </summary>
        /// <param name="argumentName">Argumentnavnet</param>
        /// <param name="value">Argument værdien</param>
        /// <returns>Argumentet</returns>
        protected virtual string CreateStringArgument(string argumentName, string value)
        {
            // No separator or quoting is added here; callers quote the value first where needed.
            return argumentName.ConcatPerf(value);
        }

        /// <summary>
        /// Opretter en command line number string ud fra et argument navn
        /// </summary>
        /// <param name="argumentName">Argumentnavnet</param>
        /// <param name="value">Argument værdien</param>
        /// <returns>Argumentet</returns>
        protected virtual string CreateNumberValue(string argumentName, int value)
        {
            return argumentName.ConcatPerf(value.ToString());
        }

        /// <summary>
        /// Toggle komponents list
        /// </summary>
        /// <returns>The komponent list string</returns>
        protected string CreateComponentList(bool isForInstallment)
        {
            SqlInstallComponent value;
            string returnValue = null;
            StringBuilder sb;
            if (isForInstallment)
            {
                sb = new StringBuilder(ArgInstallComponents);
                value = InstallComponents;
            }
            else
            {
                sb = new StringBuilder(ArgRemoveComponents);
                value = RemoveComponents;
            }

            if ((value & SqlInstallComponent.None) == SqlInstallComponent.None)
            {
                sb.AppendFormat("{0},", SqlInstallComponent.None.GetName());
                returnValue = sb.ToString();
            }
            else if ((value & SqlInstallComponent.All) == SqlInstallComponent.All)
            {
                sb.AppendFormat("{0},", SqlInstallComponent.All.GetName());
                returnValue = sb.ToString();
            }
            else
            {
                foreach (SqlInstallComponent item in EnumExtensions.EnumCollection<SqlInstallComponent>())
                {
                    if ((value & item) == item)
                    {
                        sb.AppendFormat("{0},", item.GetName());
                    }
                }

                if (sb.Length > 0)
                {
                    returnValue = sb.ToString();
                }
            }

            // Every name is written followed by a comma, so the last comma is cut off; for
            // example, "ADDLOCAL=A,B," becomes "ADDLOCAL=A,B".
            if (!string.IsNullOrEmpty(returnValue))
            {
                // Remove seneste komma seperator...
                return returnValue.Substring(0, returnValue.Length - 1);
            }

            return returnValue;
        }

        /// <summary>
        /// Opretter en ny process med tilhørende indstillinger.
        /// </summary>
        /// <returns></returns>
        protected Process CreateProcess()
        {
            // Exited is raised only when EnableRaisingEvents is true.
            var process = new Process
            {
                EnableRaisingEvents = true
            };
            // Exited runs on a thread-pool thread. Exit code and times are read before Dispose
            // because they cannot be read from a disposed process. Dispose raises Disposed, so
            // InstallerDisposed fires before InstallCompleted.
            process.Exited += (sender, args) =>
            {
                try
                {
                    Process senderProcess = sender as Process;
                    if (senderProcess != null)
                    {
                        int exitCode = senderProcess.ExitCode;
                        DateTime processStartTime = senderProcess.StartTime;
                        DateTime processExitTime = senderProcess.ExitTime;
                        senderProcess.Dispose();
                        NotifyInstallCompleted(exitCode, processStartTime, processExitTime);
                    }
                }
                catch
                {
                    // we don't want to cancel InstallCompleted event because
                    // of some wired error situation.
                }
            };
            process.Disposed += (sender, args) =>
            {
                NotifyInstallerDisposed();
            };
            return process;
        }
        #endregion
        #region private methods

        /// <summary>
        /// Subscriber exceptions are swallowed. Left unhandled on the thread-pool thread, they
        /// would end the whole process.
        /// </summary>
        private void NotifyInstallCompleted(int exitCode, DateTime startTime, DateTime exitTime)
        {
            try
            {
                if (InstallCompleted != null)
                {
                    InstallCompleted(new SqlServerInstallProcessResultInfo(exitCode, startTime, exitTime));
                }
            }
            catch
            {
                // we don't want to cancel InstallCompleted event because
                // of some wired error situation.
            }
        }

        private void NotifyInstallerDisposed()
        {
            try
            {
                if (InstallerDisposed != null)
                {
                    InstallerDisposed();
                }
            }
            catch
            {
                // we don't want to cancel InstallCompleted event because
                // of some wired error situation.
            }
        }
        #endregion
    }
}
