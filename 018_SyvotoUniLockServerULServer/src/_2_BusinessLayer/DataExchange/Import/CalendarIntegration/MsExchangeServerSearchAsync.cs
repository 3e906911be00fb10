/*
 * Runs two base class steps, the server search and then the login check, numbered 1 and 2. It
 * reports completion exactly once, from a finally block, so callers hear back even when a step
 * throws.
 */
using System;
using Syvoto.UniLock.Common.Types.AsyncTasks;
using Syvoto.UniLock.Common.Types.DataExchange.Common;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.CalendarIntegration
{
    /// <summary>
    /// Finds the channel's Exchange server (step 1) and checks its login (step 2).
    /// </summary>
    public class MsExchangeServerSearchAsync : MsExchangeServerAsyncBase
    {
        public MsExchangeServerSearchAsync(IBusinessLayerFactory bizLayerFactory, DataExchangeChannelNumber channelNumber, TimeSpan timeout)
            : base(bizLayerFactory, channelNumber, timeout)
        {
        }

        public override void Start()
        {
            // The status starts as ERROR, so if either step throws, the finally block reports
            // ERROR; it becomes Finished only after both steps return.
            AsyncTaskStatus taskStatus = AsyncTaskStatus.ERROR;
            try
            {
                SearchServer(1);
                ValidateConnection(2);
                taskStatus = AsyncTaskStatus.Finished;
            }
            finally
            {
                // Runs on every path with progress 0, no result data and an empty message; an
                // exception from a step still propagates after this notify.
                NotifyCompleted(taskStatus, 0, null, "", null);
            }
        }
    }
}
