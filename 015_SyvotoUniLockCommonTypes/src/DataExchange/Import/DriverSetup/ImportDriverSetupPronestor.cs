/*
 * Builds the settings for an import channel of type Pronestor and converts them back into stored
 * items. Create reads the channel's stored items and collects the Booking rooms, then passes
 * everything to the constructor. The constructor and the Init override both funnel into Init_Exe,
 * which sets the credential, connection, location ids and the room collection together. The
 * Convert methods then write those values into stored items, mappings and selections, and most of
 * that work goes through the shared room collection in m_BookingRooms.
 */
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataExchange.Common;
using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.DataExchange.Import.PronestorIntegration;

namespace Syvoto.UniLock.Common.Types.DataExchange.Import.DriverSetup
{
    [DataContract(Namespace = "http://datacontracts.example/2010/02/03")]
    public class ImportDriverSetupPronestor : ImportDriverSetup, IImportDriverSetupPronestor
    {
        /// <summary>
        /// Item id under which the location id string is both read in Create and written back in
        /// ConvertItems, so both sides use the same key.
        /// </summary>
        private const uint LOCATION_IDS = 60;

        #region Provisioned fields

        /// <summary>
        /// Backs the BookingRooms property and the selection, mapping and item conversions, so it
        /// must be set before any of them runs; Init_Exe is what sets it.
        /// </summary>
        private IExchangeExternalResources<ImportPronestorRoom> m_BookingRooms = null;

        #endregion //Provisioned fields

        #region Import interface

        /// <summary>
        /// Builds a setup from stored configuration; any string item that is missing comes back as
        /// an empty string, so none of the settings is null.
        /// </summary>
        public static ExchangeDriverSetup Create(ExchangeDriverSetupInfo setupInfo)
        {
            bool networkCredentialEnable = setupInfo.GetItemBool((uint)DataExchangeItemIdEnum.NetworkCredentialEnabled); //NetworkCredentialEnable
            string networkCredentialDomain = setupInfo.GetItemString((uint)DataExchangeItemIdEnum.NetworkCredentialDomain, string.Empty);//NetworkCredentialDomain
            string networkCredentialUsername = setupInfo.GetItemString((uint)DataExchangeItemIdEnum.NetworkCredentialUsername, string.Empty);//NetworkCredentialUsername
            string networkCredentialPassword = setupInfo.GetItemString((uint)DataExchangeItemIdEnum.NetworkCredentialPassword, string.Empty);//NetworkCredentialPassword
            string connectionServerUri = setupInfo.GetItemString((uint)DataExchangeItemIdEnum.ServerUri, string.Empty);//ConnectionServerUri
            string connectionUsername = setupInfo.GetItemString((uint)DataExchangeItemIdEnum.Username, string.Empty);//ConnectionUsername
            string connectionPassword = setupInfo.GetItemString((uint)DataExchangeItemIdEnum.Password, string.Empty);//ConnectionPassword
            // Read by the same constant id that ConvertItems writes to, so a value saved there
            // comes back here unchanged.
            string locationIds = setupInfo.GetItemString(LOCATION_IDS, string.Empty);

            // Only primary objects registered under the Booking setup type become rooms here.
            List<ImportPronestorRoom> bookingRooms = GetPronestorRooms(setupInfo,DataExchangeSetupType.Booking);

            return new ImportDriverSetupPronestor(setupInfo.DataExchange.ChannelNumber,
                setupInfo.DataExchange.ChannelActive,
                connectionServerUri,
                connectionUsername,
                connectionPassword,
                networkCredentialEnable,
                networkCredentialDomain,
                networkCredentialUsername,
                networkCredentialPassword,
                locationIds,
                bookingRooms);
        }

