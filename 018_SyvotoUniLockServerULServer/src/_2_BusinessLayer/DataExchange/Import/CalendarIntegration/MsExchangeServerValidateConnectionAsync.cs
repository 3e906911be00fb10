using System;
using Syvoto.UniLock.Common.Types.DataExchange.Common;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.CalendarIntegration
{
    /// <summary>
    /// Checks in the background that the channel's Exchange server answers with its login.
    /// </summary>
    public class MsExchangeServerValidateConnectionAsync : MsExchangeServerAsyncBase
    {
        public MsExchangeServerValidateConnectionAsync(IBusinessLayerFactory bizLayerFactory, DataExchangeChannelNumber channelNumber, TimeSpan timeout)
            : base(bizLayerFactory, channelNumber, timeout)
        {
        }

        public override void Start()
        {
            ValidateConnection(0);
        }
    }
}
