/*
 * Describes where an exchange file goes. A flag chooses between a default folder, set only at
 * construction or Init, and a user-set custom folder; Path joins the chosen folder with the file
 * name. ConvertItems writes the custom folder, file name and flag as dbDataExchangeItem entries
 * under the ExportCustomFolder, ExportFilename and ExportUseDefaultLocation ids.
 * ExchangeDriverSetupInfo reads those same ids back through GetCustomFolder, GetFilename and
 * GetUseDefaultLocation.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using Syvoto.SharedLibrary.WCF;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup
{
    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    public class ExchangeDriverSetupFilePath : SerializableObject, IExchangeConvertItems, IExchangeDriverSetupFilePath, IExchangeDriverHasPath
    {
        /// <summary>
        /// Has no setter; within this class only the constructor path and Init assign it, apart
        /// from deserialization.
        /// </summary>
        [DataMember]
        private string m_DefaultFolder;

        public ExchangeDriverSetupFilePath(Boolean useDefaultFolder, String defaultFolder, String customFolder, String filename)
        {
            Init_Exe(useDefaultFolder, defaultFolder, customFolder, filename);
        }

        public ExchangeDriverSetupFilePath() : this(true, String.Empty, String.Empty, String.Empty)
        { }

        [DataMember]
        public Boolean UseDefaultFolder { get; set; }

        public String DefaultFolder
        {
            get { return m_DefaultFolder; }
        }

        [DataMember]
        public String CustomFolder { get; set; }

        [DataMember]
        public String Filename { get; set; }

        public String Path
        {
            // Example: UseDefaultFolder false, CustomFolder C:\out and Filename a.xml give
            // C:\out\a.xml. An empty folder yields just the file name, and a null part makes
            // Path.Combine throw ArgumentNullException.
            get { return System.IO.Path.Combine(UseDefaultFolder ? m_DefaultFolder : CustomFolder, Filename); }
        }

        public Boolean ConvertItems(ExchangeResources persistedResources, ExchangeDriverInfo info, List<dbDataExchangeItem> items)
        {
            // If an Add throws, the entries already added stay in items and false is returned
            // instead of the exception propagating.
            try
            {
                items.Add(new dbDataExchangeItem(info.Oid, (Byte)DataExchangeItemIdEnum.ExportCustomFolder, CustomFolder, info.Name.GetItemDescription("Custom folder"), 0, 0));
                items.Add(new dbDataExchangeItem(info.Oid, (Byte)DataExchangeItemIdEnum.ExportFilename, Filename, info.Name.GetItemDescription("Filename"), 0, 0));
                items.Add(new dbDataExchangeItem(info.Oid, (Byte)DataExchangeItemIdEnum.ExportUseDefaultLocation, UseDefaultFolder, info.Name.GetItemDescription("UseDefaultFolder"), 0, 0));

                return true;
            }
            catch (Exception)
            { }

            return false;
        }

        protected override void Init()
        {
            Init_Exe(true, String.Empty, String.Empty, String.Empty);
        }

        private void Init_Exe(Boolean useDefaultFolder, String defaultFolder, String customFolder, String filename)
        {
            UseDefaultFolder = useDefaultFolder;
            m_DefaultFolder = defaultFolder;
            CustomFolder = customFolder;
            Filename = filename;
        }
    }
}
