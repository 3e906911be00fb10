/*
 * Runs the rooms read for one channel as a background task: Start only calls the base class's
 * GetResources with the factory, channel and timeout passed to the constructor, and it reports no
 * completion of its own.
 */
using System;
using Syvoto.UniLock.Common.Types.DataExchange.Common;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.CalendarIntegration
{
    /// <summary>
    /// Reads the rooms of the channel's Exchange server in the background.
    /// </summary>
    public class MsExchangeServerResourcesAsync : MsExchangeServerAsyncBase
    {
        public MsExchangeServerResourcesAsync(IBusinessLayerFactory bizLayerFactory, DataExchangeChannelNumber channelNumber, TimeSpan timeout)
            : base(bizLayerFactory, channelNumber, timeout)
        {
        }

        public override void Start()
        {
            GetResources();
        }
    }
}
