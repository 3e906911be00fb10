/*
 * Runs the base class's resource retrieval for one WinKAS channel as an asynchronous job, bounded
 * by the timeout set in the constructor.
 */
using System;
using Syvoto.UniLock.Common.Types.DataExchange.Common;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.WinkasIntegration;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.WinkasIntegration
{
    public class WinkasResourcesAsync : WinkasAsyncBase
    {
        public WinkasResourcesAsync(IBusinessLayerFactory bizLayerFactory, DataExchangeChannelNumber channelNumber, TimeSpan timeout)
          : base(bizLayerFactory, channelNumber)
        {
            // The timeout is stored in the base before Start can run, so the retrieval is bounded
            // by it.
            SetTimeout(timeout);
        }

        public override void Start()
        {
            GetResources();
        }
    }
}
