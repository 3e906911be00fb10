/*
 * Holds the import channel settings for an Exchange server connection: server configuration, URI,
 * credentials and a set of booking resources. The static Create builds one from stored exchange
 * items and resource tables. The constructors place everything in two backing objects, a
 * login-info object and a booking-resource wrapper, and the public properties read and write
 * through them. The Convert methods pass the persisted resources and the setup's Info to those
 * same two objects so they can write back items and mappings. Clone and GetLoginInfo build fresh
 * objects from the current property values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataExchange.Common;
using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;
using Syvoto.UniLock.Common.Types.DataExchange.Import.MicrosoftExchangeIntegration;

namespace Syvoto.UniLock.Common.Types.DataExchange.Import.DriverSetup
{
    [DataContract(Namespace = Globals.ExchangeDataContractNamespace)]
    public class ImportDriverSetupMsExchangeServer : ImportDriverSetup, IImportDriverSetupMsExchangeServer, IExchangeTimingSetup
    {
        private MsExchangeServerLoginInfo m_LoginInfo;
        private IExchangeExternalResources<ImportMsExchangeServerResource> m_BookingResources;

        #region Static Methods

        /// <summary>
        /// Reads each setting from setupInfo by item id, falling back to 0 or an empty string when
        /// it is absent, and then collects the booking resources tied to this exchange.
        /// </summary>
        public static ExchangeDriverSetup Create(ExchangeDriverSetupInfo setupInfo)
        {
            var serverConfigNumber = setupInfo.GetItemNumber((uint)DataExchangeItemIdEnum.MsExchangeServerConfig, 0);
            // Values below 1 are raised to 1, so a missing item (default 0) or a stored 0 becomes
            // enum value 1.
            var serverConfig = (MsExchangeServerConfig)(serverConfigNumber < 1 ? 1 : serverConfigNumber);
            var serverUri = setupInfo.GetItemString((uint)DataExchangeItemIdEnum.ServerUri, string.Empty);
            var username = setupInfo.GetItemString((uint)DataExchangeItemIdEnum.Username, string.Empty);
            var password = setupInfo.GetItemString((uint)DataExchangeItemIdEnum.Password, string.Empty);
            var bookingResources = GetMsExchangeSrvResources(setupInfo, DataExchangeSetupType.Booking);

            return new ImportDriverSetupMsExchangeServer(
                setupInfo.DataExchange.ChannelNumber,
                setupInfo.DataExchange.ChannelActive,
                serverConfig,
                serverUri,
                username,
                password,
                bookingResources);
        }

        /// <summary>
        /// Builds the list in two passes. First, each primary resource row for this exchange and
        /// setup type is matched to an external Exchange resource by OID. Then exception-period
        /// sub-objects are attached to the matching resource. With no primary resources the result
        /// is empty, even if sub-objects exist.
        /// </summary>
        private static List<ImportMsExchangeServerResource> GetMsExchangeSrvResources(ExchangeDriverSetupInfo setupInfo,
            DataExchangeSetupType setupType)
        {
            var selectedResources = new List<ImportMsExchangeServerResource>();
            if (setupInfo.PrimaryResources != null)
            {
                if (setupInfo.ExternalResources != null)
                {
                    var filteredPrimaryResources =
                        setupInfo.PrimaryResources.Where(
                            p => p.DataExchangeOid == setupInfo.DataExchange.OID && p.SetupType == setupType);
                    foreach (var primaryObject in filteredPrimaryResources)
                    {
                        // Only the first external resource with the Exchange resource type and a
                        // matching OID is used; primary rows with no match are skipped.
                        var exchangeRes = setupInfo.ExternalResources.FirstOrDefault(
                            r =>
                                r.ResourceType == DataExchangeExternalResourceType.MsExchangeServerResource &&
                                r.OID == primaryObject.PrimaryObjectId);
                        if (exchangeRes != null)
                        {
                            // Both minute values are looked up per resource OID, default to 0 and
                            // are cast to uint.
                            var newRes = new ImportMsExchangeServerResource(exchangeRes.OID, exchangeRes.ResourceId, exchangeRes.ObjectName)
                            {
                                PreMinutes = (uint)setupInfo.GetItemNumber(61u, 0, 0u, exchangeRes.OID),
                                PostMinutes = (uint)setupInfo.GetItemNumber(62u, 0, 0u, exchangeRes.OID)
                            };

                            selectedResources.Add(newRes);
                        }
                    }
                }

                if (setupInfo.SubObjects != null)
                {
                    // Keeps only sub-objects whose OID decodes to the UndtagelsesPeriode object
                    // type.
                    var filteredSubObjects =
                        setupInfo.SubObjects.Where(
                            s =>
                                s.DataExchangeOid == setupInfo.DataExchange.OID && s.SetupType == setupType &&
                                UniLockOID.GetTypeFromOID(s.SubObjectId) == UniLockObjectType.UndtagelsesPeriode);
                    foreach (var subObject in filteredSubObjects)
                    {
                        var res = selectedResources.FirstOrDefault(r => r.Oid == subObject.PrimaryObjectId);
                        // A sub-object whose primary object was not selected in the first pass has
                        // no resource to join and is dropped.
                        res?.SharedExceptionPeriods.Add(new ImportSubObject(subObject.SubObjectId));
                    }
                }
            }

            return selectedResources;
        }

        #endregion Static Methods

        public ImportDriverSetupMsExchangeServer(
            DataExchangeChannelNumber channelNumber,
            bool active,
            MsExchangeServerConfig serverConfig,
            string serverUri,
            string username,
            string password,
            List<ImportMsExchangeServerResource> bookingResources)
            : base(ImportChannelType.MsExchangeServer, channelNumber, active)
        {
            Init_Exe(serverConfig, serverUri, username, password,
                bookingResources);
        }

        /// <summary>
        /// Gives an inactive setup on an unknown channel, with Local config, empty strings and an
        /// empty resource list.
        /// </summary>
        public ImportDriverSetupMsExchangeServer()
            : this(DataExchangeChannelNumber.Unknown, false, MsExchangeServerConfig.Local, string.Empty, string.Empty,
                string.Empty,
                new List<ImportMsExchangeServerResource>())
        {
        }

        #region Properties

        /// <summary>
        /// Fixed at ten minutes; nothing in this class changes it.
        /// </summary>
        public TimeSpan ExchangeInterval => TimeSpan.FromMinutes(10);

        /// <summary>
        /// These properties have no storage of their own: they go through m_LoginInfo and
        /// m_BookingResources. Both fields must therefore be assigned before any property is
        /// touched, which both constructors and Init do through Init_Exe.
        /// </summary>
        [DataMember]
        public MsExchangeServerConfig ServerConfig
        {
            get { return m_LoginInfo.ServerConfig; }
            set { m_LoginInfo.ServerConfig = value; }
        }

        [DataMember]
        public string ServerUri
        {
            get { return m_LoginInfo.ServerUri; }
            set { m_LoginInfo.ServerUri = value; }
        }

        [DataMember]
        public string Username
        {
            get { return m_LoginInfo.Username; }
            set { m_LoginInfo.Username = value; }
        }

        [DataMember]
        public string Password
        {
            get { return m_LoginInfo.Password; }
            set { m_LoginInfo.Password = value; }
        }

        [DataMember]
        public List<ImportMsExchangeServerResource> BookingResources
        {
            get { return m_BookingResources.SelectedResources; }
            set { m_BookingResources.SelectedResources = value; }
        }

        #endregion Properties

        #region Methods

        public bool ConvertSelection(ExchangeResources resources)
        {
            return m_BookingResources.ConvertSelection(Info, resources);
        }

        /// <summary>
        /// The mapping starts as a new object each call and is filled only by the booking resource
        /// wrapper.
        /// </summary>
        public bool ConvertMapping(ExchangeResources persistedResources, out ExchangeResourceMapping mapping)
        {
            mapping = new ExchangeResourceMapping();
            return m_BookingResources.ConvertMapping(persistedResources, Info, mapping);
        }

        /// <summary>
        /// Login items are appended first, then booking resource items go into the same list; the
        /// returned flag is the result of the booking step.
        /// </summary>
        public override bool ConvertItems(ExchangeResources persistedResources, out List<dbDataExchangeItem> items)
        {
            items = new List<dbDataExchangeItem>();
            m_LoginInfo.ConvertItems(persistedResources, Info, items);
            return m_BookingResources.ConvertItems(persistedResources, Info, items);
        }

        public override IExchangeDriverSetup Clone()
        {
            // Built from the current property values, so the clone gets new login-info and
            // resource wrapper objects; the booking list passed in is the one the getter returns.
            var driverSetup = new ImportDriverSetupMsExchangeServer(Info.Id.ChannelNumber, Active, ServerConfig, ServerUri, Username, Password,
            BookingResources);
            return driverSetup;
        }

        #endregion Methods

        #region IMsExchangeServerLoginInfo Implementation

        /// <summary>
        /// Returns a new login-info object on each call, so changes made to it do not reach this
        /// setup.
        /// </summary>
        public IMsExchangeServerLoginInfo GetLoginInfo()
        {
            return new MsExchangeServerLoginInfo(ServerConfig, ServerUri, Username, Password);
        }

        #endregion IMsExchangeServerLoginInfo Implementation

        #region initializations

        /// <summary>
        /// Runs the base initialisation, then replaces both backing objects with empty defaults,
        /// discarding any earlier login info and resources.
        /// </summary>
        protected override void Init()
        {
            base.Init();
            Init_Exe(MsExchangeServerConfig.Local, string.Empty, string.Empty, string.Empty,
                new List<ImportMsExchangeServerResource>());
        }

        private void Init_Exe(MsExchangeServerConfig serverConfig, string serverUri, string username, string password,
            List<ImportMsExchangeServerResource> bookingResources)
        {
            m_LoginInfo = new MsExchangeServerLoginInfo(serverConfig, serverUri, username, password);
            m_BookingResources = new ExchangeExternalResources<ImportMsExchangeServerResource>(
                DataExchangeSetupType.Booking, bookingResources);
        }

        #endregion initializations
    }
}
