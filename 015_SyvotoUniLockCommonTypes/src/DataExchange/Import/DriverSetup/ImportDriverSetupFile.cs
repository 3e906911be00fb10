/*
 * Holds the import setup for a file channel. It wraps an ExchangeDriverSetupFilePath that keeps
 * the default-folder flag, the application data folder, a custom folder and a file name. Its
 * public properties read and write through that object. Create pulls the folder, file name and
 * flag from the stored items and defaults to the default location with an empty name. Both the
 * constructor and Init rebuild the path object through Init_Exe, and ConvertItems has the path
 * object append its own items.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.SharedLibrary.Tracing;

using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataExchange.Common;
using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;

using Syvoto.UniLock.Common.UnilockCommonResources;

namespace Syvoto.UniLock.Common.Types.DataExchange.Import.DriverSetup
{
    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    public class ImportDriverSetupFile : ImportDriverSetup, IExchangeDriverSetupFilePath
    {
        /// <summary>
        /// The path object is serialized as a member of its own, in addition to the properties that
        /// proxy it.
        /// </summary>
        [DataMember]
        private ExchangeDriverSetupFilePath m_FilePath;

        public static ExchangeDriverSetup Create(ExchangeDriverSetupInfo setupInfo)
        {
            string customFolder = setupInfo.GetCustomFolder();
            string filename = setupInfo.GetFilename(string.Empty);
            // Falls back to true, meaning the default location, when no item is stored.
            bool useDefaultLocation = setupInfo.GetUseDefaultLocation(true);

            return new ImportDriverSetupFile(setupInfo.DataExchange.ChannelNumber, setupInfo.DataExchange.ChannelActive, useDefaultLocation, customFolder, filename);
        }

        public ImportDriverSetupFile(DataExchangeChannelNumber channelNumber, bool active, bool useDefaultLocation, string customFolder, string filename)
            : base(ImportChannelType.File, channelNumber, active)
        {
            Init_Exe(useDefaultLocation, customFolder, filename);
        }

        /// <summary>
        /// Gives an inactive channel with Unknown number that uses the default folder and has no
        /// custom folder or file name.
        /// </summary>
        public ImportDriverSetupFile()
            : this(DataExchangeChannelNumber.Unknown, false, true, string.Empty, string.Empty)
        {
        }



        [DataMember]
        public bool UseDefaultFolder
        {
            get => m_FilePath.UseDefaultFolder;
            set => m_FilePath.UseDefaultFolder = value;
        }

        public string DefaultFolder => m_FilePath.DefaultFolder;

        [DataMember]
        public string CustomFolder
        {
            get => m_FilePath.CustomFolder;
            // Incoming values pass through EnsurePathEnding before they are stored.
            set => m_FilePath.CustomFolder = value.EnsurePathEnding();
        }

        [DataMember]
        public string Filename
        {
            get => m_FilePath.Filename;
            set => m_FilePath.Filename = value;
        }

        /// <summary>
        /// The path object derives this from the flag, the folders and the file name.
        /// </summary>
        public string Path => m_FilePath.Path;



        public override bool ConvertItems(ExchangeResources persistedResources, out List<dbDataExchangeItem> items)
        {
            // Stays null unless the list is built. It returns true once the path object has
            // appended its items, and false if anything throws.
            items = null;

            try
            {
                items = new List<dbDataExchangeItem>();
                m_FilePath.ConvertItems(persistedResources, Info, items);
                return true;
            }
            catch (Exception)
            {
            }

            return false;
        }

        public override IExchangeDriverSetup Clone()
        {
            // Copies the flag, custom folder and file name. The default folder is resolved again
            // by Init_Exe.
            return new ImportDriverSetupFile(Info.Id.ChannelNumber, Active, UseDefaultFolder, CustomFolder, Filename);
        }


        protected override void Init()
        {
            base.Init();
            // Resets to the default folder with an empty custom folder and file name.
            Init_Exe(true, string.Empty, string.Empty);
        }

        private void Init_Exe(bool useDefaultFolder, string customFolder, string filename)
        {
            // Sti til default folder
            string defaultFolder = UnilockFolders.GetFolder(FolderType.AppDataData).EnsurePathEnding();

            // The default folder is resolved on each call from the AppDataData folder, normalized
            // by EnsurePathEnding, and is not taken from stored items.
            m_FilePath = new ExchangeDriverSetupFilePath(useDefaultFolder, defaultFolder, customFolder, filename);
        }
    }
}
