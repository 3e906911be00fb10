/*
 * Base description of an export channel, also used as is for the Undefined and Custom types;
 * subclasses override the virtual ChannelType, Title, Description and UserManual.
 */
using System;
using Syvoto.UniLock.Common.CommonClassLib.DataExchange.Common.DriverInfo;
using Syvoto.UniLock.Common.Types.DataExchange.Common;
using Syvoto.UniLock.Common.Types.DataExchange.Export;
using Syvoto.UniLock.Common.UnilockCommonResources;

namespace Syvoto.UniLock.Common.CommonClassLib.DataExchange.Export.DriverInfo
{
    public class ExportDriverInfo : IExportDriverInfo
    {
        /// <summary>
        /// Derived from the virtual ChannelType, so a subclass sets this number by overriding
        /// ChannelType alone.
        /// </summary>
        public int Type { get { return (int)ChannelType; } }

        public virtual ExportChannelType ChannelType { get { return ExportChannelType.Undefined; } }
        public virtual string Title { get { return UnilockResources.DEFAULT_TEXT_NONE; } }
        public virtual string Description { get { return UnilockResources.EXPORT_CHANNEL_DESCRIPTION_DEFAULT; } }
        public virtual string UserManual { get { return null; } }

        public string GetCompleteName(DataExchangeChannelNumber channelNumber)
        {
            // Title is virtual, so the subclass's title goes in as format argument 1, after the
            // channel number as argument 0.
            return String.Format(UnilockResources.EXPORT_CHANNEL_NAME_FORMAT, (int)channelNumber, Title);
        }
    }
}