        /// <summary>
        /// Rooms come from primary objects that belong to this data exchange. Each one is matched
        /// to a Pronestor room resource whose OID equals the object's PrimaryObjectId, and
        /// exception periods from the sub-objects are then attached to the matched rooms.
        /// </summary>
        private static List<ImportPronestorRoom> GetPronestorRooms(ExchangeDriverSetupInfo setupInfo, DataExchangeSetupType setupType)
        {
            List<ImportPronestorRoom> bookingRooms = new List<ImportPronestorRoom>();
            // With no primary resources the result is an empty list, and sub-objects are not read
            // at all.
            if (setupInfo.PrimaryResources != null)
            {
                if (setupInfo.ExternalResources != null)
                {
                    foreach (dbDataExchangePrimaryObject primaryObject in setupInfo.PrimaryResources.Where(p => p.DataExchangeOid == setupInfo.DataExchange.OID && p.SetupType == setupType))
                    {
                        // A primary object with no matching room resource is skipped without
                        // raising an error.
                        dbDataExchangeExternalResource externalResource = setupInfo.ExternalResources.FirstOrDefault(r => r.ResourceType == DataExchangeExternalResourceType.PronestorRoom && r.OID == primaryObject.PrimaryObjectId);
                        if (externalResource != null)
                        {
                            // The room's Oid is the external resource OID, which equals the
                            // primary object's PrimaryObjectId; this is the key that the
                            // sub-object loop uses to find the room. Items 61 and 62 are read by
                            // passing this OID, each with a default of zero.
                            ImportPronestorRoom bookingRoom = new ImportPronestorRoom(externalResource.OID, externalResource.ResourceId, externalResource.ObjectName)
                            {
                                PreMinutes = (uint)setupInfo.GetItemNumber(61, 0, 0, externalResource.OID),
                                PostMinutes = (uint)setupInfo.GetItemNumber(62, 0, 0, externalResource.OID)
                            };
                            bookingRooms.Add(bookingRoom);
                        }
                    }
                }

                if (setupInfo.SubObjects != null)
                {
                    // Only sub-objects whose id decodes to the UndtagelsesPeriode type are taken;
                    // the others are ignored.
                    foreach (dbDataExchangeSubObject subObject in setupInfo.SubObjects.Where(s => s.DataExchangeOid == setupInfo.DataExchange.OID && s.SetupType == setupType && UniLockOID.GetTypeFromOID(s.SubObjectId) == UniLockObjectType.UndtagelsesPeriode))
                    {
                        // A sub-object whose PrimaryObjectId matches no room is dropped through
                        // the null-conditional call.
                        bookingRooms.FirstOrDefault(r => r.Oid == subObject.PrimaryObjectId)?.SharedExceptionPeriods.Add(new ImportSubObject(subObject.SubObjectId));
                    }
                }
            }
            return bookingRooms;
        }

        #endregion //Import interface

        #region Constructor

        /// <summary>
        /// The channel type is fixed to Pronestor in the base call, so every instance reports that
        /// type whatever arguments it gets.
        /// </summary>
        public ImportDriverSetupPronestor(DataExchangeChannelNumber channelNumber, bool active, string connectionServerUri, string connectionUsername, string connectionPassword, bool networkCredentialEnable, string networkCredentialDomain, string networkCredentialUsername, string networkCredentialPassword, string locationIds, List<ImportPronestorRoom> bookingRooms)
            : base(ImportChannelType.Pronestor, channelNumber, active)
        {
            Init_Exe(connectionServerUri, connectionUsername, connectionPassword, networkCredentialEnable, networkCredentialDomain, networkCredentialUsername, networkCredentialPassword, locationIds, bookingRooms);
        }

        /// <summary>
        /// Parameterless constructor that produces an inactive setup with an unknown channel, empty
        /// strings and no rooms.
        /// </summary>
        public ImportDriverSetupPronestor() : this(DataExchangeChannelNumber.Unknown, false, string.Empty, string.Empty, string.Empty, false, string.Empty, string.Empty, string.Empty, string.Empty, new List<ImportPronestorRoom>())
        { }

        #endregion //Constructor

        #region Public interface

        [DataMember]
        public ExchangeNetworkCredential NetworkCredential
        {
            get;
            private set;
        }

        [DataMember]
        public ExchangeLoginInfo Connection
        {
            get;
            private set;
        }

        [DataMember]
        public String LocationIds
        {
            get;
            set;
        }

