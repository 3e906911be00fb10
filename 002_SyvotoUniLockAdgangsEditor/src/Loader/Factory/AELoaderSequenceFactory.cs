using System.Collections.Generic;
using System.Linq;
using Syvoto.UniLock.AdgangsEditor.Loader.Controller;
using Syvoto.UniLock.AdgangsEditor.Loader.Step;
using Syvoto.UniLock.AdgangsEditor.SetupPanels;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.AdgangsEditor.Loader.Factory
{
    internal class AELoaderSequenceFactory
    {
        private readonly ClientIdentity m_ClientIdentity;

        public AELoaderSequenceFactory(ClientIdentity clientIdentity)
        {
            m_ClientIdentity = clientIdentity;
        }

        private AELoaderSequenceFactory()
        {
        }

        /// <summary>
        /// Returns a new list on every call, so callers may change it freely. A sequence type with
        /// no case here gives an empty list, not an exception. Every case except FullStartup and
        /// AwaitSqlServerConnection puts SubscribeToProgressEventsStep first, so progress reporting
        /// is in place before any poller or database step runs.
        /// </summary>
        public List<IAELoadStep> GetLoaderSequence(AELoaderSequenceType sequenceType, List<IAELoaderParam> loaderParams)
        {
            var list = new List<IAELoadStep>();

            switch (sequenceType)
            {
                // FullStartup adds no subscribe step at this level. On an installation PC the
                // subscription is added later, after ConnectToPollerServiceStep. On a remote
                // machine the full start-up sequence has no subscribe step at all.
                case AELoaderSequenceType.FullStartup:
                    list.AddRange(GetFullStartupSequence());
                    break;
                case AELoaderSequenceType.RestartPollerService:
                    list.AddRange(GetSubscribeToProgressEvents());
                    list.AddRange(GetRestartPollerServiceSequence());
                    break;
                case AELoaderSequenceType.DatabaseAttached:
                    list.AddRange(GetSubscribeToProgressEvents());
                    list.AddRange(GetAttachDatabaseSequence(loaderParams));
                    break;
                case AELoaderSequenceType.DatabaseEmptied:
                    list.AddRange(GetSubscribeToProgressEvents());
                    list.AddRange(GetEmptyDatabaseSequence());
                    break;
                // The regular copy and the demo copy share one path and differ only in the
                // parameter object the caller supplies. Both end with the license and resource
                // check.
                case AELoaderSequenceType.CopyAndAttachDatabase:
                case AELoaderSequenceType.CopyAndAttachDemoDatabase:
                    list.AddRange(GetSubscribeToProgressEvents());
                    list.AddRange(GetCopyAndAttachDatabaseSequence(loaderParams));
                    break;
                // Same copy-and-attach path, but the main window opens without
                // CheckLicenseAndResourcesStep.
                case AELoaderSequenceType.CopyAndAttachDemoDatabaseForConversion:
                    list.AddRange(GetSubscribeToProgressEvents());
                    list.AddRange(GetCopyAndAttachDatabaseForConversionSequence(loaderParams));
                    break;
                // Only this case takes no subscribe step and no main-window steps. It yields
                // exactly one AwaitSqlServerStatusStep.
                case AELoaderSequenceType.AwaitSqlServerConnection:
                    list.AddRange(GetAwiatSqlServerConnectionSequence(loaderParams));
                    break;
            }

            return list;
        }

        #region GenerateSequences -------------------------------------------------------------------------------------------------

        /// <summary>
        /// Generate a sequence of loader steps to initialize system - from poller start to local or remote sevices connection
        /// </summary>
        private IEnumerable<IAELoadStep> GetFullStartupSequence()
        {
            var loaderSteps = new List<IAELoadStep>();

            // The folder and screen-resolution steps run first on every machine, before the branch
            // on installation PC or remote.
            loaderSteps.AddRange(GetMachineSetupAll());
            // Reads AESession.CurrentSession when the sequence is built, not when the steps run. A
            // session change after this call does not alter the returned steps.
            if (IsInstallationPC())
            {
                loaderSteps.AddRange(GetFullStartupSequence_Installation());
            }
            else
            {
                loaderSteps.AddRange(GetFullStartupSequence_Remote());
            }

            return loaderSteps;
        }

        /// <summary>
        /// Generate a sequence of loader steps to initialize system - from poller start to local or remote sevices connection
        /// </summary>
        private IEnumerable<IAELoadStep> GetFullStartupSequence_Installation()
        {
            var loaderSteps = new List<IAELoadStep>();

            // The firewall, user and machine-name checks come before
            // InstallStartPollerServiceStep, so they run before the service is installed or
            // started.
            loaderSteps.AddRange(GetMachineSetupBeforePollerStart());
            loaderSteps.AddRange(GetPollerInstallAndStart_Installation());
            // The required-services and file-share checks sit between starting the poller and
            // connecting to it.
            loaderSteps.AddRange(GetMachineSetupAfterPollerStart());
            loaderSteps.AddRange(GetConnectToPoller_Installation());
            // Subscribing comes after ConnectToPollerServiceStep in this sequence, whereas the
            // other sequences subscribe first.
            loaderSteps.AddRange(GetSubscribeToProgressEvents());
            // Only the installation full start-up passes 10000 as the database wait timeout. Every
            // other sequence uses the default of 0.
            loaderSteps.AddRange(GetWaitForDatabasePollerAndOpenMainWindow(10000));


            return loaderSteps;
        }

        /// <summary>
        /// Generate a sequence of loader steps to initialize system - from poller start to local or remote sevices connection
        /// </summary>
        private IEnumerable<IAELoadStep> GetFullStartupSequence_Remote()
        {
            var loaderSteps = new List<IAELoadStep>();

            // GetMachineSetup_Remote currently adds no steps. The remote path therefore goes from
            // the common setup straight to ConnectRemoteToPollerServiceStep.
            loaderSteps.AddRange(GetMachineSetup_Remote());
            loaderSteps.AddRange(GetRestartPollerServiceSequence_Remote());

            return loaderSteps;
        }

        /// <summary>
        /// Generate a sequence of loader steps to initialize system - from poller service start and connection
        /// </summary>
        private IEnumerable<IAELoadStep> GetRestartPollerServiceSequence()
        {
            var loaderSteps = new List<IAELoadStep>();
            // Same installation/remote branch as the full start-up, but without any machine setup
            // steps.
            if (IsInstallationPC())
            {
                loaderSteps.AddRange(GetRestartPollerServiceSequence_Installation());
            }
            else
            {
                loaderSteps.AddRange(GetRestartPollerServiceSequence_Remote());
            }

            return loaderSteps;
        }

        /// <summary>
        /// Generate a sequence of loader steps to initialize system - from poller service start and connection
        /// </summary>
        private IEnumerable<IAELoadStep> GetRestartPollerServiceSequence_Installation()
        {
            var loaderSteps = new List<IAELoadStep>();

            // This restart path runs InstallStartPollerServiceStep again instead of the
            // pause/start-from-pause pair.
            loaderSteps.AddRange(GetPollerInstallAndStart_Installation());
            loaderSteps.AddRange(GetWaitForDatabasePollerAndOpenMainWindow());

            return loaderSteps;
        }

        /// <summary>
        /// Generate a sequence of loader steps to initialize system - from poller service start and connection
        /// </summary>
        private IEnumerable<IAELoadStep> GetRestartPollerServiceSequence_Remote()
        {
            var loaderSteps = new List<IAELoadStep>();

            loaderSteps.AddRange(GetPollerStart_Remote());
            loaderSteps.AddRange(GetWaitForDatabasePollerAndOpenMainWindow());

            return loaderSteps;
        }

        /// <summary>
        /// Generate a sequence of loader steps to perform when user is attaching a database
        /// </summary>
        private IEnumerable<IAELoadStep> GetAttachDatabaseSequence(List<IAELoaderParam> loaderParams)
        {
            var loaderSteps = new List<IAELoadStep>();

            // Passes true for the exit argument. The attach param may be null if none was
            // supplied; this method forwards it unchecked.
            loaderSteps.AddRange(GetLocalDatabaseAttach(GetLocalDatabaseAttachParams(loaderParams), true));
            // The attach step comes before the pause. The poller is then paused with
            // ChangingDatabase and started again so that it picks up the attached database.
            loaderSteps.AddRange(GetPauseAndRestartPoller(SystemStopReason.ChangingDatabase));
            loaderSteps.AddRange(GetWaitForDatabasePollerAndOpenMainWindow());

            return loaderSteps;
        }

        /// <summary>
        /// Generate a sequence of loader steps to perform when user is emptying the database
        /// </summary>
        private IEnumerable<IAELoadStep> GetEmptyDatabaseSequence()
        {
            var loaderSteps = new List<IAELoadStep>();

            // SetPollingStateStep runs before the database is emptied.
            loaderSteps.AddRange(GetSetPollingState());
            loaderSteps.AddRange(GetEmptyDatabase());
            // The stop reason is DeletingDB, so the pause is reported differently from an attach
            // or copy.
            loaderSteps.AddRange(GetPauseAndRestartPoller(SystemStopReason.DeletingDB));
            loaderSteps.AddRange(GetWaitForDatabasePollerAndOpenMainWindow());

            return loaderSteps;
        }

        /// <summary>
        /// Generate a sequence of loader steps to perform when user is copying and attaching a database
        /// </summary>
        private IEnumerable<IAELoadStep> GetCopyAndAttachDatabaseSequence(List<IAELoaderParam> loaderParams)
        {
            return GetCopyAndAttachDatabaseSequence(loaderParams, false);
        }

        private IEnumerable<IAELoadStep> GetCopyAndAttachDatabaseForConversionSequence(List<IAELoaderParam> loaderParams)
        {
            return GetCopyAndAttachDatabaseSequence(loaderParams, true);
        }

        private IEnumerable<IAELoadStep> GetCopyAndAttachDatabaseSequence(List<IAELoaderParam> loaderParams, bool noChecksOnStartup)
        {
            var loaderSteps = new List<IAELoadStep>();

            // In the copy path the poller is paused before the copy and started only after it.
            // This is the reverse of the attach path, where the attach comes first.
            loaderSteps.AddRange(GetPausePoller(SystemStopReason.ChangingDatabase));
            loaderSteps.AddRange(GetLocalDatabaseCopyAndAttach(GetLocalDatabaseCopyAndAttachParams(loaderParams), true));
            loaderSteps.AddRange(GetPollerStartFromPause());
            // Waits for the database and the poller with the default timeout of 0, then opens the
            // window as chosen below.
            loaderSteps.AddRange(GetWaitForDatabaseAndPoller());
            // True only for CopyAndAttachDemoDatabaseForConversion.
            if (noChecksOnStartup)
            {
                loaderSteps.AddRange(GetOpenMainWindowNoChecks());
            }
            else
            {
                loaderSteps.AddRange(GetOpenMainWindow());
            }

            return loaderSteps;
        }

        /// <summary>
        /// Generate a sequence of loader steps to await the sql server connection
        /// </summary>
        private IEnumerable<IAELoadStep> GetAwiatSqlServerConnectionSequence(List<IAELoaderParam> loaderParams)
        {
            // A missing or null param list gives a null param, which GetAwiatSqlServerConnection
            // turns into a timeout of 0.
            return GetAwiatSqlServerConnection(GetAwaitSqlServerConnectionParam(loaderParams));
        }

        /// <summary>
        /// Generate a sequence of loader steps to wait for database and poller and open main window
        /// </summary>
        private IEnumerable<IAELoadStep> GetWaitForDatabasePollerAndOpenMainWindow(int databaseTimeOutTime = 0)
        {
            var loaderSteps = new List<IAELoadStep>();

            loaderSteps.AddRange(GetWaitForDatabaseAndPoller(databaseTimeOutTime));
            loaderSteps.AddRange(GetOpenMainWindow());

            return loaderSteps;
        }

        /// <summary>
        /// Generate a sequence of loader steps to wait for database and poller
        /// </summary>
        private IEnumerable<IAELoadStep> GetWaitForDatabaseAndPoller(int databaseTimeOutTime = 0)
        {
            var loaderSteps = new List<IAELoadStep>();

            // The database wait always comes before the poller status wait.
            loaderSteps.AddRange(GetWaitForDatabase(databaseTimeOutTime));
            loaderSteps.AddRange(GetWaitForPoller());

            return loaderSteps;
        }

        /// <summary>
        /// Generate a sequence of loader steps to pause and restart the poller
        /// </summary>
        private IEnumerable<IAELoadStep> GetPauseAndRestartPoller(SystemStopReason stopReason)
        {
            var loaderSteps = new List<IAELoadStep>();

            loaderSteps.AddRange(GetPausePoller(stopReason));
            loaderSteps.AddRange(GetPollerStartFromPause());

            return loaderSteps;
        }

        #endregion

        #region IndividualSteps ---------------------------------------------------------------------------------------------------

        /// <summary>
        /// Machine setup common to local AE and remote PS - prep
        /// </summary>
        private IEnumerable<IAELoadStep> GetMachineSetupAll()
        {
            return new List<IAELoadStep>
            {
                new SetDataFolderVisibleStep(),
                new ValidateScreenResolutionStep() 
            };
        }

        /// <summary>
        /// We verfiy and ensure os user before starting the poller - prep
        /// </summary>
        private IEnumerable<IAELoadStep> GetMachineSetupBeforePollerStart()
        {
            return new List<IAELoadStep>
            {
                new VerifyWindowsFirewallStep(), 
                new VerifyUnilockUserStep(),
                new VerifyMachineNameStep()
            };
        }

        /// <summary>
        /// This step is only used on the poller machines to start and install the poller service - local poller - prep
        /// </summary>
        private IEnumerable<IAELoadStep> GetPollerInstallAndStart_Installation()
        {
            return new List<IAELoadStep>
            {
                new InstallStartPollerServiceStep()
            };
        }

        /// <summary>
        /// We force attach of the database - prep
        /// </summary>
        private IEnumerable<IAELoadStep> GetLocalDatabaseAttach(AEAttachDatabaseParam param, bool exit)
        {
            // Wraps exactly one step. param and exit are passed unchanged.
            return new List<IAELoadStep>
            {
                new LocalDatabaseAttachStep(param, exit)
            };
        }

        /// <summary>
        /// We pause the poller service - maintenance, change db
        /// </summary>
        private IEnumerable<IAELoadStep> GetPausePoller(SystemStopReason stopReason)
        {
            return new List<IAELoadStep>
            {
                new PausePollerServiceStep(stopReason)
            };
        }

        /// <summary>
        /// We set Polling State to None
        /// </summary>
        private IEnumerable<IAELoadStep> GetSetPollingState()
        {
            return new List<IAELoadStep>
            {
                new SetPollingStateStep()
            };
        }

        /// <summary>
        /// We are emptying the database - running a poller service   - prep
        /// </summary>
        private IEnumerable<IAELoadStep> GetEmptyDatabase()
        {
            return new List<IAELoadStep>
            {
                new EmptyDatabaseStep()
            };
        }

        /// <summary>
        /// We are copying a db and attaching afterwards - prep
        /// </summary>
        private IEnumerable<IAELoadStep> GetLocalDatabaseCopyAndAttach(AELocalDatabaseCopyAndAttachParam param, bool exit)
        {
            return new List<IAELoadStep>
            {
                new LocalDatabaseCopyAndAttachStep(param, exit)
            };
        }

        /// <summary>
        /// Start the (paused) poller service
        /// </summary>
        private IEnumerable<IAELoadStep> GetPollerStartFromPause()
        {
            return new List<IAELoadStep>
            {
                new StartPausedPollerServiceStep()
            };
        }

        /// <summary>
        /// After the poller is started but before connection any more verification is needed local
        /// </summary>
        private IEnumerable<IAELoadStep> GetMachineSetupAfterPollerStart()
        {
            return new List<IAELoadStep>
            {
                new VerifyRequiredServicesStep(),
                new VerifySimpleFileShareStep()
            };
        }

        /// <summary>
        /// After the poller is started and we are a local pc connect as extension
        /// </summary>
        private IEnumerable<IAELoadStep> GetConnectToPoller_Installation()
        {
            return new List<IAELoadStep>
            {
                new ConnectToPollerServiceStep(m_ClientIdentity)
            };
        }

        /// <summary>
        /// Subscribe to progress events
        /// </summary>
        private IEnumerable<IAELoadStep> GetSubscribeToProgressEvents()
        {
            return new List<IAELoadStep>
            {
                new SubscribeToProgressEventsStep()
            };
        }

        /// <summary>
        /// Wait for a valid poller status
        /// </summary>
        private IEnumerable<IAELoadStep> GetWaitForPoller()
        {
            return new List<IAELoadStep>
            {
                new WaitForValidPollerStatusStep()
            };
        }

        /// <summary>
        /// Wait for database ready
        /// </summary>
        private IEnumerable<IAELoadStep> GetWaitForDatabase(int timeOutTime)
        {
            return new List<IAELoadStep>
            {
                new WaitForDatabaseAttachedStatusStep(timeOutTime)
            };
        }

        /// <summary>
        /// Remote machine setup
        /// </summary>
        private IEnumerable<IAELoadStep> GetMachineSetup_Remote()
        {
            // Returns an empty list, so AddRange on it adds nothing.
            return new List<IAELoadStep>
            {
            };
        }

        /// <summary>
        /// start poller service remote
        /// </summary>
        private IEnumerable<IAELoadStep> GetPollerStart_Remote()
        {
            // On a remote machine "starting" the poller is a connect step built with
            // m_ClientIdentity; nothing is installed.
            return new List<IAELoadStep>
            {
                new ConnectRemoteToPollerServiceStep(m_ClientIdentity)
            };
        }

        /// <summary>
        /// Open main window with license check and resource check
        /// </summary>
        private IEnumerable<IAELoadStep> GetOpenMainWindow()
        {
            return new List<IAELoadStep>
            {
                new OpenMainWindowStep(),
                new CheckLicenseAndResourcesStep(),
                new UpdateUserInterfaceStep()
            };
        }

        /// <summary>
        /// Open main window without license check and reosurce check
        /// </summary>
        private IEnumerable<IAELoadStep> GetOpenMainWindowNoChecks()
        {
            return new List<IAELoadStep>
            {
                new OpenMainWindowStep(),
                new UpdateUserInterfaceStep()
            };
        }

        /// <summary>
        /// Awiat database connection to become accessible and optional timeout. 0 when no param is given
        /// </summary>
        /// <param name="param">holds the time out duration</param>
        private IEnumerable<IAELoadStep> GetAwiatSqlServerConnection(AEAwaitSqlServerConnectionParam param)
        {
            // A null param gives 0. Otherwise TimeOutDuration is used as given, with no range
            // check.
            var timeOutTime = param == null ? 0 : param.TimeOutDuration;
            return new List<IAELoadStep>
            {
                new AwaitSqlServerStatusStep(timeOutTime)
            };
        }

        #endregion

        #region Utility -----------------------------------------------------------------------------------------------------------

        /// <summary>
        /// Is this an installation pc
        /// </summary>
        private bool IsInstallationPC()
        {
            return AESession.CurrentSession.IsInstallPc;
        }

        /// <summary>
        /// A null list gives null. If no item of this type is present, the result is also null. If
        /// several are present, the first in list order wins.
        /// </summary>
        private AEAttachDatabaseParam GetLocalDatabaseAttachParams(List<IAELoaderParam> loaderParams)
        {
            return loaderParams?.Where(d => d is AEAttachDatabaseParam)?.FirstOrDefault() as AEAttachDatabaseParam;
        }

        /// <summary>
        /// Same lookup rules as for the attach param: null when the list is null or has no match,
        /// and the first match when there are several.
        /// </summary>
        private AELocalDatabaseCopyAndAttachParam GetLocalDatabaseCopyAndAttachParams(List<IAELoaderParam> loaderParams)
        {
            return loaderParams?.Where(d => d is AELocalDatabaseCopyAndAttachParam)?.FirstOrDefault() as AELocalDatabaseCopyAndAttachParam;
        }

        /// <summary>
        /// Same lookup rules. A null result here is handled by GetAwiatSqlServerConnection as a
        /// timeout of 0.
        /// </summary>
        private AEAwaitSqlServerConnectionParam GetAwaitSqlServerConnectionParam(List<IAELoaderParam> loaderParams)
        {
            return loaderParams?.Where(d => d is AEAwaitSqlServerConnectionParam)?.FirstOrDefault() as AEAwaitSqlServerConnectionParam;
        }

        #endregion
    }
}
