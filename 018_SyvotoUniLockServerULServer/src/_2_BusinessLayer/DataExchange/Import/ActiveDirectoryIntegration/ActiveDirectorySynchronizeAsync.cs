/*
 * Start runs the channel's import once through the base's SynchronizePersons. A non-zero
 * importTimeout becomes the task timeout, and Start waits for the import for up to Timeout.
 */
using System;
using Syvoto.UniLock.Common.Types.DataExchange.Common;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.ActiveDirectoryIntegration
{
    /// <summary>
    /// Runs the channel's directory import now and reports how it ended.
    /// </summary>
    public class ActiveDirectorySynchronizeAsync : ActiveDirectoryAsyncBase
    {
        public ActiveDirectorySynchronizeAsync(IBusinessLayerFactory bizLayerFactory, DataExchangeChannelNumber channelNumber, TimeSpan importTimeout)
            : base(bizLayerFactory, channelNumber, importTimeout)
        {
        }

        public override void Start()
        {
            SynchronizePersons(Timeout);
        }
    }
}
