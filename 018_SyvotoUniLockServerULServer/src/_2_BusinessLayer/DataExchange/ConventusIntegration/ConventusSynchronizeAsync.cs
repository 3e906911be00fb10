/*
 * Runs a Conventus event synchronization in the background through the base class's
 * SynchronizeEvents, with separate time limits for the import stage and the cleanup stage. The
 * reported Timeout is their sum, so with an import limit of 60 s and a cleanup limit of 30 s it is
 * 90 s.
 */
using System;
using Syvoto.UniLock.Common.Types.DataExchange.Common;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.ConventusIntegration
{
    public class ConventusSynchronizeAsync : ConventusAsyncBase
    {
        private readonly TimeSpan m_ImportTimeout;
        private readonly TimeSpan m_CleanupTimeout;

        public ConventusSynchronizeAsync(IBusinessLayerFactory bizLayerFactory, DataExchangeChannelNumber channelNumber, TimeSpan importTimeout, TimeSpan cleanupTimeout)
            : base(bizLayerFactory, channelNumber)
        {
            m_ImportTimeout = importTimeout;
            m_CleanupTimeout = cleanupTimeout;
        }

        //------------------------------------------------------------------------
        public override TimeSpan Timeout => m_ImportTimeout + m_CleanupTimeout;

        //------------------------------------------------------------------------
        public override void Start()
        {
            // Both limits are handed over separately, so each stage keeps its own limit and
            // neither can take time from the other.
            SynchronizeEvents(m_ImportTimeout, m_CleanupTimeout);
        }
    }
}
