/*
 * Checks the Pronestor login for one channel as a background task. The constructor sets the task
 * timeout, and Start runs the base class's ValidateLogin, which reports OK or ConnectionError on
 * completion.
 */
using Syvoto.UniLock.Common.Types.AsyncTasks;
using Syvoto.UniLock.Common.Types.DataExchange.Common;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using System;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.PronestorIntegration
{
    public class PronestorValidateConnectionAsync : PronestorAsyncBase
    {
        #region Constructors & Finalizers

        public PronestorValidateConnectionAsync(IBusinessLayerFactory bizLayerFactory, DataExchangeChannelNumber channelNumber, TimeSpan timeout) : base(bizLayerFactory, channelNumber)
        {
            SetTimeout(timeout);
        }

        #endregion

        #region Base methods

        public override void Start()
        {
            //Execute validation task
            ValidateLogin();
        }

        #endregion
    }
}
