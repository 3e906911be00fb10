/*
 * Configures a SIA export channel. The setup is split into four serializable parts: login data
 * (hosts and port), customer identification (accounts and customer-id mappings), a link-test
 * interval, and an event-originator choice. Create rebuilds the setup from stored item values and
 * mapped resources. ConvertItems, ConvertMapping and ConvertSelection do the reverse by handing
 * each part the driver Info so it can emit its own rows. The public properties pass straight
 * through to the parts, so the parts must exist before any property is touched. Init_Exe
 * guarantees this in the constructor and in Init.
 */
using System;
using System.Text;
using System.Linq;
using System.Collections.Generic;

using System.Runtime.Serialization;

using Syvoto.UniLock.Common.Types.DataContracts.DAO;

using Syvoto.UniLock.Common.Types.DataExchange.Common;
using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;
using Syvoto.UniLock.Common.Types.Helper;


namespace Syvoto.UniLock.Common.Types.DataExchange.Export.DriverSetup
{
    [DataContract(Namespace = Constants.DataContractNamespace)]
    public class ExportDriverSetupSia : ExportDriverSetup, IExportDriverSetupSia
    {
        #region Fields

        // [Login Info]
        [DataMember]
        private ExportDriverSetupSiaLoginInfo m_LoginInfo;

        // [Account/Id. Info]
        [DataMember]
        private ExportDriverSetupSiaCustomerIdentification m_CustomerIdentification;


        /// <summary>
        /// Holds the link-test interval in minutes, persisted as its own item.
        /// </summary>
        [DataMember]
        private ExportDriverSetupSiaLinkTest m_LinkTest;


        /// <summary>
        /// Holds which SiaEventOriginator value is applied; unknown stored values fall back to
        /// Exclude.
        /// </summary>
        [DataMember]
        private ExportDriverSetupSiaEventOriginator m_EventOriginator;

        #endregion Fields

        #region Constructors
        #endregion Constructors

        #region Methods

        /// <summary>
        /// Reads host names, port and interval with neutral defaults. The primary account guid is
        /// read from item 70 at its default occurrence, the same id CustomerIdentification writes
        /// it under. A stored value that is not a GUID makes Guid.Parse throw out of Create.
        /// </summary>
        public static ExchangeDriverSetup Create(ExchangeDriverSetupInfo setupInfo)
        {
            // Available accounts come first because the same list is passed to GetMappedAccounts.
            var availableAccounts = GetAvailableAccounts(setupInfo);

            var primaryHostName = setupInfo.GetItemString((uint)DataExchangeItemIdEnum.PrimaryHostName, String.Empty);
            var backupHostName = setupInfo.GetItemString((uint)DataExchangeItemIdEnum.BackupHostName, String.Empty);
            var portNumber = (UInt32)setupInfo.GetItemNumber((uint)DataExchangeItemIdEnum.PortNumber, 0);
            var primaryAccountGuid = Guid.Parse(setupInfo.GetItemString(70, Guid.Empty.ToString()));
            var mappedAccounts = GetMappedAccounts(setupInfo, availableAccounts);
            // A missing interval falls back to DefaultLinkTestIntervalMinutes (1). The Int32 item
            // is cast back to UInt32, mirroring the cast used when it is written.
            var linkTestIntervalMinutes = (UInt32)setupInfo.GetItemNumber((uint)DataExchangeItemIdEnum.LinkTestInterval, (Int32)ExportDriverSetupSiaLinkTest.DefaultLinkTestIntervalMinutes);
            // Item 79 is validated against the enum rather than cast blindly.
            var eventOriginator = GetEventOriginator(setupInfo.GetItemNumber(79, 0));

            return new ExportDriverSetupSia(
                    setupInfo.DataExchange.ChannelNumber,
                    setupInfo.DataExchange.ChannelActive,
                    primaryHostName,
                    backupHostName,
                    portNumber,
                    availableAccounts,
                    primaryAccountGuid,
                    mappedAccounts,
                    linkTestIntervalMinutes,
                    eventOriginator);
        }

        /// <summary>
        /// Builds one account per internal resource whose guid is mapped to this data exchange OID.
        /// The account takes the resource's first AccountNumber and first EncryptionKey elements.
        /// </summary>
        private static List<ExportDriverSetupSiaAccount> GetAvailableAccounts(ExchangeDriverSetupInfo setupInfo)
        {
            var availableAccounts = new List<ExportDriverSetupSiaAccount>();

            // This query is deferred, so the mapped-resource filter is re-run for each internal
            // resource checked by Contains.
            var resourceGuids = setupInfo.MappedResources.Where(b => b.DataExchangeOid == setupInfo.DataExchange.OID).Select(b => b.ResourceGuid);
            foreach (var resource in setupInfo.InternalResources.Where(r => resourceGuids.Contains(r.Guid)))
            {
                var accountNumber = resource.GetElements<DomDataExchangeResourceLongElement>(DataExchangeResourceElementType.AccountNumber).FirstOrDefault();
                var encryptionKey = resource.GetElements<DomDataExchangeResourceStringElement>(DataExchangeResourceElementType.EncryptionKey).FirstOrDefault();

                // A resource lacking either element still yields an account, with number 0 or an
                // empty key.
                var account = new ExportDriverSetupSiaAccount(resource.Guid, resource.Name, accountNumber?.Value ?? 0, encryptionKey?.Value ?? String.Empty);

                availableAccounts.Add(account);
            }

            return availableAccounts;
        }

