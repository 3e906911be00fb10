/*
 * Checks in the background, through the base class's ValidateSynchronizationId, that the Conventus
 * synchronization id is accepted, within one time limit that is set when the object is built.
 */
using System;
using Syvoto.UniLock.Common.Types.DataExchange.Common;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.ConventusIntegration
{
    public class ConventusValidateConnectionAsync : ConventusAsyncBase
    {
        public ConventusValidateConnectionAsync(IBusinessLayerFactory bizLayerFactory, DataExchangeChannelNumber channelNumber, TimeSpan timeout)
            : base(bizLayerFactory, channelNumber)
        {
            SetTimeout(timeout);
        }

        //------------------------------------------------------------------------
        public override void Start()
        {
            // Starting the operation only checks the synchronization id; no events or units are
            // fetched.
            ValidateSynchronizationId();
        }
    }
}
