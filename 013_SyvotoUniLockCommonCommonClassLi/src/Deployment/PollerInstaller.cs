/*
 * Registers and removes the Windows service for the poller executable through the
 * System.Configuration.Install framework. The constructor pairs a ServiceInstaller with a
 * ServiceProcessInstaller that runs as LocalSystem. The internal properties forward to the service
 * installer, and CreateDefault fills them with the fixed service name, display name, description
 * and automatic start. InstallDefault and RemoveService each wrap a default instance in a
 * TransactedInstaller with an /assemblypath context and run it. They report success as a bool and
 * trace an exception's message instead of rethrowing it.
 */
namespace Syvoto.UniLock.Common.CommonClassLib.Deployment
{
    using System;
    using System.Collections;
    using System.Configuration.Install;
    using System.Diagnostics;
    using System.ServiceProcess;

    using Syvoto.UniLock.Common.Types;

    [System.ComponentModel.RunInstaller(true)]
    public partial class PollerInstaller : Installer
    {
        #region fields
        /// <summary>
        /// Executable name that both InstallDefault and RemoveService append to a folder to build
        /// the /assemblypath value.
        /// </summary>
        public const string SERVICE_EXENAME = @"PollerService.exe";

        ServiceInstaller m_installer;
        ServiceProcessInstaller m_processInstaller;

        /// <summary>
        /// Pass-through to m_installer, so this only works after the constructor has created it.
        /// </summary>
        internal string ServiceName
        {
            get { return m_installer.ServiceName; }
            set { m_installer.ServiceName = value; }
        }
        internal string DisplayName
        {
            get { return m_installer.DisplayName; }
            set { m_installer.DisplayName = value; }
        }
        internal string Description
        {
            get { return m_installer.Description; }
            set { m_installer.Description = value; }
        }
        internal ServiceStartMode StartMode
        {
            get { return m_installer.StartType; }
            set { m_installer.StartType = value; }
        }

        #endregion

        #region  installer code
        /// <summary>
        /// Protected, so instances come from CreateDefault; adding both child installers to
        /// Installers makes installing or uninstalling this object run them together.
        /// </summary>
        protected PollerInstaller()
        {
            InitializeComponent();

            m_installer = new ServiceInstaller();
            m_processInstaller = new ServiceProcessInstaller() { Account = ServiceAccount.LocalSystem };

            this.Installers.AddRange(new System.Configuration.Install.Installer[] { m_installer, m_processInstaller } );
        }

        internal static PollerInstaller CreateDefault()
        {
            return new PollerInstaller()
            {
                StartMode = ServiceStartMode.Automatic,
                ServiceName = Poller.Service.PollerServiceWatch.POLLER_SERVICE_NAME,
                DisplayName = "PollerService for RentaLio",
                Description = "Giver centraliseret adgang til RentaLio databasen og står for polling af K-punkter."
            };
        }
        #endregion

        public static bool InstallDefault()
        {
            var result = false;
            try
            {
                using (TransactedInstaller ti = new TransactedInstaller())
                {
                    // Builds a single argument such as /assemblypath=<install
                    // root>\PollerService.exe, which InstallContext parses into its parameters.
                    var context = string.Format(@"/assemblypath={0}\{1}", UnilockFolders.AppInstallRoot, SERVICE_EXENAME);
                    // When the path contains "System\", the seven characters starting at the first
                    // "\Sys" are removed; for example "D:\App\System\PollerService.exe" becomes
                    // "D:\App\PollerService.exe".
                    if (context.Contains(@"System\"))
                        context = context.Remove(context.IndexOf(@"\Sys"), 7);

                    var state = new Hashtable();

                    var ic = new InstallContext(null, new[] { context });
                    ti.Context = ic;

                    using (var pi = PollerInstaller.CreateDefault())
                    {
                        ti.Installers.Add(pi);
                        // TransactedInstaller rolls back the steps already done if a child
                        // installer throws, and the exception then reaches the catch below, so
                        // result stays false.
                        ti.Install(state);
                        result = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.Message);
            }
            return result;
        }

        public static bool RemoveService()
        {
            var result = false;
            try
            {
                // Installere bruges til at uninstalle servicen (hvis den er oprettet)
                using (TransactedInstaller ti = new TransactedInstaller())
                {
                    // Unlike InstallDefault, the path here comes from the current application base
                    // with the file name appended directly, with no separator inserted and no
                    // "System\" trimming.
                    var context = string.Format(@"/assemblypath={0}{1}", AppDomain.CurrentDomain.SetupInformation.ApplicationBase, SERVICE_EXENAME);
                    var installContext = new InstallContext(null, new[] { context });
                    ti.Context = installContext;

                    using (var pi = PollerInstaller.CreateDefault())
                    {
                        ti.Installers.Add(pi);
                        // No saved state is passed; the service to remove is identified by the
                        // service name that CreateDefault set.
                        ti.Uninstall(null);
                        result = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.Message);
            }
            return result;
        }
    }
}
