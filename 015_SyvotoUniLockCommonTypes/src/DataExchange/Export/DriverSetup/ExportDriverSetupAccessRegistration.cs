/*
 * Holds the setup of the access-registration export channel: three selected master data fields, a
 * file location, and output that is always ConPro. Create reads the stored settings from an
 * ExchangeDriverSetupInfo. Both constructors and Init end in Init_Exe, which builds the field
 * dictionary and the ExchangeDriverSetupFilePath. The path properties read and write through
 * m_FilePath, so Init_Exe must have run before any of them is used. ConvertItems turns the state
 * back into dbDataExchangeItem rows: the three fields under ids 10, 11 and 12, followed by
 * whatever rows m_FilePath adds.
 */
namespace Syvoto.UniLock.Common.Types.DataExchange.Export.DriverSetup
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.Serialization;

    using Syvoto.UniLock.Common.Types.DataContracts.DAO;
    using Syvoto.UniLock.Common.Types.DataContracts.Enums;
    using Syvoto.UniLock.Common.Types.DataExchange.Common;
    using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;
    using Syvoto.UniLock.Common.Types.DataExchange.Export.Filter;
    using Syvoto.SharedLibrary.TypeExtensions;

    [DataContract(Namespace = "http://datacontracts.example/2010/02/03")]
    public class ExportDriverSetupAccessRegistration : ExportDriverSetup, IExchangeDriverSetupFilePath, IExchangeDriverHasPath, IExportDriverSetupMasterData, IFilterData
    {
        /// <summary>
        /// Reads master data slots 1 to 3, the custom folder, the filename and the default-location
        /// flag from setupInfo. The filename lookup is given the default filename for
        /// ExportChannelType.AccessRegistration.
        /// </summary>
        public static ExchangeDriverSetup Create(ExchangeDriverSetupInfo setupInfo)
        {
            var masterDataFieldNo1 = setupInfo.GetMasterDataFieldNumber(1);
            var masterDataFieldNo2 = setupInfo.GetMasterDataFieldNumber(2);
            var masterDataFieldNo3 = setupInfo.GetMasterDataFieldNumber(3);
            var customFolder = setupInfo.GetCustomFolder();
            var filename = setupInfo.GetFilename(setupInfo.GetDefaultFilename(ExportChannelType.AccessRegistration));
            var useDefaultFolder = setupInfo.GetUseDefaultLocation(true);

            return new ExportDriverSetupAccessRegistration(setupInfo.DataExchange.ChannelNumber, setupInfo.DataExchange.ChannelActive,
                                                           masterDataFieldNo1, masterDataFieldNo2, masterDataFieldNo3,
                                                           useDefaultFolder, customFolder, filename);
        }

        /// <summary>
        /// Wraps each field number in a new MasterDataField and chains to the constructor below, so
        /// both paths share one initialisation.
        /// </summary>
        public ExportDriverSetupAccessRegistration( DataExchangeChannelNumber channelNumber, bool active,
                                                    MasterDataFieldNumber personIdField1, MasterDataFieldNumber personIdField2, MasterDataFieldNumber personIdField3,
                                                    bool useDefaultFolder, string customFolder, string filename)
            : this( channelNumber, active,
                    new MasterDataField(personIdField1), new MasterDataField(personIdField2), new MasterDataField(personIdField3),
                    useDefaultFolder, customFolder, filename)
        {
        }

        /// <summary>
        /// The channel type and output format are fixed here and do not come from the caller.
        /// </summary>
        public ExportDriverSetupAccessRegistration( DataExchangeChannelNumber channelNumber, bool active,
                                                    MasterDataField masterDataField1, MasterDataField masterDataField2, MasterDataField masterDataField3,
                                                    bool useDefaultFolder, string customFolder, string filename)
            : base( ExportChannelType.AccessRegistration, channelNumber, active, ExportOutputFormats.ConPro )
        {
            Init_Exe(masterDataField1, masterDataField2, masterDataField3, useDefaultFolder, customFolder, filename);
        }

        /// <summary>
        /// Members are 0, 1 and 2, and AddOrUpdateMasterDataField casts its int argument to them
        /// directly.
        /// </summary>
        public enum MasterDataAccessRegistrationEnum { Field1, Field2, Field3 }
        /// <summary>
        /// Matches the three enum members and the three dictionary entries Init_Exe creates.
        /// </summary>
        public static int MasterDataCount
        {
            get
            {
                return 3;
            }
        }

        // ♦ Begin: IExchangeDriverSetupFilePath
        [DataMember]
        private ExchangeDriverSetupFilePath m_FilePath;
        /// <summary>
        /// Delegates to m_FilePath, which is null until Init_Exe runs, so the accessor throws
        /// before that.
        /// </summary>
        [DataMember]
        public bool UseDefaultFolder
        {
            get
            {
                return m_FilePath.UseDefaultFolder;
            }
            set
            {
                m_FilePath.UseDefaultFolder = value;
            }
        }
        public string DefaultFolder
        {
            get
            {
                return m_FilePath.DefaultFolder;
            }
        }
        [DataMember]
        public string CustomFolder       
        {
            get
            {
                return m_FilePath.CustomFolder;
            }
            set
            {
                // The value passes through EnsurePathEnding before it is stored, so the getter
                // returns the adjusted text rather than the raw input.
                m_FilePath.CustomFolder = value.EnsurePathEnding();
            }
        }
        [DataMember]
        public string Filename
        {
            get
            {
                return m_FilePath.Filename;
            }
            set
            {
                m_FilePath.Filename = value;
            }
        }
        public string Path
        {
            get
            {
                return m_FilePath.Path;
            }
        }
        // ♦ End: IExchangeDriverSetupFilePath

        // ♦ Begin: IExportDriverSetupMasterData
        [DataMember]
        private Dictionary<MasterDataAccessRegistrationEnum, MasterDataField> m_MasterDataFields;
        /// <summary>
        /// Builds a new list from the dictionary values on each call; adding or removing entries in
        /// it leaves the dictionary unchanged, but the MasterDataField objects in it are the ones
        /// the dictionary holds.
        /// </summary>
        [DataMember]
        public List<MasterDataField> MasterDataFields
        {
            get 
            {
                return m_MasterDataFields.Values.ToList();
            }
        }
        /// <summary>
        /// The cast is zero-based: fieldNo 0 selects Field1 and fieldNo 2 selects Field3. Any other
        /// int becomes a key that ConvertItems never reads.
        /// </summary>
        public void AddOrUpdateMasterDataField(int fieldNo, MasterDataField field)
        {
            m_MasterDataFields[(MasterDataAccessRegistrationEnum)fieldNo] = field;
        }
        // ♦ End: IExportDriverSetupMasterData

        public override bool ConvertItems( ExchangeResources persistedResources, out List<dbDataExchangeItem> items)
        {
            // The out parameter needs a value on every path. If building the three rows throws,
            // items stays null; if m_FilePath.ConvertItems throws, items keeps the partial list.
            // Both cases return false.
            items = null;

            try 
            {
                // Each row stores the field number cast to int, or None's value when the slot
                // holds null.
                items = new List<dbDataExchangeItem>
                {
                    new dbDataExchangeItem((uint) Info.Oid, 10, (int) GetMasterDataField(MasterDataAccessRegistrationEnum.Field1), Info.Name.GetItemDescription("MasterDataField 1")),
                    new dbDataExchangeItem((uint) Info.Oid, 11, (int) GetMasterDataField(MasterDataAccessRegistrationEnum.Field2), Info.Name.GetItemDescription("MasterDataField 2")),
                    new dbDataExchangeItem((uint) Info.Oid, 12, (int) GetMasterDataField(MasterDataAccessRegistrationEnum.Field3), Info.Name.GetItemDescription("MasterDataField 3")),
                };

                // The path rows are appended after the three field rows, so the field rows always
                // come first.
                m_FilePath.ConvertItems(persistedResources, Info, items);

                return true;
            }
            catch (System.Exception)
            {
            }

            // Reached only after an exception was caught and discarded above.
            return false;
        }

        /// <summary>
        /// base.Init runs first, then defaults are set: Field01 to Field03, the default folder, and
        /// an empty custom folder and filename.
        /// </summary>
        protected override void Init()
        {
            base.Init();
            Init_Exe(new MasterDataField(MasterDataFieldNumber.Field01), new MasterDataField(MasterDataFieldNumber.Field02), new MasterDataField(MasterDataFieldNumber.Field03), true, string.Empty, string.Empty);
        }

        /// <summary>
        /// Replaces both the dictionary and the path object. The default folder is the
        /// AppDataExport folder with EnsurePathEnding applied.
        /// </summary>
        private void Init_Exe(MasterDataField masterDataField1, MasterDataField masterDataField2, MasterDataField masterDataField3, bool useDefaultFolder, string customFolder, string filename)
        {
            m_MasterDataFields = new Dictionary<MasterDataAccessRegistrationEnum, MasterDataField>
            {
                { MasterDataAccessRegistrationEnum.Field1, masterDataField1 },
                { MasterDataAccessRegistrationEnum.Field2, masterDataField2 },
                { MasterDataAccessRegistrationEnum.Field3, masterDataField3 },
            };
            m_FilePath = new ExchangeDriverSetupFilePath(useDefaultFolder, UnilockFolders.GetFolder(FolderType.AppDataExport).EnsurePathEnding(), customFolder, filename);
        }

        /// <summary>
        /// The indexer throws KeyNotFoundException for a missing key, but Init_Exe always adds all
        /// three keys. A null entry gives MasterDataFieldNumber.None.
        /// </summary>
        private MasterDataFieldNumber GetMasterDataField(MasterDataAccessRegistrationEnum field)
        {
            MasterDataFieldNumber masterDataFieldNo = MasterDataFieldNumber.None;
            var masterDataField = m_MasterDataFields[field];
            if (masterDataField != null)
            {
                masterDataFieldNo = masterDataField.MasterDataFieldNo;
            }
            return masterDataFieldNo;
        }
    }
}
