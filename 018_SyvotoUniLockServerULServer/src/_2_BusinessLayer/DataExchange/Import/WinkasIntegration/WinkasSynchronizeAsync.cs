/*
 * Runs WinKAS event synchronization for one channel as an asynchronous job, using separate time
 * limits for the import phase and the cleanup phase.
 */
using System;
using Syvoto.UniLock.Common.Types.DataExchange.Common;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.WinkasIntegration;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.WinkasIntegration
{
    public class WinkasSynchronizeAsync : WinkasAsyncBase
    {
        private readonly TimeSpan m_ImportTimeout;
        private readonly TimeSpan m_CleanupTimeout;

        public WinkasSynchronizeAsync(IBusinessLayerFactory bizLayerFactory, DataExchangeChannelNumber channelNumber, TimeSpan importTimeout, TimeSpan cleanupTimeout)
            : base(bizLayerFactory, channelNumber)
        {
            m_ImportTimeout = importTimeout;
            m_CleanupTimeout = cleanupTimeout;
        }

        public override TimeSpan Timeout
        {
            // The overall job limit covers both phases; for example, an import timeout of 30 s
            // plus a cleanup timeout of 10 s gives 40 s. Because of this, SetTimeout is not called
            // in the constructor.
            get { return m_ImportTimeout + m_CleanupTimeout; }
        }

        public override void Start()
        {
            // Both limits are passed on separately, so each phase keeps its own bound.
            SynchronizeEvents(m_ImportTimeout, m_CleanupTimeout);
        }
    }
}
