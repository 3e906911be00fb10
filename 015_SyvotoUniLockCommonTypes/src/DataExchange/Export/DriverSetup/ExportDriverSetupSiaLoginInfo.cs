/*
 * Holds the primary host name, backup host name and port number of a SIA channel. ConvertItems
 * turns them into three items: PrimaryHostName, BackupHostName and PortNumber. The Sia setup's
 * Create reads those items back, defaulting to empty strings and 0.
 */
using System;
using System.Collections.Generic;

using System.Runtime.Serialization;

using Syvoto.SharedLibrary.WCF;

using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataExchange.Common;

using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;
using Syvoto.UniLock.Common.Types.Helper;


namespace Syvoto.UniLock.Common.Types.DataExchange.Export.DriverSetup
{
    /// <summary>
    /// A serializable part owned by the Sia export setup.
    /// </summary>
    [DataContract(Namespace = Constants.DataContractNamespace)]
    public class ExportDriverSetupSiaLoginInfo : SerializableObject, IExportDriverSetupSiaLoginInfo
    {
        #region Fields

        #endregion Fields

        #region Constructors

        /// <summary>
        /// The protected default gives empty host names and port 0, matching Init.
        /// </summary>
        protected ExportDriverSetupSiaLoginInfo() : this(String.Empty, String.Empty, 0)
        {
        }

        public ExportDriverSetupSiaLoginInfo(string primaryHostName, string backupHostName, UInt32 portNumber)
        {
            Init_Exe(primaryHostName, backupHostName, portNumber);
        }

        #endregion Constructors


        #region Methods

        #region IExchangeDriverSetupConvertMapping Contracts

        /// <summary>
        /// Appends the primary host, then the backup host, then the port. Any exception stops the
        /// sequence and returns false, leaving earlier rows in the list.
        /// </summary>
        public bool ConvertItems(ExchangeResources persistedResources, ExchangeDriverInfo info, List<dbDataExchangeItem> items)
        {
            try
            {
                // Host Name.
                items.Add(new dbDataExchangeItem(info.Oid, (uint)DataExchangeItemIdEnum.PrimaryHostName, PrimaryHostName, info.Name.GetItemDescription("Primary host name", String.Empty)));
                // The backup host is written even when it is empty.
                items.Add(new dbDataExchangeItem(info.Oid, (uint)DataExchangeItemIdEnum.BackupHostName, BackupHostName, info.Name.GetItemDescription("Backup host name", String.Empty)));

                // Port Number.
                items.Add(new dbDataExchangeItem(info.Oid, (uint)DataExchangeItemIdEnum.PortNumber, (Int32)PortNumber, info.Name.GetItemDescription("Port number", String.Empty)));

                // The port is stored through an Int32 cast, and Create casts it back to UInt32.
                return true;
            }
            catch
            {
            }

            return false;
        }

        #endregion IExchangeDriverSetupConvertMapping Contracts


        #region SerializableObject

        /// <summary>
        /// Resets to empty host names and port 0.
        /// </summary>
        protected override void Init()
        {
            Init_Exe(String.Empty, String.Empty, 0);
        }

        /// <summary>
        /// Values are stored as given, with no check on host format or port range.
        /// </summary>
        private void Init_Exe(string primaryHostName, string backupHostName, UInt32 portNumber)
        {
            PrimaryHostName = primaryHostName;
            BackupHostName = backupHostName;
            PortNumber = portNumber;
        }

        #endregion SerializableObject

        #endregion Methods

        #region IExportDriverSetupSiaLoginInfo Contracts

        [DataMember]
        public string PrimaryHostName { get; set; }

        [DataMember]
        public string BackupHostName { get; set; }

        [DataMember]
        public UInt32 PortNumber { get; set; }

        #endregion IExportDriverSetupSiaLoginInfo Contracts
    }
}
