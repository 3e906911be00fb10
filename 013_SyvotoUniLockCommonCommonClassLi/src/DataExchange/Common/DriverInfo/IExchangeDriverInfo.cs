using System;
using Syvoto.UniLock.Common.Types.DataExchange.Common;

namespace Syvoto.UniLock.Common.CommonClassLib.DataExchange.Common.DriverInfo
{
    /// <summary>
    /// ExportDriverInfo fills Type with its ExportChannelType cast to int.
    /// </summary>
    public interface IExchangeDriverInfo
    {
        int Type { get; }
        string Title { get; }
        string Description { get; }
        string UserManual { get; }

        /// <summary>
        /// The channel's name as the logs and lists show it: the channel number and the title.
        /// </summary>
        string GetCompleteName(DataExchangeChannelNumber channelNumber);
    }
}
