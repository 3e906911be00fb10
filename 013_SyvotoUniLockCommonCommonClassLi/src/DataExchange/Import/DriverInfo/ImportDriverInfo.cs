/*
 * Describes an import driver with defaults for an unconfigured channel: the virtual ChannelType,
 * Title, Description and UserManual return NONE, resource texts and no manual, and the per-driver
 * subclasses override them. Type and GetCompleteName are not virtual and are built from those
 * members, so they follow each subclass.
 */
using System;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.CommonClassLib.DataExchange.Common.DriverInfo;
using Syvoto.UniLock.Common.Types.DataExchange.Common;
using Syvoto.UniLock.Common.Types.DataExchange.Import;
using Syvoto.UniLock.Common.UnilockCommonResources;

namespace Syvoto.UniLock.Common.CommonClassLib.DataExchange.Import.DriverInfo
{
    /// <summary>
    /// Represents the description and origin (exporter) of an import driver
    /// To be used when working with import drivers its configuration and state
    /// </summary>
    public class ImportDriverInfo : IImportDriverInfo, IExchangeDriverInfo
    {
        public int Type
        {
            // Casting the enum gives its underlying number, so Type changes whenever a subclass
            // returns a different ChannelType.
            get { return (int)ChannelType; }
        }

        public virtual ImportChannelType ChannelType
        {
            get
            {
                return ImportChannelType.NONE;
            }
        }
        public virtual string Title
        {
            get
            {
                return UnilockResources.DEFAULT_TEXT_NONE;
            }
        }
        public virtual string Description
        {
            get
            {
                return UnilockResources.IMPORT_CHANNEL_DESCRIPTION_DEFAULT;
            }
        }

        public virtual string UserManual
        {
            get
            {
                return null;
            }
        }

        public string GetCompleteName(DataExchangeChannelNumber channelNumber)
        {
            // The channel number goes in as its integer, and Title is read through the virtual
            // getter, so a subclass's own title appears.
            return string.Format(UnilockResources.IMPORT_CHANNEL_NAME_FORMAT, (int)channelNumber, Title);
        }
    }
}
