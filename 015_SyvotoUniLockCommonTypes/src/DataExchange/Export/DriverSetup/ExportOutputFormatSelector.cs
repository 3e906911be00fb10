/*
 * Holds the export output format and writes it as a single OutputFormat setup item, storing the
 * enum as its int value. An exception while adding the item is caught and reported as false.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataExchange.Common;
using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;
using DataExchangeSetupType = Syvoto.UniLock.Common.Types.DataExchange.Common.DataExchangeItemIdEnum;

namespace Syvoto.UniLock.Common.Types.DataExchange.Export.DriverSetup
{
    [DataContract(Namespace = Namespaces.DataContracts_2010_02_03)]
    public class ExportOutputFormatSelector : IExchangeConvertItems, IExportOutputFormatSelector
    {
        public ExportOutputFormatSelector(ExportOutputFormats outputFormat)
        {
            OutputFormat = outputFormat;
        }


        public ExportOutputFormats OutputFormat { get; set; }


        public bool ConvertItems(ExchangeResources persistedResources, ExchangeDriverInfo info, List<dbDataExchangeItem> items)
        {
            try
            {
                // The row ties OutputFormat to the driver's Oid, with a description built from the
                // driver name.
                items.Add(new dbDataExchangeItem(info.Oid, (uint)DataExchangeSetupType.OutputFormat, (int)OutputFormat, info.Name.GetItemDescription("OutputFormat")));

                return true;
            }
            catch (Exception)
            {
                // Item for driver setup could not be saved
            }

            return false;
        }


        /// <summary>
        /// Resets the format to Xml. Because it is protected, only this class and derived classes
        /// can call it.
        /// </summary>
        protected void Init()
        {
            OutputFormat = ExportOutputFormats.Xml;
        }
    }
}
