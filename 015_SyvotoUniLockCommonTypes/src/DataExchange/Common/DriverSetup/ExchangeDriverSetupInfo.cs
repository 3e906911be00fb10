/*
 * Wraps one dbDataExchange record with its item, resource and object lists, and reads typed
 * settings out of the items. Static builders create an export setup with a single output format
 * item, or an import setup with none. The constructor replaces each omitted list with an empty
 * one. Reads go through GetDataExchangeItem, which finds the single item for this exchange's OID
 * by item id, order and optionally primary object id. The typed getters fall back to the caller's
 * default when the item is missing or not marked valid, and the named getters fix the item id and
 * default for specific settings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataExchange.Export;
using Syvoto.UniLock.Common.Types.DataExchange.Import;

namespace Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup
{
    public class ExchangeDriverSetupInfo
    {
        public static ExchangeDriverSetupInfo GetDefaultExport()
        {
            // Default export: channel type 0, channel number Unknown, inactive.
            var dataExchange = new dbDataExchange(0, DataExchangeType.Export, 0, DataExchangeChannelNumber.Unknown, false);

            var items = new List<dbDataExchangeItem>();
            // One ExportOutputFormat item with number 0; its description is the record's
            // ChannelType followed by " OutputFormat".
            var max = new dbDataExchangeItem(0, (Byte)DataExchangeItemIdEnum.ExportOutputFormat, 0, dataExchange.ChannelType + " OutputFormat", 0, 0);
            items.Add(max);

            return new ExchangeDriverSetupInfo(dataExchange, items);
        }

        public static ExchangeDriverSetupInfo GetExport(ExportChannelType channelType, DataExchangeChannelNumber channelNumber, bool channelActive, Syvoto.UniLock.Common.Types.DataExchange.Export.ExportOutputFormats outputFormat)
        {
            // Same shape as the default, but the channel type, number, active flag and output
            // format come from the caller, with the enums cast to int.
            var dataExchange = new dbDataExchange(0, DataExchangeType.Export, (int)channelType, channelNumber, channelActive);

            var items = new List<dbDataExchangeItem>();
            var max = new dbDataExchangeItem(0, (Byte)DataExchangeItemIdEnum.ExportOutputFormat, (int)outputFormat, dataExchange.ChannelType + " OutputFormat", 0, 0);
            items.Add(max);

            return new ExchangeDriverSetupInfo(dataExchange, items);
        }

        public static ExchangeDriverSetupInfo GetImport(ImportChannelType channelType, DataExchangeChannelNumber channelNumber, bool channelActive)
        {
            // Imports start with no items; the constructor fills every list with an empty one.
            return new ExchangeDriverSetupInfo(new dbDataExchange(0, DataExchangeType.Import, (int)channelType, channelNumber, channelActive));
        }

        /// <summary>
        /// Every null list argument becomes a new empty list. dataExchange is stored as given and
        /// must not be null before any item lookup, because lookups read DataExchange.OID.
        /// </summary>
        public ExchangeDriverSetupInfo(dbDataExchange dataExchange, List<dbDataExchangeItem> dataExchangeItems = null, List<dbDataExchangePrimaryObject> primaryResources = null, List<dbDataExchangeSubObject> subObjects = null, List<dbDataExchangePrimaryObjectPrioritized> primaryResourcesPrioritized = null, List<dbDataExchangeSubObjectPrioritized> subObjectsPrioritized = null, List<DomDataExchangeResourceBridge> mappedResources = null, List<dbDataExchangeExternalResource> externalResources = null, List<DomDataExchangeResource> internalResources = null)
        {
            DataExchange = dataExchange;
            DataExchangeItems = dataExchangeItems ?? new List<dbDataExchangeItem>();
            PrimaryResources = primaryResources ?? new List<dbDataExchangePrimaryObject>();
            SubObjects = subObjects ?? new List<dbDataExchangeSubObject>();
            PrimaryResourcesPrioritized = primaryResourcesPrioritized ?? new List<dbDataExchangePrimaryObjectPrioritized>();
            SubObjectsPrioritized = subObjectsPrioritized ?? new List<dbDataExchangeSubObjectPrioritized>();
            MappedResources = mappedResources ?? new List<DomDataExchangeResourceBridge>();
            ExternalResources = externalResources ?? new List<dbDataExchangeExternalResource>();
            InternalResources = internalResources ?? new List<DomDataExchangeResource>();
        }

        public dbDataExchange DataExchange { get; private set; }

        public List<dbDataExchangeItem> DataExchangeItems { get; private set; }

        public List<dbDataExchangePrimaryObject> PrimaryResources { get; private set; }
        public List<dbDataExchangeSubObject> SubObjects { get; private set; }
        public List<dbDataExchangePrimaryObjectPrioritized> PrimaryResourcesPrioritized { get; private set; }
        public List<dbDataExchangeSubObjectPrioritized> SubObjectsPrioritized { get; private set; }
        public List<DomDataExchangeResourceBridge> MappedResources { get; private set; }
        public List<dbDataExchangeExternalResource> ExternalResources { get; private set; }
        public List<DomDataExchangeResource> InternalResources { get; private set; }

        public dbDataExchangeItem GetDataExchangeItem(UInt32 itemId, UInt32 itemOrder = 0, long primaryObjectId = 0)
        {
            if (DataExchangeItems == null)
                return null;

            // With primaryObjectId above 0, the item must also match it. With 0 the primary object
            // id is ignored, so two items with the same id and order but different primary objects
            // make SingleOrDefault throw InvalidOperationException. No match returns null, and
            // items of another exchange OID are skipped.
            return (primaryObjectId > 0 ?
                    DataExchangeItems.Where(i => i.DataExchangeOid == DataExchange.OID && i.ItemID == itemId && i.ItemOrder == itemOrder && i.PrimaryObjectId == primaryObjectId).SingleOrDefault() :
                    DataExchangeItems.Where(i => i.DataExchangeOid == DataExchange.OID && i.ItemID == itemId && i.ItemOrder == itemOrder).SingleOrDefault());
        }

        public Int32 GetItemCount(UInt32 itemId)
        {
            if (DataExchangeItems == null)
                return 0;

            // Counts across all orders and primary objects; for example, person group items at
            // orders 0, 1 and 2 give 3.
            return DataExchangeItems.Count(i => i.DataExchangeOid == DataExchange.OID && i.ItemID == itemId);
        }
        public Boolean GetItemBool(dbDataExchangeItem item, Boolean defaultValue = false)
        {
            // The default is kept when the item is null or IsBoolValid is false; the number, date
            // and text getters below follow the same pattern.
            var value = defaultValue;

            if (item != null && item.IsBoolValid)
                value = item.BoolValue;

            return value;
        }
        /// <summary>
        /// Looks the item up by id, order and primary object, then applies the default rule of the
        /// item overload.
        /// </summary>
        public Boolean GetItemBool(UInt32 itemId, Boolean defaultValue = false, UInt32 itemOrder = 0, long primaryObjectId = 0)
        {
            return GetItemBool(GetDataExchangeItem(itemId, itemOrder, primaryObjectId), defaultValue);
        }

        public Int32 GetItemNumber(dbDataExchangeItem item, Int32 defaultValue = 0)
        {
            var value = defaultValue;

            if (item != null && item.IsNumberValid)
                value = item.NumberValue;

            return value;
        }
        public Int32 GetItemNumber(UInt32 itemId, Int32 defaultValue = 0, UInt32 itemOrder = 0, long primaryObjectId = 0)
        {
            return GetItemNumber(GetDataExchangeItem(itemId, itemOrder, primaryObjectId), defaultValue);
        }

        public DateTime GetItemDateTime(dbDataExchangeItem item, DateTime defaultValue = default(DateTime))
        {
            var value = defaultValue;

            if (item != null && item.IsDateTimeValid)
                value = item.DateTimeValue;

            return value;
        }
        public DateTime GetItemDateTime(UInt32 itemId, DateTime defaultValue = default(DateTime), UInt32 itemOrder = 0, long primaryObjectId = 0)
        {
            return GetItemDateTime(GetDataExchangeItem(itemId, itemOrder, primaryObjectId), defaultValue);
        }

        public string GetItemString(dbDataExchangeItem item, String defaultValue = "")
        {
            var value = defaultValue;

            if (item != null && item.IsTextValid)
                value = item.TextValue;

            return value;
        }
        public string GetItemString(UInt32 itemId, String defaultValue = "", UInt32 itemOrder = 0, long primaryObjectId = 0)
        {
            return GetItemString(GetDataExchangeItem(itemId, itemOrder, primaryObjectId), defaultValue);
        }

        public Boolean GetUseDefaultLocation(Boolean defaultValue = true)
        {
            // A missing flag counts as true, so the default folder is used unless an item says
            // otherwise.
            return GetItemBool((uint)DataExchangeItemIdEnum.ExportUseDefaultLocation, defaultValue);
        }
        public String GetFilename(String defaultValue = "")
        {
            return GetItemString((uint)DataExchangeItemIdEnum.ExportFilename, defaultValue);
        }

        public String GetCustomFolder()
        {
            return GetItemString((uint)DataExchangeItemIdEnum.ExportCustomFolder, String.Empty);
        }

        public ExportOutputFormats GetOutputFormat()
        {
            // A missing or invalid item gives 0; the value is cast straight to
            // ExportOutputFormats, and the cast also accepts numbers with no named member.
            return (ExportOutputFormats)GetItemNumber((uint)DataExchangeItemIdEnum.ExportOutputFormat, 0);
        }

        public Boolean GetInvertKeyCode()
        {
            // Defaults to true when no valid NoxInvertKeyCode item is set.
            return GetItemBool((uint)DataExchangeItemIdEnum.NoxInvertKeyCode, true);
        }

        public List<long> GetPersonGroups()
        {
            // Reads person group ids stored as SaltoExportPersonGroupOid items at orders 0, 1, 2
            // and onward, stopping at the first order whose number is missing, invalid or not
            // positive. Example: if orders 0 and 1 hold 12 and 7 and order 2 is absent, the result
            // is [12, 7]. If order 1 were absent, order 2 would never be read.
            var values = new List<long>();
            var value = 0;
            uint idx = 0;

            do
            {
                value = GetItemNumber((uint)DataExchangeItemIdEnum.SaltoExportPersonGroupOid, 0, idx);
                if (value > 0)
                    values.Add(value);

                idx++;

            } while (value > 0);

            return values;
        }

        public DataContracts.Enums.MasterDataFieldNumber GetMasterDataFieldNumber(Int32 fieldNo, DataContracts.Enums.MasterDataFieldNumber defaultFieldNumber = DataContracts.Enums.MasterDataFieldNumber.None, Boolean useItemOrder = false)
        {
            // useItemOrder picks the storage scheme: fieldNo is either the order of a shared
            // MasterDataFieldWithItemOrder item or selects one of four separate item ids.
            var item = useItemOrder ? GetMasterDataWithItemOrder(fieldNo) : GetMasterDataWithoutItemOrder(fieldNo);

            // Only a present, valid number goes to MasterDataFieldNumberUtils.Get with the
            // default; otherwise the default is returned directly.
            if (item != null && item.IsNumberValid)
                return MasterDataFieldNumberUtils.Get(item.NumberValue, defaultFieldNumber);

            return defaultFieldNumber;
        }

        public dbDataExchangeItem GetMasterDataWithoutItemOrder(Int32 itemOrder)
        {
            DataExchangeItemIdEnum dataExchangeItemId;
            // Orders 1 to 4 map to MasterDataField1 to MasterDataField4, and any other value,
            // including 0, throws ArgumentOutOfRangeException. The chosen item is then looked up
            // at order 0.
            switch (itemOrder)
            {
                case 1: dataExchangeItemId = DataExchangeItemIdEnum.MasterDataField1; break;
                case 2: dataExchangeItemId = DataExchangeItemIdEnum.MasterDataField2; break;
                case 3: dataExchangeItemId = DataExchangeItemIdEnum.MasterDataField3; break;
                case 4: dataExchangeItemId = DataExchangeItemIdEnum.MasterDataField4; break;
                default: throw new ArgumentOutOfRangeException(String.Format("DataExchangeChannelNumberUtils::ToSubFolderId  itemOrder = {0}", itemOrder));
            }

            return GetDataExchangeItem((uint)dataExchangeItemId, 0, 0);
        }

        public dbDataExchangeItem GetMasterDataWithItemOrder(Int32 itemOrder)
        {
            // itemOrder becomes the order of the MasterDataFieldWithItemOrder item, so fields
            // stored this way are not limited to four.
            return GetDataExchangeItem((uint)DataExchangeItemIdEnum.MasterDataFieldWithItemOrder, (UInt32)itemOrder, 0);
        }

        public String GetDefaultFilename(ExportChannelType exportType)
        {
            String path;
            // Depends only on the argument, not on instance data. For example,
            // ExportChannelType.Salto gives salto.csv, and a value without a case throws
            // ArgumentOutOfRangeException.
            switch (exportType)
            {
                case ExportChannelType.UniLockLog: path = "LogExport.xml"; break;
                case ExportChannelType.UniLockObject: path = "ObjectExport.xml"; break;
                case ExportChannelType.TransactionRegistration: path = "NyTrans.txt"; break;
                case ExportChannelType.AccessRegistration: path = "Accesses.csv"; break;
                case ExportChannelType.Salto: path = "salto.csv"; break;
                case ExportChannelType.Nox: path = "nox.txt"; break;
                case ExportChannelType.None: path = "Export.xml"; break;
                default: throw new ArgumentOutOfRangeException(String.Format("DataExchangeChannelNumberUtils::GetDefaultFilename  Type = {0}", exportType));
            }

            return path;
        }
    }
}
