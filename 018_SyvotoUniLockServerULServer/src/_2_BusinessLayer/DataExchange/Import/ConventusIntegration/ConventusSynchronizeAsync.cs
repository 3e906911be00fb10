/*
 * Runs a Conventus event synchronization as one asynchronous job on a data exchange channel. The
 * constructor stores an import timeout and a cleanup timeout, and Start hands both to the base
 * class's SynchronizeEvents.
 */
using System;

using Syvoto.UniLock.Common.Types.DataExchange.Common;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;


namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.ConventusIntegration {

  public class ConventusSynchronizeAsync : ConventusAsyncBase {
    #region Private Attributes

    private readonly TimeSpan m_ImportTimeout;
    private readonly TimeSpan m_CleanupTimeout;

    #endregion


    #region Constructors

    public ConventusSynchronizeAsync(
      IBusinessLayerFactory            bizLayerFactory, 
      DataExchangeChannelNumber        channelNumber,
      TimeSpan                         importTimeout,
      TimeSpan                         cleanupTimeout
    ) : base(bizLayerFactory, channelNumber) {
      m_ImportTimeout = importTimeout;
      m_CleanupTimeout = cleanupTimeout;
    }

    #endregion


    #region Interface Properties

    /// <summary>
    /// The job's overall time budget is the sum of both timeouts. For example, 5 minutes of import
    /// plus 1 minute of cleanup gives 6 minutes.
    /// </summary>
    public override TimeSpan Timeout => m_ImportTimeout + m_CleanupTimeout;

    #endregion


    #region Interface Methods

    public override void Start() {
      SynchronizeEvents(
        m_ImportTimeout,
        m_CleanupTimeout
      );
    }

    #endregion

  }
}
