/*
 * Runs a Pronestor booking synchronization as a background task. Start passes the task's Timeout,
 * set from importTimeout in the constructor, as the limit on how long to wait for the timed import
 * to finish.
 */
using Syvoto.UniLock.Common.Types.AsyncTasks;
using Syvoto.UniLock.Common.Types.DataExchange.Common;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using System;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.PronestorIntegration
{
    public class PronestorSynchronizeAsync : PronestorAsyncBase
    {
        #region Constructors & Finalizers

        public PronestorSynchronizeAsync(IBusinessLayerFactory bizLayerFactory, DataExchangeChannelNumber channelNumber, TimeSpan importTimeout)
            : base(bizLayerFactory, channelNumber)
        {
            // Set timeout
            SetTimeout(importTimeout);
        }

        #endregion

        #region Base methods

        public override void Start()
        {
            SynchronizeBookings(Timeout);
        }

        #endregion
    }
}
