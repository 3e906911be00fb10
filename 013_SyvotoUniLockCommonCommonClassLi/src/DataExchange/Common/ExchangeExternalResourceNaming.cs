/*
 * Returns a resource string per channel type, such as the text for Exchange resources or Active
 * Directory groups. The (DataExchangeType, int) overload casts the integer and dispatches to one
 * of the typed overloads. Export channels always get an empty string, and so do import channel
 * types that have no case.
 */
using System;
using Syvoto.UniLock.Common.Types.DataExchange.Common;
using Syvoto.UniLock.Common.Types.DataExchange.Export;
using Syvoto.UniLock.Common.Types.DataExchange.Import;
using Syvoto.UniLock.Common.UnilockCommonResources;

namespace Syvoto.UniLock.Common.CommonClassLib.DataExchange.Common
{
    public static class ExchangeExternalResourceNaming
    {
        public static string Get(DataExchangeType exchangeType, int channelType)
        {
            switch (exchangeType)
            {
                case DataExchangeType.Export:
                    return Get((ExportChannelType)channelType);
                case DataExchangeType.Import:
                    return Get((ImportChannelType)channelType);
                default:
                    throw new ArgumentOutOfRangeException(String.Format("{0}::Get  Type = {1}", "ExchangeDriverInfoFactory", exchangeType));
            }
        }

        //// Export

        public static string Get(ExportChannelType channelType)
        {
            return String.Empty;
        }
        //// Import

        public static string Get(ImportChannelType channelType)
        {
            switch (channelType)
            {
                case ImportChannelType.MicrosoftExchange:
                    return UnilockResources.MICROSOFT_EXCHANGE_RESOURCES;
                case ImportChannelType.CovenutsBooking:
                    return UnilockResources.CONVENTUS_UNITS;
                case ImportChannelType.Winkas:
                    return UnilockResources.WINKAS_RESOURCES;
                case ImportChannelType.ActiveDirectory:
                    return UnilockResources.ACTIVE_DIRECTORY_GROUPS;
                case ImportChannelType.Pronestor:
                    return UnilockResources.PRONESTOR_ROOMS;
                // Unlike ExchangeDriverInfoFactory, an import type with no case here, including
                // Undefined, Custom, File and WebService, gets String.Empty rather than an
                // exception.
                default:
                    return String.Empty;
                    
            }
        }
    }
}
