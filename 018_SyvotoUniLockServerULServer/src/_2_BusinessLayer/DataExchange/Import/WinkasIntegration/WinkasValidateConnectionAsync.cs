/*
 * Checks the WinKAS login for one channel as an asynchronous job, bounded by the timeout set in
 * the constructor.
 */
using System;
using Syvoto.UniLock.Common.Types.DataExchange.Common;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.WinkasIntegration;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.WinkasIntegration
{
    public class WinkasValidateConnectionAsync : WinkasAsyncBase
    {
        public WinkasValidateConnectionAsync(IBusinessLayerFactory bizLayerFactory, DataExchangeChannelNumber channelNumber, TimeSpan timeout)
          : base(bizLayerFactory, channelNumber)
        {
            SetTimeout(timeout);
        }

        public override void Start()
        {
            // Start only runs the base login check; any result is handled by the base class.
            ValidateLogin();
        }
    }
}