        /// <summary>
        /// Pairs occurrence i of item 71 (customer id) with occurrence i of item 70 (account guid).
        /// For example, three 71 entries and two 70 entries give mappedCount 2, so only occurrences
        /// 1 and 2 are read.
        /// </summary>
        private static List<ExportDriverSetupSiaCustomerId> GetMappedAccounts(ExchangeDriverSetupInfo setupInfo, List<ExportDriverSetupSiaAccount> availableAccounts)
        {
            var mappedAccounts = new List<ExportDriverSetupSiaCustomerId>();

            var mappedCount = Math.Min(setupInfo.GetItemCount(71), setupInfo.GetItemCount(70));
            // Occurrences are 1-based and include mappedCount itself.
            for (var i = 1; mappedCount >= i; i++)
            {
                var customerId = setupInfo.GetItemNumber(71, 0, (UInt32)i);
                // Entries with a customer id of zero or below are dropped, so the result may be
                // shorter than mappedCount.
                if (customerId > 0)
                {
                    var account = new ExportDriverSetupSiaCustomerId(customerId, Guid.Parse(setupInfo.GetItemString(70, Guid.Empty.ToString(), (UInt32)i)));

                    mappedAccounts.Add(account);
                }
            }


            return mappedAccounts;
        }

        /// <summary>
        /// For example, a stored 79 value that names no SiaEventOriginator member returns Exclude;
        /// a defined value is cast unchanged.
        /// </summary>
        private static SiaEventOriginator GetEventOriginator(int eventOriginator)
        {
            if (!Enum.IsDefined(typeof(SiaEventOriginator), eventOriginator))
            {
                return SiaEventOriginator.Exclude;
            }

            return (SiaEventOriginator)eventOriginator;
        }

        #endregion Methods

        #region Constructors

        /// <summary>
        /// Always uses the Sia channel type with WebService output, whatever format the base
        /// default would be.
        /// </summary>
        public ExportDriverSetupSia(
            DataExchangeChannelNumber channelNumber,
            bool active,
            string primaryHostName,
            string backupHostName,
            UInt32 portNumber,
            List<ExportDriverSetupSiaAccount> availableAccounts,
            Guid internalResourceGuid,
            List<ExportDriverSetupSiaCustomerId> mappedAccounts,
            UInt32 linkTestIntervalMinutes,
            SiaEventOriginator eventOriginator)
            : base(ExportChannelType.Sia, channelNumber, active, ExportOutputFormats.WebService)
        {
            Init_Exe(primaryHostName, backupHostName, portNumber, availableAccounts, internalResourceGuid, mappedAccounts, linkTestIntervalMinutes, eventOriginator);
        }
        #endregion Constructors

        #region Properties
        /// <summary>
        /// A fixed 10-second timeout, rebuilt on every read.
        /// </summary>
        public static TimeSpan OutputTimeout
        {
            get { return TimeSpan.FromSeconds(10); }
        }

        /// <summary>
        /// Returns the Windows code page 1252 encoding via Encoding.GetEncoding on each access.
        /// </summary>
        public static Encoding OutputEncoding
        {
            get { return Encoding.GetEncoding(1252); }
        }

        // [Login Info]
        public string PrimaryHostName
        {
            // Pass-through to m_LoginInfo; the same pattern applies to every property below and
            // its part.
            get { return m_LoginInfo.PrimaryHostName; }
            set { m_LoginInfo.PrimaryHostName = value; }
        }

        public string BackupHostName
        {
            get { return m_LoginInfo.BackupHostName; }
            set { m_LoginInfo.BackupHostName = value; }
        }

        public UInt32 PortNumber
        {
            get { return m_LoginInfo.PortNumber; }
            set { m_LoginInfo.PortNumber = value; }
        }

        // [Account/Id. Info]
        public List<ExportDriverSetupSiaAccount> AvailableAccounts
        {
            get { return m_CustomerIdentification.AvailableAccounts; }
            set { m_CustomerIdentification.AvailableAccounts = value; }
        }

