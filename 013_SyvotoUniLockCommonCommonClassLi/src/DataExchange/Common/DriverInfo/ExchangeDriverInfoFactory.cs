/*
 * Maps an exchange direction and a numeric channel type to the object that describes that channel:
 * type number, title, description and manual file name. Get casts the integer to the export or
 * import channel enum, and the private per-direction switches build a new instance on every call.
 * GetAll runs the same switch over the channel list returned by the matching
 * ChannelTypeUtils.GetAll. Values with no case in either switch end in
 * ArgumentOutOfRangeException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Syvoto.UniLock.Common.CommonClassLib.DataExchange.Export.DriverInfo;
using Syvoto.UniLock.Common.CommonClassLib.DataExchange.Import.DriverInfo;
using Syvoto.UniLock.Common.Types.DataExchange.Common;
using Syvoto.UniLock.Common.Types.DataExchange.Export;
using Syvoto.UniLock.Common.Types.DataExchange.Import;

namespace Syvoto.UniLock.Common.CommonClassLib.DataExchange.Common.DriverInfo
{
    public static class ExchangeDriverInfoFactory
    {
        /// <summary>
        /// Casting an integer to an enum never fails in C#, so an unknown channelType gets through
        /// this step and is rejected only by the default branch of GetForExport or GetForImport;
        /// e.g. Get(Export, n), where n matches no ExportChannelType member, throws there.
        /// </summary>
        public static IExchangeDriverInfo Get(DataExchangeType exchangeType, int channelType)
        {
            switch (exchangeType)
            {
                case DataExchangeType.Export:
                    return GetForExport((ExportChannelType)channelType);
                case DataExchangeType.Import:
                    return GetForImport((ImportChannelType)channelType);
                default:
                    throw new ArgumentOutOfRangeException(String.Format("{0}::Get  Type = {1}", typeof(ExchangeDriverInfoFactory).Name, exchangeType));
            }
        }

        /// <summary>
        /// The result is a lazy LINQ Select: instances are created, and any
        /// ArgumentOutOfRangeException for an unmapped channel type is thrown, only while the
        /// sequence is enumerated. Enumerating it again builds new instances. The selectable flag
        /// is passed unchanged to the utils class.
        /// </summary>
        public static IEnumerable<IExchangeDriverInfo> GetAll(DataExchangeType exchangeType, bool selectable = false)
        {
            switch (exchangeType)
            {
                case DataExchangeType.Export:
                    return GetAllForExport(selectable);
                case DataExchangeType.Import:
                    return GetAllForImport(selectable);
                default:
                    throw new ArgumentOutOfRangeException(String.Format("{0}::GetAll  Type = {1}", typeof(ExchangeDriverInfoFactory).Name, exchangeType));
            }
        }

        //// Export

        private static IExchangeDriverInfo GetForExport(ExportChannelType channelType)
        {
            switch (channelType)
            {
                // Undefined and Custom share the base ExportDriverInfo, whose ChannelType is
                // Undefined, so the info for a Custom channel reports Undefined as its Type.
                case ExportChannelType.Undefined:
                case ExportChannelType.Custom:
                    return new ExportDriverInfo();
                case ExportChannelType.SyvotoLogsValues:
                    return new ExportDriverInfoSyvotoLogsValues();
                case ExportChannelType.SyvotoObjects:
                    return new ExportDriverInfoSyvotoObjects();
                case ExportChannelType.NortecValues:
                    return new ExportDriverInfoNortecValues();
                case ExportChannelType.TransactionRegistration:
                    return new ExportDriverInfoTransactionRegistration();
                case ExportChannelType.AccessRegistration:
                    return new ExportDriverInfoAccessRegistration();
                case ExportChannelType.Salto:
                    return new ExportDriverInfoSalto();
                case ExportChannelType.Nox:
                    return new ExportDriverInfoNox();
                case ExportChannelType.Sia:
                    return new ExportDriverInfoSia();
                default:
                    throw new ArgumentOutOfRangeException(String.Format("{0}::GetForExport  Type = {1}", typeof(ExchangeDriverInfoFactory).Name, channelType));
            }
        }

        private static IEnumerable<IExchangeDriverInfo> GetAllForExport(bool selectable)
        {
            return ExportChannelTypeUtils.GetAll(selectable).Select(GetForExport);
        }

        //// Import

        private static IExchangeDriverInfo GetForImport(ImportChannelType channelType)
        {
            switch (channelType)
            {
                // Undefined and Custom both get the plain ImportDriverInfo; each other member
                // listed has its own subclass.
                case ImportChannelType.Undefined:
                case ImportChannelType.Custom:
                    return new ImportDriverInfo();
                case ImportChannelType.File:
                    return new ImportDriverInfoFile();
                case ImportChannelType.WebService:
                    return new ImportDriverInfoWebService();
                case ImportChannelType.MicrosoftExchange:
                    return new ImportDriverInfoMsExchangeServer();
                case ImportChannelType.CovenutsBooking:
                    return new ImportDriverInfoConventus();
                case ImportChannelType.Winkas:
                    return new ImportDriverInfoWinkas();
                case ImportChannelType.ActiveDirectory:
                    return new ImportDriverInfoActiveDirectory();
               case ImportChannelType.Pronestor:
                    return new ImportDriverInfoPronestor();
               // An ImportChannelType member without a case here makes Get, and any GetAll
               // enumeration that includes it, throw.
               default:
                    throw new ArgumentOutOfRangeException(String.Format("{0}::GetForImport  Type = {1}", typeof(ExchangeDriverInfoFactory).Name, channelType));
            }
        }

        private static IEnumerable<IExchangeDriverInfo> GetAllForImport(bool selectable)
        {
            return ImportChannelTypeUtils.GetAll(selectable).Select(GetForImport);
        }
    }
}
