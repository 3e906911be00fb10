using System;
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types.DataExchange.Common;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.ActiveDirectoryIntegration
{
    /// <summary>
    /// Reads one of the directory's lists in the background (its groups, organizational units or
    /// property names) for the channel's setup panel.
    /// </summary>
    public class ActiveDirectoryObjectsAsync<T> : ActiveDirectoryAsyncBase
    {
        private readonly Func<IActiveDirectoryWebserviceConnection, List<T>> m_Load;

        public ActiveDirectoryObjectsAsync(IBusinessLayerFactory bizLayerFactory, DataExchangeChannelNumber channelNumber, Func<IActiveDirectoryWebserviceConnection, List<T>> load, TimeSpan timeout = default(TimeSpan))
            : base(bizLayerFactory, channelNumber, timeout)
        {
            m_Load = load;
        }

        public override void Start()
        {
            LoadObjects(m_Load, 0);
        }
    }
}
