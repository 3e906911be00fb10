/*
 * Event arguments that carry a new height; the channel-tab variant also names the data-exchange
 * channel, so a handler typed on the base class can receive both.
 */
using System;
using Syvoto.UniLock.Common.Types.DataExchange.Common;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Common.EventArguments
{
	public class HeightChangedEventArgs : EventArgs
	{
		public HeightChangedEventArgs(int height)
		{
			Height = height;
		}

		/// <summary>
		/// Set only by the constructor; the private setter keeps it fixed for handlers.
		/// </summary>
		public int Height { get; private set; }
	}

	public class ChannelTabHeightChangedEventArgs : HeightChangedEventArgs
	{
		public ChannelTabHeightChangedEventArgs(DataExchangeChannelNumber channelNumber, int height)
			: base(height)
		{
			ChannelNumber = channelNumber;
		}

		public DataExchangeChannelNumber ChannelNumber { get; private set; }
	}
}