        [DataMember]
        public List<ImportPronestorRoom> BookingRooms
        {
            // Reads and writes straight through to the resource collection, so m_BookingRooms must
            // already be set.
            get { return m_BookingRooms.SelectedResources; }
            set { m_BookingRooms.SelectedResources = value; }
        }

        #endregion //Public interface

        #region ImportChannel overrides

        #region IExchangeSetup Interface

        public TimeSpan ExchangeInterval
        {
            // Fixed value that no setting or field can change.
            get { return TimeSpan.FromMinutes(10); }
        }

        public TimeSpan ExchangeCutoff
        {
            get { return TimeSpan.FromHours(24); }
        }

        #endregion //IExchangeSetup Interface

        #region IExchangeSelection Interface

        public bool ConvertSelection(ExchangeResources resources)
        {
            // The result and any side effects come entirely from the room collection, using this
            // setup's Info.
            return m_BookingRooms.ConvertSelection(Info, resources);
        }

        #endregion //IExchangeSelection Interface

        #region IExchangeMapping Interface

        public bool ConvertMapping(ExchangeResources persistedResources, out ExchangeResourceMapping mapping)
        {
            // The out value is created before the conversion runs, so callers get a mapping object
            // whatever the conversion returns.
            mapping = new ExchangeResourceMapping();
            return m_BookingRooms.ConvertMapping(persistedResources,Info, mapping);
        }

        #endregion //IExchangeMapping Interface

        #region IExchangeSetupConvert Interface

        public override bool ConvertItems(ExchangeResources persistedResources, out List<dbDataExchangeItem> items)
        {
            // The item list starts with the location ids. The credential and connection then add
            // their own items to the same list, and the rooms add theirs after that.
            items = new List<dbDataExchangeItem>() { new dbDataExchangeItem(Info.Oid, LOCATION_IDS, LocationIds,Info.Name.GetItemDescription("LocationIds",string.Empty))};
            NetworkCredential.ConvertItems(persistedResources, Info, items);
            Connection.ConvertItems(persistedResources, Info, items);

            // Only the room conversion decides the return value; the earlier calls return nothing.
            return m_BookingRooms.ConvertItems(persistedResources,Info,items);
        }

        #endregion //IExchangeSetupConvert Interface

        #region IExchangeDriverSetup Interface

        public override IExchangeDriverSetup Clone()
        {
            // The new setup is built from this one's current values and keeps the same channel
            // number and active flag.
            return new ImportDriverSetupPronestor(this.Info.Id.ChannelNumber, Active, Connection.ServerUri, Connection.Username, Connection.Password, NetworkCredential.Enabled, NetworkCredential.Domain,NetworkCredential.Username, NetworkCredential.Password, LocationIds, BookingRooms);
        }

        #endregion //IExchangeDriverSetup Interface

        #region Wash and prepair

        protected override void Init()
        {
            base.Init();
            // Called after base.Init; it resets every setting to empty or false and replaces the
            // room collection with an empty Booking collection.
            Init_Exe(string.Empty, string.Empty, string.Empty, false, string.Empty, string.Empty, string.Empty, string.Empty, new List<ImportPronestorRoom>());
        }

        #endregion //Wash and prepair

        #endregion //ImportChannel overrides

        /// <summary>
        /// Replaces all four parts together, so a setup never keeps a credential, connection or
        /// room collection from an earlier call.
        /// </summary>
        private void Init_Exe(string connectionServerUri, string connectionUsername, string connectionPassword, bool networkCredentialEnable, string networkCredentialDomain, string networkCredentialUsername, string networkCredentialPassword, string locationIds, List<ImportPronestorRoom> bookingRooms)
        {
            //Network credential:
            this.NetworkCredential = new ExchangeNetworkCredential(networkCredentialEnable, networkCredentialDomain,
                networkCredentialUsername, networkCredentialPassword);

            //Connection information:
            this.Connection = new ExchangeLoginInfo(connectionServerUri, connectionUsername, connectionPassword);

            //Settings:
            this.LocationIds = locationIds;

            //Resources:
            this.m_BookingRooms = new ExchangeExternalResources<ImportPronestorRoom>(DataExchangeSetupType.Booking, bookingRooms);
        }
    }
}
