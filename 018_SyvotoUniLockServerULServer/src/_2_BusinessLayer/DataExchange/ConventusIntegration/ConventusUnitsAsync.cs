/*
 * Fetches the Conventus units in the background through the base class's GetUnits, with one time
 * limit that is set when the object is built.
 */
using System;
using Syvoto.UniLock.Common.Types.DataExchange.Common;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.ConventusIntegration
{
    public class ConventusUnitsAsync : ConventusAsyncBase
    {
        public ConventusUnitsAsync(IBusinessLayerFactory bizLayerFactory, DataExchangeChannelNumber channelNumber, TimeSpan timeout)
            : base(bizLayerFactory, channelNumber)
        {
            // The limit is stored through the base class's SetTimeout and not in a field of this
            // class, so the base class's Timeout reports it.
            SetTimeout(timeout);
        }

        //------------------------------------------------------------------------
        public override void Start()
        {
            GetUnits();
        }
    }
}
