/*
 * Holds the setup of the UniLock log export channel: the file, folder and server settings kept by
 * ExportDriverSetupUniLock, plus four person id master data fields. Create reads these from an
 * ExchangeDriverSetupInfo and calls the constructors. The constructors pass the common settings to
 * the base and store the four fields through Init_Exe in a dictionary keyed by
 * MasterDataUniLockLogsEnum. ConvertItems goes the other way, appending one dbDataExchangeItem per
 * field; GetMasterDataField maps a null entry to None. Init supplies the defaults Field01 to
 * Field04.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataExchange.Common;
using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;
using Syvoto.UniLock.Common.Types.DataExchange.Export.Filter;
using DataExchangeDriverSetupType = Syvoto.UniLock.Common.Types.DataExchange.Common.DataExchangeItemIdEnum;
using DataExchangeSetupType = Syvoto.UniLock.Common.Types.DataExchange.Common.DataExchangeItemIdEnum;

namespace Syvoto.UniLock.Common.Types.DataExchange.Export.DriverSetup
{
    [DataContract(Namespace = Namespaces.DataContracts_2010_02_03)]
    public class ExportDriverSetupUniLockLogs : ExportDriverSetupUniLock, IExportDriverSetupMasterData, IFilterData
    {
        /// <summary>
        /// Keyed by field position. Both constructors and Init fill all four keys through Init_Exe,
        /// which GetMasterDataField's indexer lookup depends on.
        /// </summary>
        [DataMember]
        private Dictionary<MasterDataUniLockLogsEnum, MasterDataField> m_MasterDataFields;


        /// <summary>
        /// Each setting falls back to a default when the setup info lacks it: the default location
        /// is true, the credentials and server are empty, and each of the four person id fields is
        /// None.
        /// </summary>
        public static ExchangeDriverSetup Create(ExchangeDriverSetupInfo setupInfo)
        {
            var outputFormat = setupInfo.GetOutputFormat();
            string customFolder = setupInfo.GetCustomFolder();
            string filename = setupInfo.GetFilename(setupInfo.GetDefaultFilename(ExportChannelType.UniLockLog));
            bool useDefaultFolder = setupInfo.GetUseDefaultLocation(true);
            string username = setupInfo.GetItemString((uint)DataExchangeSetupType.Username, "");
            string password = setupInfo.GetItemString((uint)DataExchangeSetupType.Password, "");
            string serverUri = setupInfo.GetItemString((uint)DataExchangeSetupType.ServerUri, "");
            var personIdField1 = setupInfo.GetMasterDataFieldNumber(1, MasterDataFieldNumber.None);
            var personIdField2 = setupInfo.GetMasterDataFieldNumber(2, MasterDataFieldNumber.None);
            var personIdField3 = setupInfo.GetMasterDataFieldNumber(3, MasterDataFieldNumber.None);
            var personIdField4 = setupInfo.GetMasterDataFieldNumber(4, MasterDataFieldNumber.None);
            return new ExportDriverSetupUniLockLogs(
                setupInfo.DataExchange.ChannelNumber, setupInfo.DataExchange.ChannelActive, outputFormat, personIdField1, personIdField2, personIdField3, personIdField4, useDefaultFolder, customFolder,
                filename, username, password, serverUri);
        }


        /// <summary>
        /// Wraps each field number in a MasterDataField with Enabled set to false.
        /// </summary>
        public ExportDriverSetupUniLockLogs(DataExchangeChannelNumber channelNumber, bool active, ExportOutputFormats outputFormat, MasterDataFieldNumber personIdField1, MasterDataFieldNumber personIdField2, MasterDataFieldNumber personIdField3, MasterDataFieldNumber personIdField4, bool useDefaultFolder, string customFolder, string filename, string username, string password, string serverUri)
            : this(channelNumber, active, outputFormat, new MasterDataField(personIdField1, false), new MasterDataField(personIdField2, false), new MasterDataField(personIdField3, false), new MasterDataField(personIdField4, false), useDefaultFolder, customFolder, filename, username, password, serverUri)
        {
        }

        /// <summary>
        /// The channel type is fixed to UniLockLog, and the four fields then replace the dictionary
        /// through Init_Exe.
        /// </summary>
        public ExportDriverSetupUniLockLogs(DataExchangeChannelNumber channelNumber, bool active, ExportOutputFormats outputFormat, MasterDataField masterDataField1, MasterDataField masterDataField2, MasterDataField masterDataField3, MasterDataField masterDataField4, bool useDefaultFolder, string customFolder, string filename, string username, string password, string serverUri)
            : base(ExportChannelType.UniLockLog, channelNumber, active, outputFormat, useDefaultFolder, customFolder, filename, username, password, serverUri)
        {
            Init_Exe(masterDataField1, masterDataField2, masterDataField3, masterDataField4);
        }

        /// <summary>
        /// Matches the four keys of MasterDataUniLockLogsEnum.
        /// </summary>
        public static int MasterDataCount { get { return 4; } }


        [DataMember]
        public List<MasterDataField> MasterDataFields
        {
            // Builds a new list on each call, in dictionary enumeration order, so adding to the
            // returned list does not change the setup.
            get { return m_MasterDataFields.Values.ToList(); }
        }


        public void AddOrUpdateMasterDataField(int fieldNo, MasterDataField field)
        {
            // The number is cast directly, so 0 selects Field1 and 3 selects Field4. Any other
            // value adds an extra key that ConvertItems never writes.
            var e = (MasterDataUniLockLogsEnum)fieldNo;

            m_MasterDataFields[e] = field;
        }


        public override bool ConvertItems(ExchangeResources persistedResources, out List<dbDataExchangeItem> items)
        {
            // The base call assigns items, and the four master data rows are appended after
            // whatever it holds.
            base.ConvertItems(persistedResources, out items);

            try
            {
                // Each field number is narrowed to a byte and stored under PersonsIdField1 to
                // PersonsIdField4. A null field is written as None.
                items.Add(new dbDataExchangeItem(Info.Oid, (uint)DataExchangeDriverSetupType.PersonsIdField1, (byte)GetMasterDataField(MasterDataUniLockLogsEnum.Field1), Info.Name.GetItemDescription("MasterDataField 1"), 0, 0));
                items.Add(new dbDataExchangeItem(Info.Oid, (uint)DataExchangeDriverSetupType.PersonsIdField2, (byte)GetMasterDataField(MasterDataUniLockLogsEnum.Field2), Info.Name.GetItemDescription("MasterDataField 2"), 0, 0));
                items.Add(new dbDataExchangeItem(Info.Oid, (uint)DataExchangeDriverSetupType.PersonsIdField3, (byte)GetMasterDataField(MasterDataUniLockLogsEnum.Field3), Info.Name.GetItemDescription("MasterDataField 3"), 0, 0));
                items.Add(new dbDataExchangeItem(Info.Oid, (uint)DataExchangeDriverSetupType.PersonsIdField4, (byte)GetMasterDataField(MasterDataUniLockLogsEnum.Field4), Info.Name.GetItemDescription("MasterDataField 4"), 0, 0));

                // Returns true only after all four rows are added. An exception before that leaves
                // the rows already added in items and returns false.
                return true;
            }
            catch (Exception)
            {
                // Item for driver setup could not be saved
            }

            return false;
        }

        /// <summary>
        /// The defaults are Field01 to Field04 in key order, each one disabled.
        /// </summary>
        protected override void Init()
        {
            base.Init();

            Init_Exe(
                new MasterDataField(MasterDataFieldNumber.Field01, false), new MasterDataField(MasterDataFieldNumber.Field02, false), new MasterDataField(MasterDataFieldNumber.Field03, false), new MasterDataField(MasterDataFieldNumber.Field04, false));
        }


        /// <summary>
        /// Builds a new dictionary instead of updating the old one, so earlier fields are dropped,
        /// including any added under other keys.
        /// </summary>
        private void Init_Exe(MasterDataField masterDataField1, MasterDataField masterDataField2, MasterDataField masterDataField3, MasterDataField masterDataField4)
        {
            m_MasterDataFields = new Dictionary<MasterDataUniLockLogsEnum, MasterDataField>
            {
                {MasterDataUniLockLogsEnum.Field1, masterDataField1},
                {MasterDataUniLockLogsEnum.Field2, masterDataField2},
                {MasterDataUniLockLogsEnum.Field3, masterDataField3},
                {MasterDataUniLockLogsEnum.Field4, masterDataField4}
            };
        }


        private MasterDataFieldNumber GetMasterDataField(MasterDataUniLockLogsEnum field)
        {
            var result = MasterDataFieldNumber.None;

            var masterDataField = m_MasterDataFields[field];
            // The second constructor accepts null fields, and those read as None here.
            if (masterDataField != null)
            {
                result = masterDataField.MasterDataFieldNo;
            }

            return result;
        }


        /// <summary>
        /// The member order fixes the numeric values 0 to 3 that AddOrUpdateMasterDataField casts
        /// from.
        /// </summary>
        public enum MasterDataUniLockLogsEnum
        {
            Field1,
            Field2,
            Field3,
            Field4
        }
    }
}
