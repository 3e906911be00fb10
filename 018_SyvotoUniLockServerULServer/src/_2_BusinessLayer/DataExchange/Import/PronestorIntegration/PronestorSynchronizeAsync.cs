/*
 * Asynchronous task that, when started, invokes the Pronestor import timed task for its channel.
 * It waits up to the import timeout for the task to finish, then reports the synchronize status.
 */
using System;
using Syvoto.UniLock.Common.Types.DataExchange.Common;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.PronestorIntegration
{
	public class PronestorSynchronizeAsync : PronestorAsyncBase
	{
		public PronestorSynchronizeAsync(IBusinessLayerFactory bizLayerFactory,
			DataExchangeChannelNumber channelNumber, TimeSpan importTimeout) : base(bizLayerFactory, channelNumber)
		{
			SetTimeout(importTimeout);
		}

		public override void Start()
		{
			SynchronizeBookings(Timeout);
		}
	}
}
