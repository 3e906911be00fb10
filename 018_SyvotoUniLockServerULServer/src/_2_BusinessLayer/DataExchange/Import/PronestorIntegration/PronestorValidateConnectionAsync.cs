/*
 * Asynchronous task that, when started, authenticates against the Pronestor web service for its
 * channel and reports whether the login is valid.
 */
using System;
using Syvoto.UniLock.Common.Types.DataExchange.Common;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.PronestorIntegration
{
	public class PronestorValidateConnectionAsync : PronestorAsyncBase
	{
		public PronestorValidateConnectionAsync(IBusinessLayerFactory bizLayerFactory,
			DataExchangeChannelNumber channelNumber,
			TimeSpan timeout) : base(bizLayerFactory, channelNumber)
		{
			SetTimeout(timeout);
		}

		public override void Start()
		{
			ValidateLogin();
		}
	}
}
