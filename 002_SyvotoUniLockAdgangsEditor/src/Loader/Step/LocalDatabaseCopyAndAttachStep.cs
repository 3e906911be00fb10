/*
 * Loader step that copies a database file and attaches it to a database server instance through an
 * elevated process, using the paths and accounts in an AELocalDatabaseCopyAndAttachParam. A
 * non-success result from that process, or a missing parameter object, sets a step-specific
 * failure message and returns HandleFailedStep's state. On success and on both failure paths, the
 * poller client's cached tree node info list is cleared afterwards.
 */
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.SharedLibrary.Winforms;
using Syvoto.UniLock.AdgangsEditor.SetupPanels;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.Admin;
using Syvoto.UniLock.Common.CommonClassLib.Db;
using Syvoto.UniLock.Common.CommonClassLib.Poller.ClientCache;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DbTypes;
using Syvoto.UniLock.Common.UnilockCommonResources;

using Syvoto.SharedLibrary.Tracing;


namespace Syvoto.UniLock.AdgangsEditor.Loader.Step
{
    class LocalDatabaseCopyAndAttachStep : AELoadStepWithData<ULClientConfiguration>
    {
        private readonly AELocalDatabaseCopyAndAttachParam m_Param;
        /// <summary>
        /// Set only on the failure paths of CopyAndAttachDatabase and returned by GetFailedMessage,
        /// so it is null when the step has not failed.
        /// </summary>
        private UMsgRow m_FailedMessage;

        public LocalDatabaseCopyAndAttachStep(AELocalDatabaseCopyAndAttachParam param, bool exit)
        {
            m_Param = param;
            // Exit comes from the caller here, whereas several other steps set it to false in
            // PrepareStep.
            Exit = exit;
        }

        protected override void Describe()
        {
            Name = "Kopierer & tilkobler databaser";
            Description = "Kopierer og tilkobler databaser";
        }

        protected override void PrepareStep()
        {
            State = AELoadStepState.Initialized;
        }

        protected override void ExecuteStep(AELoadStepResult rs)
        {
            State = CopyAndAttachDatabase();
            rs.State = State;
        }
        
        protected override UMsgRow GetFailedMessage()
        {
            return m_FailedMessage;
        }

        /********************** Private  **********************************/

        private AELoadStepState CopyAndAttachDatabase()
        {
            AELoadStepState state = AELoadStepState.Success;

            ULDbInstallInfo info;

            if (m_Param != null)
            {
                // The account list holds only m_Param.AccountName; CurrentAccountName is passed
                // separately and is also used in the failure message.
                var elevProcInstaller = new ULElevatedProcessInstaller(new UACLocalDatabaseCopyAndAttachInfo(
                    m_Param.SQLServerInstance,
                    m_Param.SourceDbFile,
                    m_Param.TargetDbFile,
                    m_Param.TargetDirectory,
                    m_Param.CurrentAccountName,
                    new[] { m_Param.AccountName }));

                DatabaseOperation.Result dbAttachResult = elevProcInstaller.Run();
                if (dbAttachResult == DatabaseOperation.Result.Success)
                {
                    SignalUpdate(UnilockResources.OK);
                }
                else
                {
                    // The ULDbInstallInfo built from the result supplies the Error value. That
                    // value becomes the first format argument of the message, and
                    // CurrentAccountName becomes the second.
                    info = new ULDbInstallInfo(dbAttachResult);

                    m_FailedMessage = new UMsgRow(string.Format(
                        UnilockResources.DbInstall_CopyAndAttachDatabaseFailed.DefaultEscapeSequences(),
                        info.Error,
                        m_Param.CurrentAccountName));
                    state = HandleFailedStep();
                }
            }
            else
            {
                // A null parameter object skips the elevated process entirely and fails with a
                // fixed message.
                SyvotoTrace.Tracer.TraceError("UACLocalDbAttacher::CopyAndAttachDatabase  m_Param  NULL");
                m_FailedMessage = new UMsgRow("Det lykkedes ikke at kopiere og tilkoble databasen");
                state = HandleFailedStep();
            }

            

            // Reached on success and on both failure paths, so the tree node cache is dropped
            // whatever the attach outcome was.
            UTPollerClient.State.ClearTreeNodeInfoListCache();

            return state;
        }
    }
}