        public Guid PrimaryAccountGuid
        {
            get { return m_CustomerIdentification.PrimaryAccountGuid; }
            set { m_CustomerIdentification.PrimaryAccountGuid = value; }
        }

        public List<ExportDriverSetupSiaCustomerId> MappedAccounts
        {
            get { return m_CustomerIdentification.MappedAccounts; }
            set { m_CustomerIdentification.MappedAccounts = value; }
        }


        public UInt32 LinkTestIntervalMinutes
        {
            get { return m_LinkTest.LinkTestIntervalMinutes; }
            set { m_LinkTest.LinkTestIntervalMinutes = value; }
        }


        public SiaEventOriginator EventOriginator
        {
            get { return m_EventOriginator.EventOriginator; }
            set { m_EventOriginator.EventOriginator = value; }
        }


        #endregion Properties

        #region IExportDriverSetupSiaCustomerIdentification Contracts

        /// <summary>
        /// Delegates to the customer-identification part, which checks each available account.
        /// </summary>
        public bool ConvertSelection(ExchangeResources resources)
        {
            return m_CustomerIdentification.ConvertSelection(Info, resources);
        }

        #endregion IExportDriverSetupSiaCustomerIdentification Contracts


        #region IExchangeDriverSetupConvertMapping Contracts

        /// <summary>
        /// The mapping object is always created, even if a conversion step fails.
        /// </summary>
        public bool ConvertMapping(ExchangeResources persistedResources, out ExchangeResourceMapping mapping)
        {
            mapping = new ExchangeResourceMapping();

            return m_CustomerIdentification.ConvertMapping(persistedResources, Info, mapping);
        }

        #endregion


        #region IExchangeDriverSetupConvert Members

        /// <summary>
        /// The single &amp; runs all four part conversions even after one returns false, so items
        /// collects every section's rows. On an exception it returns false, but items keeps
        /// whatever rows were added before the throw.
        /// </summary>
        public override bool ConvertItems(ExchangeResources persistedResources, out List<dbDataExchangeItem> items)
        {
            items = null;
            try
            {
                items = new List<dbDataExchangeItem>();

                return
                    m_LoginInfo.ConvertItems(persistedResources, Info, items) &
                    m_LinkTest.ConvertItems(persistedResources, Info, items) &
                    m_CustomerIdentification.ConvertItems(persistedResources, Info, items) &
                    m_EventOriginator.ConvertItems(persistedResources, Info, items);
            }
            catch
            {
            }

            return false;
        }

        #endregion IExchangeDriverSetupConvert Members


        #region IExchangeDriverSetup Contracts

        /// <summary>
        /// The AvailableAccounts list is handed to the new instance, which stores that same list
        /// reference. MappedAccounts is copied into a new list by the identification constructor.
        /// </summary>
        public override IExchangeDriverSetup Clone()
        {
            return new ExportDriverSetupSia(Info.Id.ChannelNumber, Active, PrimaryHostName, BackupHostName, PortNumber, AvailableAccounts, PrimaryAccountGuid, MappedAccounts, LinkTestIntervalMinutes, EventOriginator);
        }

        #endregion IExchangeDriverSetup Contracts


        #region IExchangeDriverSetupConvertSelection Contracts

        #endregion IExchangeDriverSetupConvertSelection Contracts

        #region SerializableObject

        /// <summary>
        /// Resets every part to empty hosts, port 0, empty account lists, Guid.Empty, the default
        /// interval and Exclude.
        /// </summary>
        protected override void Init()
        {
            base.Init();

            Init_Exe(String.Empty, String.Empty, 0, new List<ExportDriverSetupSiaAccount>(), Guid.Empty, new List<ExportDriverSetupSiaCustomerId>(), ExportDriverSetupSiaLinkTest.DefaultLinkTestIntervalMinutes, SiaEventOriginator.Exclude);
        }

        /// <summary>
        /// Replaces all four parts with new objects; the properties depend on them being non-null.
        /// </summary>
        private void Init_Exe(string primaryHostName, string backupHostName, UInt32 portNumber, List<ExportDriverSetupSiaAccount> availableAccounts, Guid internalResourceGuid, List<ExportDriverSetupSiaCustomerId> mappedAccounts, UInt32 linkTestIntervalMinutes, SiaEventOriginator eventOriginator)
        {
            m_LoginInfo = new ExportDriverSetupSiaLoginInfo(primaryHostName, backupHostName, portNumber);

            m_CustomerIdentification = new ExportDriverSetupSiaCustomerIdentification(availableAccounts, internalResourceGuid, mappedAccounts);


            m_LinkTest = new ExportDriverSetupSiaLinkTest(linkTestIntervalMinutes);


            m_EventOriginator = new ExportDriverSetupSiaEventOriginator(eventOriginator);
        }

        #endregion SerializableObject
    }
}
