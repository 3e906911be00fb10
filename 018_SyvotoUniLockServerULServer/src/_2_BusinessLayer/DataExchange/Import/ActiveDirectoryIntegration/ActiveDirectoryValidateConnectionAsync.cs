using System;
using Syvoto.UniLock.Common.Types.AsyncTasks;
using Syvoto.UniLock.Common.Types.DataExchange.Common;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.ActiveDirectoryIntegration
{
    /// <summary>
    /// Checks in the background that the directory can be reached (step 1) and then reads the
    /// property names the channel's fields can be taken from (step 2).
    /// </summary>
    public class ActiveDirectoryValidateConnectionAsync : ActiveDirectoryAsyncBase
    {
        public ActiveDirectoryValidateConnectionAsync(IBusinessLayerFactory bizLayerFactory, DataExchangeChannelNumber channelNumber, TimeSpan timeout = default(TimeSpan))
            : base(bizLayerFactory, channelNumber, timeout)
        {
        }

        public override void Start()
        {
            AsyncTaskStatus taskStatus = AsyncTaskStatus.ERROR;
            try
            {
                if (ValidateConnection(1))
                {
                    LoadObjects(connection => connection.LoadPropertyNames(), 2);
                }
                taskStatus = AsyncTaskStatus.FINISHED;
            }
            finally
            {
                NotifyCompleted(taskStatus, 0, null, "", null);
            }
        }
    }
}
