/*
 * Attaches the database described by an AEAttachDatabaseParam by running an attach operation
 * through ULElevatedProcessInstaller, then reports either success or a tailored failure message to
 * the loader. The failure text is built where the failure happens and stored in m_FailedMessage,
 * which GetFailedMessage returns, so each failure path assigns it before calling HandleFailedStep.
 * After the attempt, the poller client's tree-node cache is cleared whether the attach succeeded
 * or failed.
 */
using PrefixValue      = Syvoto.SharedLibrary.Formatting.PrefixValue;
using UnitMultiplyer   = Syvoto.SharedLibrary.Formatting.PrefixValue.UnitMultiplyer;
using PrefixType       = Syvoto.SharedLibrary.Formatting.PrefixValue.PrefixType;
using UnilockResources = Syvoto.UniLock.Common.UnilockCommonResources.UnilockResources;
using ULClientConfiguration = Syvoto.UniLock.Common.Types.ULClientConfiguration;
using SetupPanels = Syvoto.UniLock.AdgangsEditor.SetupPanels;
using SyvotoTrace = Syvoto.SharedLibrary.Tracing.SyvotoTrace;
using UACDatabaseAttachmentManagement = Syvoto.UniLock.Common.CommonClassLib.Admin.UACDatabaseAttachmentManagement;
using Syvoto.UniLock.Common.CommonClassLib.Admin;
using Syvoto.UniLock.Common.CommonClassLib.Db;
using Syvoto.UniLock.Common.CommonClassLib.Poller.ClientCache;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.SharedLibrary.Winforms;
using DatabaseOperation = Syvoto.UniLock.Common.Types.DbTypes.DatabaseOperation;

namespace Syvoto.UniLock.AdgangsEditor.Loader.Step
{
    class LocalDatabaseAttachStep : AELoadStepWithData<ULClientConfiguration>
    {
        private UMsgRow                             m_FailedMessage;
        private readonly SetupPanels.AEAttachDatabaseParam m_Param;

        /// <summary>
        /// Exit comes from the caller rather than being decided in PrepareStep.
        /// </summary>
        public LocalDatabaseAttachStep(SetupPanels.AEAttachDatabaseParam param, bool exit)
        {
            m_Param  = param;
            Exit     = exit;
        }

        #region Overrides of AELoadStepBase
        /// <summary>
        /// Description of the current load step
        /// </summary>
        protected override void Describe()
        {
            Name        = "Tilkobler databasen";
            Description = "Tilkobler databasen";
        }

        protected override void PrepareStep()
        {
            State = AELoadStepState.Initialized;
        }

        #endregion

        protected override void ExecuteStep(AELoadStepResult rs)
        {
            State = AttachDatabase();
            rs.State = State;
        }

        protected override UMsgRow GetFailedMessage()
        {
            return m_FailedMessage;
        }

        private AELoadStepState AttachDatabase()
        {
            AELoadStepState retState = AELoadStepState.Success;

            if (m_Param != null)
            {
                // The attach operation is built from the server instance name, install path,
                // current account and account list, and the DatabaseOperation result returned by
                // Run decides the outcome.
                var res = new ULElevatedProcessInstaller(
                     UACDatabaseAttachmentManagement.
                        CreateForAttachDatabase(m_Param.ServerInstanceName,
                            m_Param.DatabaseInstallPath,
                            m_Param.CurrentAccountName,
                            m_Param.AccountNames)).Run();

                if (res == DatabaseOperation.Result.ResultOK)
                {
                    // Buffered activity logs are cleared only after a successful attach, before OK
                    // is signalled.
                    UTPollerClient.State.ClearBufferedActivityLogs();
                    SignalUpdate(UnilockResources.OK, true);
                }
                else
                {
                    ULDbInstallInfo info = new ULDbInstallInfo(res);
                    // ULDbInstallInfo turns the result code into error text, and the message
                    // carries that error together with the current account name.
                    m_FailedMessage      = new UMsgRow(string.Format(UnilockResources.DbInstall_CopyAndAttachDatabaseFailed.DefaultEscapeSequences(), info.Error, m_Param.CurrentAccountName));
                    retState = HandleFailedStep();
                }
            }
            else
            {
                // A null parameter is traced and treated as a failed attach with a generic
                // message.
                SyvotoTrace.Tracer.TraceError("UACLocalDbAttacher::AttachDatabase  m_Param  NULL");
                m_FailedMessage = new UMsgRow("Det lykkedes ikke at tilkoble databasen");
                retState = HandleFailedStep();
            }

            // Runs on both the success and failure paths, just before the state is returned.
            UTPollerClient.State.ClearTreeNodeInfoListCache();
            return retState;
        }
    }
}
