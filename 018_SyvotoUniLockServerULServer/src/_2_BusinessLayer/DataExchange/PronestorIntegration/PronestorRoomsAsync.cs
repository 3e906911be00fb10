/*
 * Lists the rooms of selected Pronestor locations as a background task. The constructor stores the
 * timeout and the location ids, and Start runs the base class's room query, which reports the
 * rooms found when the task completes.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types.AsyncTasks;
using Syvoto.UniLock.Common.Types.DataExchange.Common;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using System;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.PronestorIntegration
{
    public class PronestorRoomsAsync : PronestorAsyncBase
    {
        #region Private members

        private readonly List<int> m_LocationIds;

        #endregion

        #region Constructors & Finalizers

        public PronestorRoomsAsync(IBusinessLayerFactory bizLayerFactory, DataExchangeChannelNumber channelNumber, TimeSpan timeout, List<int> locationIds)
            : base(bizLayerFactory, channelNumber)
        {
            // Set timeout
            SetTimeout(timeout);
            // The list is kept by reference; GetRooms reads it only when Start runs.
            m_LocationIds = locationIds;
        }

        #endregion
        
        #region Base methods

        public override void Start()
        {
            GetRooms(m_LocationIds);
        }

        #endregion
    }
}
