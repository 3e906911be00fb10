/*
 * Configures an export channel whose channel type and output format are chosen by the caller, with
 * settings for both a file location and a server login. The public properties forward to two
 * helpers, m_FilePath and m_LoginInfo, which are replaced whenever Init_Exe runs from the
 * constructor or from Init. ConvertItems writes the format selection, the file location and the
 * login items into one list. GetSyvotoDriver picks the single active driver for this channel type
 * out of a list of configured drivers.
 */
namespace Syvoto.UniLock.Common.Types.DataExchange.Export.DriverSetup
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.Serialization;
    using Syvoto.SharedLibrary.TypeExtensions;
    using Syvoto.UniLock.Common.Types.DataContracts.DAO;
    using Syvoto.UniLock.Common.Types.DataExchange.Common;
    using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;
    using ExchangeInt = Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;

    /// <summary>
    /// Syvoto export channel; the output goes either to a file or to a web service with login
    /// details.
    /// </summary>
    [DataContract(Namespace = "http://syvoto.example/datacontracts/2010/02/03")]
    public class ExportDriverSetupUniLock : ExportDriverSetup, IExportOutputFormatSelector, ExchangeInt.IExchangeDriverSetupFilePath, ExchangeInt.IExchangeDriverHasPath, ExchangeInt.IExchangeLoginInfo
    {
        /// <summary>
        /// Unlike the Salto and transaction setups, both channel type and output format come from
        /// the caller.
        /// </summary>
        public ExportDriverSetupUniLock(ExportChannelType channelType, DataExchangeChannelNumber channelNumber, bool active, ExportOutputFormats outputFormat, bool useDefaultFolder, string customFolder, string filename, string username, string password, string serverUri)
            : base(channelType, channelNumber, active, outputFormat)
        {
            Init_Exe(useDefaultFolder, customFolder, filename, username, password, serverUri);
        }

        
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
            // Stored after passing through EnsurePathEnding.
            set { m_FilePath.CustomFolder = value.EnsurePathEnding(); }
        }

        
        [DataMember()]
        public string Filename
        {
            get { return m_FilePath.Filename; }
            set { m_FilePath.Filename = value; }
        }


        
        [DataMember()]
        public string ServerUri
        {
            get { return m_LoginInfo.ServerUri; }
            set { m_LoginInfo.ServerUri = value; }
        }

        
        [DataMember()]
        public string Username
        {
            get { return m_LoginInfo.Username; }
            set { m_LoginInfo.Username = value; }
        }

        
        [DataMember()]
        public string Password
        {
            get { return m_LoginInfo.Password; }
            set { m_LoginInfo.Password = value; }
        }

        public string Path
        {
            get 
            {
                // With the web service format the server address serves as the path, and every
                // other format uses the file location. What Path means therefore depends on
                // OutputFormat at the moment it is read.
                if (OutputFormat == ExportOutputFormats.WebService)
                {
                    return ServerUri;
                }

                return m_FilePath.Path;
            }
        }

        
        [DataMember()]
        private ExchangeDriverSetupFilePath m_FilePath;

        
        [DataMember()]
        private ExchangeLoginInfo m_LoginInfo;


        /// <summary>
        /// Items come in this order: the output format from FormatSelector, then the file location,
        /// then the login details. File and login items are written whatever the format is. On an
        /// exception it returns false, and items holds what was added up to that point.
        /// </summary>
        public override bool ConvertItems(ExchangeResources persistedResources, out List<dbDataExchangeItem> items)
        {
            items = null;
            try
            {
                items = new List<dbDataExchangeItem>();
                FormatSelector.ConvertItems(persistedResources, Info, items);
                m_FilePath.ConvertItems(persistedResources, Info, items);
                m_LoginInfo.ConvertItems(persistedResources, Info, items);
                return true;
            }
            catch (System.Exception)
            {
            }

            return false;
        }

        /// <summary>
        /// Looks only at drivers with the same ChannelType as this instance and keeps those that
        /// are active ExportDriverSetupUniLock objects; no other setting of this instance is used.
        /// Returns null when none qualifies and the single match when exactly one does. It throws
        /// ArgumentOutOfRangeException as soon as a second active match is found. Example: one
        /// active and one inactive match return the active one, while two active matches throw.
        /// </summary>
        public ExportDriverSetupUniLock GetSyvotoDriver(List<ExportDriverSetup> dataExportDrivers)
        {
            ExportDriverSetupUniLock syvotoDriverSetup = null;
            foreach (var driver in dataExportDrivers.Where(d => d.ChannelType == ChannelType))
            {
                var dataExp = driver as ExportDriverSetupUniLock;

                if (dataExp != null && dataExp.Active)
                {
                    if (syvotoDriverSetup != null)
                    {
                        throw new ArgumentOutOfRangeException("Only on driver set for Syvoto is allowed");
                    }
                    syvotoDriverSetup = dataExp;
                }
            }
            return syvotoDriverSetup;
        }
        protected override void Init()
        {
            base.Init();

            // Defaults are the default folder on and every string empty.
            Init_Exe(true, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
        }

        private void Init_Exe(bool useDefaultFolder, string customFolder, string filename, string username, string password, string serverUri)
        {
            // The default folder is the AppDataExport folder with a normalized path ending, and
            // the login helper takes the server address first.
            m_FilePath = new ExchangeDriverSetupFilePath(useDefaultFolder, UnilockFolders.GetFolder(FolderType.AppDataExport).EnsurePathEnding(), customFolder, filename);
            m_LoginInfo = new ExchangeLoginInfo(serverUri, username, password);
        }
    }
}
