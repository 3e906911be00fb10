/*
 * Holds the loader until the poller reports its database-server connection as OK, by polling the
 * shared service client's system status. The parameterless constructor picks the wait from the
 * session: 120000 ms on the install PC and 10000 ms elsewhere. During execution a ping-window
 * subscription and a status-update handler are attached, a fixed initial status wait runs, and
 * then the polling loop decides between signalling OK and the failure path. The finally block
 * detaches both in reverse order, even if a call throws.
 */
using System.Threading;
using Syvoto.SharedLibrary.Winforms;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.SystemStatus;
using UnilockResources = Syvoto.UniLock.Common.UnilockCommonResources.UnilockResources;

namespace Syvoto.UniLock.AdgangsEditor.Loader.Step
{
    public class AwaitSqlServerStatusStep : AELoadStepWithData<ULClientConfiguration>
    {
        private const int DefaultTimeOutInstallPC = 120000;
        private const int DefaultTimeOutClientPC  =  10000;

        private readonly int m_TimeOutDuration;

        public AwaitSqlServerStatusStep(int timeOutDuration)
        {
            m_TimeOutDuration = timeOutDuration;
        }

        public AwaitSqlServerStatusStep() : this(AESession.CurrentSession.IsInstallPc ? DefaultTimeOutInstallPC : DefaultTimeOutClientPC)
        {
        }

        #region Overrides of AELoadStepBase

        protected override void Describe()
        {
            Name        = "Vent på SQL Server forbindelse";
            Description = UnilockResources.AWAITING_SQL_SERVER_CONNECTION;
        }

        protected override void PrepareStep()
        {
            State = AELoadStepState.Initialized;
            // Only the install PC clears Exit; on other PCs the value is left as it was set
            // elsewhere.
            if (AESession.CurrentSession.IsInstallPc)
            {
                Exit = false;
            }
        }

        #endregion

        protected override void ExecuteStep(AELoadStepResult rs)
        {
            State = AwaitSqlServerConnectionStatus();
            rs.State = State;
        }

        protected override UMsgRow GetFailedMessage()
        {
            return new UMsgRow(new UMsgStr(UnilockResources.AWAITING_SQL_SERVER_CONNECTION_FAILED));
        }

        private AELoadStepState AwaitSqlServerConnectionStatus()
        {
            var resultState = AELoadStepState.Success;
            try
            {
                ULServiceClient.UniqueInstance.SubscribePingWindow();

                ULServiceClient.UniqueInstance.SystemStatusUpdated += OnSystemInfoChanged;
                // The 40000 is a separate fixed wait, independent of m_TimeOutDuration.
                WaitForValidSystemStatus(40000);

                if (AwaitSqlServerConnection(m_TimeOutDuration))
                {
                    SignalUpdate(UnilockResources.OK, true);
                }
                else
                {
                    resultState = HandleFailedStep();
                }
            }
            finally
            {
                ULServiceClient.UniqueInstance.SystemStatusUpdated -= OnSystemInfoChanged;
                ULServiceClient.UniqueInstance.UnsubscribePingWindow();
            }
            return resultState;
        }

        private bool AwaitSqlServerConnection(int timeOutDuration)
        {
            int count = 0;
            // Each loop is one 250 ms sleep, so a 10000 ms budget gives 40 polls, about ten
            // seconds. The status is checked before count is incremented, so an OK status on the
            // first check returns true with count still 0, while a status that never turns OK
            // leaves count past loops and returns false.
            int loops = timeOutDuration / 250;
            while (ULServiceClient.UniqueInstance.SystemStatus.Info.PollerToDBServerConnection != SystemInfoItemStatus.OK && count++ < loops)
            {
                Thread.Sleep(250);
            }
            return count < loops;
        }

        /// <summary>
        /// Each status update only refreshes the step's timing; the status argument is not read.
        /// </summary>
        private void OnSystemInfoChanged(SystemStatusInfo systemStatusInfo)
        {
            OnStepTimeUpdated();
        }
    }
}
