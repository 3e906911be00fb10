/*
 * Holds the setup of a generic file-based export channel whose output format can be chosen. It is
 * the factory's fallback for channel types without their own setup class. Create reads the channel
 * type, output format, folder settings and filename from the stored setup info. The constructor
 * passes the format to the base, and Init_Exe builds the ExchangeDriverSetupFilePath that the path
 * properties read and write. ConvertItems writes the format selector rows first and the path rows
 * after them.
 */
namespace Syvoto.UniLock.Common.Types.DataExchange.Export.DriverSetup
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    using Syvoto.UniLock.Common.Types.DataContracts.DAO;
    using Syvoto.UniLock.Common.Types.DataContracts.Enums;
    using Syvoto.UniLock.Common.Types.DataExchange.Common;
    using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;
    using Syvoto.SharedLibrary.TypeExtensions;

    [DataContract(Namespace = "http://datacontracts.example/2010/02/03")]
    public class ExportDriverSetupFile : ExportDriverSetup, IExportOutputFormatSelector, IExchangeDriverSetupFilePath, IExchangeDriverHasPath
    {
        /// <summary>
        /// The default filename depends on the channel type read here, so each channel type routed
        /// to this class gets its own default name.
        /// </summary>
        public static ExchangeDriverSetup Create(ExchangeDriverSetupInfo setupInfo)
        {
            var channelType = (ExportChannelType) setupInfo.DataExchange.ChannelType;
            var outputFormat = setupInfo.GetOutputFormat();
            var customFolder = setupInfo.GetCustomFolder();
            var filename = setupInfo.GetFilename(setupInfo.GetDefaultFilename(channelType));
            var useDefaultFolder = setupInfo.GetUseDefaultLocation(true);

            return new ExportDriverSetupFile (channelType, setupInfo.DataExchange.ChannelNumber, setupInfo.DataExchange.ChannelActive, 
                                              outputFormat, useDefaultFolder, customFolder, filename);
        }

        /// <summary>
        /// Unlike the specialised setups, the channel type and output format come from the caller
        /// rather than being fixed.
        /// </summary>
        public ExportDriverSetupFile(   ExportChannelType channelType, DataExchangeChannelNumber channelNumber, bool active, 
                                        ExportOutputFormats outputFormat,
                                        bool useDefaultLocation, string customFolder, string filename)
            : base( channelType, channelNumber, active, outputFormat )
        {
            Init_Exe( useDefaultLocation, customFolder, filename);
        }
      
        // ♦ Begin: IExchangeDriverSetupFilePath
        [DataMember]
        private ExchangeDriverSetupFilePath m_FilePath;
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
                // returns the adjusted text.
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

        public override bool ConvertItems( ExchangeResources persistedResources, out List<dbDataExchangeItem> items)
        {
            // If an exception happens after the list is created, items holds the rows added so far
            // while the method returns false.
            items = null;

            try 
            {
                items = new List<dbDataExchangeItem>();
                // FormatSelector and m_FilePath both add to the same list, the format rows first.
                FormatSelector.ConvertItems(persistedResources, Info, items);
                m_FilePath.ConvertItems(persistedResources, Info, items);
                return true;
            }
            catch (System.Exception)
            {
            }

            return false;
        }

        /// <summary>
        /// Resets the path to the default folder with an empty custom folder and filename. The
        /// output format is left to base.Init.
        /// </summary>
        protected override void Init()
        {
            base.Init();
            Init_Exe(true, string.Empty, string.Empty);
        }

        private void Init_Exe( bool useDefaultFolder, string customFolder, string filename)
        {
            // The default folder is always the AppDataExport folder, whatever useDefaultFolder
            // says. That flag only decides which folder the path object uses.
            m_FilePath = new ExchangeDriverSetupFilePath(useDefaultFolder, UnilockFolders.GetFolder(FolderType.AppDataExport).EnsurePathEnding(), customFolder, filename);
        }
    }
}
