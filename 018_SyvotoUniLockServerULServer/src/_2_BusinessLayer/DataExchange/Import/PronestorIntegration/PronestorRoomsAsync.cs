/*
 * Asynchronous task that, when started, lists the Pronestor rooms in the given location ids. Its
 * timeout applies to the task, and minus five seconds to the web request.
 */
using System;
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types.DataExchange.Common;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.PronestorIntegration
{
	public class PronestorRoomsAsync : PronestorAsyncBase
	{
		private readonly List<int> m_LocationIds;

		public PronestorRoomsAsync(IBusinessLayerFactory bizLayerFactory, DataExchangeChannelNumber channelNumber,
			TimeSpan timeout, List<int> locationIds) : base(bizLayerFactory, channelNumber)
		{
			SetTimeout(timeout);
			m_LocationIds = locationIds;
		}

		public override void Start()
		{
			GetRooms(m_LocationIds);
		}
	}
}
