using System;
using System.Globalization;
using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;

namespace Syvoto.UniLock.Common.Types.DataExchange.Import
{
    /// <summary>
    /// Descriptions of the items an import channel stores per external resource.
    /// </summary>
    public static class ImportConsts
    {
        /// <summary>
        /// The channel name, the item's description and the resource id, as the channel's other
        /// item descriptions are built.
        /// </summary>
        public static string GetItemDescription(ExchangeDriverName name, string description, object resourceId)
        {
            return name.GetItemDescription(description, Convert.ToString(resourceId, CultureInfo.InvariantCulture));
        }
    }
}
