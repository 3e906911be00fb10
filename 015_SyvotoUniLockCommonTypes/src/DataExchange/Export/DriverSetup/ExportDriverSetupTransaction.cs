/*
 * Describes the transaction registration export channel, which writes the ConPro format to a file
 * and needs one master data field to identify the person. Create rebuilds an instance from stored
 * exchange items. ConvertItems writes the file location items followed by one person id item. The
 * file location is held in an ExchangeDriverSetupFilePath that the public path properties forward
 * to, and both constructors and Init go through Init_Exe.
 */
namespace Syvoto.UniLock.Common.Types.DataExchange.Export.DriverSetup
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using Syvoto.SharedLibrary.TypeExtensions;
    using Syvoto.UniLock.Common.Types.DataContracts.DAO;
    using Syvoto.UniLock.Common.Types.DataContracts.Enums;
    using Syvoto.UniLock.Common.Types.DataExchange.Common;
    using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;
    using Syvoto.UniLock.Common.Types.DataExchange.Export.DriverSetup;
    using ExchangeInt = Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;
    using PropertySpecificInt = Syvoto.UniLock.Common.Types.DataExchange.Common.DataExchangeItemIdEnum;

    [DataContract(Namespace = "http://syvoto.example/datacontracts/2010/02/03")]
    public class ExportDriverSetupTransaction : ExportDriverSetup, ExchangeInt.IExchangeDriverSetupFilePath, ExchangeInt.IExchangeDriverHasPath, IExportDriverSetupMasterData, Filter.IFilterData
    {
        public static ExchangeDriverSetup Create(ExchangeDriverSetupInfo setupInfo)
        {
            // The person id is read at order 1; without stored data it falls back to Field03, the
            // same default that Init uses.
            var personIdField = setupInfo.GetMasterDataFieldNumber(1, MasterDataFieldNumber.Field03, false);
            var customFolder = setupInfo.GetCustomFolder();
            var filename = setupInfo.GetFilename(setupInfo.GetDefaultFilename(ExportChannelType.TransactionRegistration));
            // Uses the default folder when no stored value exists.
            var useDefaultFolder = setupInfo.GetUseDefaultLocation(true);
            return new ExportDriverSetupTransaction(setupInfo.DataExchange.ChannelNumber, setupInfo.DataExchange.ChannelActive, 
                personIdField, useDefaultFolder, customFolder, filename);
        }

        public ExportDriverSetupTransaction(DataExchangeChannelNumber channelNumber, bool active, MasterDataFieldNumber personIdField, bool useDefaultFolder, string customFolder, string filename)
            : base(ExportChannelType.TransactionRegistration, channelNumber, active, ExportOutputFormats.ConPro)
        {
            Init_Exe(personIdField, useDefaultFolder, customFolder, filename);
        }
        /// <summary>
        /// Only the field number of personIdField is kept, and Init_Exe builds a new
        /// MasterDataField from it, so nothing else about the passed field carries over.
        /// personIdField must not be null, since its number is read before the other constructor
        /// runs.
        /// </summary>
        public ExportDriverSetupTransaction(DataExchangeChannelNumber channelNumber, bool active, MasterDataField personIdField, bool useDefaultFolder, string customFolder, string filename)
            : this(channelNumber, active, personIdField.MasterDataFieldNo, useDefaultFolder, customFolder, filename)
        {
        }

        /// <summary>
        /// This channel uses one master data field, matching the single entry that MasterDataFields
        /// returns.
        /// </summary>
        public static int MasterDataCount { get { return 1; } }

        
        [DataMember()]
        public bool UseDefaultFolder
        {
            get { return m_FilePath.UseDefaultFolder; }
            set { m_FilePath.UseDefaultFolder = value; }
        }

        public string DefaultFolder
        {
            get { return m_FilePath.DefaultFolder; }
        }

        
        [DataMember()]
        public string CustomFolder
        {
            get { return m_FilePath.CustomFolder; }
            // The custom folder is normalized with EnsurePathEnding when it is set.
            set { m_FilePath.CustomFolder = value.EnsurePathEnding(); }
        }

        
        [DataMember()]
        public string Filename
        {
            get { return m_FilePath.Filename; }
            set { m_FilePath.Filename = value; }
        }

        public string Path
        {
            get { return m_FilePath.Path; }
        }

        
        [DataMember()]
        private MasterDataField m_PersonIdField;

        
        [DataMember()]
        private ExchangeDriverSetupFilePath m_FilePath;

        [DataMember()]
        public List<MasterDataField> MasterDataFields
        {
            get 
            {
                // A new one-element list is built on each read, so edits to it do not change the
                // setup.
                return new List<MasterDataField> { m_PersonIdField };
            }
        }

        /// <summary>
        /// fieldNo is ignored, and the person id field is replaced.
        /// </summary>
        public void AddOrUpdateMasterDataField(int fieldNo, MasterDataField field)
        {
            m_PersonIdField = field;
        }

        /// <summary>
        /// File location items come first, then a single MasterDataFieldNumber item holding the
        /// person id's field number as an int. On an exception it returns false, and items keeps
        /// whatever was added before the exception.
        /// </summary>
        public override bool ConvertItems(ExchangeResources persistedResources, out List<dbDataExchangeItem> items)
        {
            items = null;
            try
            {
                items = new List<dbDataExchangeItem>();
                m_FilePath.ConvertItems(persistedResources, Info, items);
                items.Add(new dbDataExchangeItem(Info.Oid, (uint) PropertySpecificInt.MasterDataFieldNumber, (int)m_PersonIdField.MasterDataFieldNo, Info.Name.GetItemDescription("Person ID")));
                return true;
            }
            catch (Exception)
            {
            }

            return false;
        }

        protected override void Init()
        {
            base.Init();

            // Defaults are Field03 as the person id, the default folder on, and an empty custom
            // folder and filename.
            Init_Exe(MasterDataFieldNumber.Field03, true, string.Empty, string.Empty);
        }

        private void Init_Exe(MasterDataFieldNumber personId, bool useDefaultFolder, string customFolder, string filename)
        {
            m_PersonIdField = new MasterDataField(personId, false);
            // The default folder is the AppDataExport folder with its path ending normalized.
            m_FilePath = new ExchangeDriverSetupFilePath(useDefaultFolder, UnilockFolders.GetFolder(FolderType.AppDataExport).EnsurePathEnding(), customFolder, filename);
        }


    }
}
