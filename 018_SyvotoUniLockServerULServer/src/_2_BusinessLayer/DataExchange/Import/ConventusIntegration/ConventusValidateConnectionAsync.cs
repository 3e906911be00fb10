/*
 * Asynchronous job that checks the Conventus connection on a data exchange channel. The
 * constructor sets its single timeout through the base class, and Start only calls the base
 * class's ValidateSynchronizationId.
 */
using System;

using Syvoto.UniLock.Common.Types.DataExchange.Common;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;


namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.ConventusIntegration {

  public class ConventusValidateConnectionAsync : ConventusAsyncBase {

    #region Constructors

    public ConventusValidateConnectionAsync(
      IBusinessLayerFactory       bizLayerFactory, 
      DataExchangeChannelNumber   channelNumber,
      TimeSpan                    timeout
    ) : base(bizLayerFactory, channelNumber) {
      SetTimeout(timeout);
    }

    #endregion


    #region Interface Methods

    public override void Start() {
      ValidateSynchronizationId();
    }

    #endregion

  }
}
