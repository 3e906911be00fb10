/*
 * Serializable import setup for one external unit resource: prioritized person groups, shared
 * exception periods and three flags for booking unlocked, pin and member. The two collections sit
 * inside wrapper objects, and the public properties read and write the wrappers' `SubObjects`.
 * `Init_Exe` creates the wrappers and sets the flags, and it is called from the main constructor
 * and from the `Init` override. `ConvertMapping` and `ConvertItems` first look up the persisted
 * external resource that has this resource type and id. When it is found they write mapping rows
 * or three exchange items; otherwise they change nothing and return false.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.ServiceModel;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataExchange.Common;
using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;
using Syvoto.UniLock.Common.Types.DataExchange.Import.DriverSetup;
using DataExchangeType = Syvoto.UniLock.Common.Types.DataExchange.Common.DataExchangeItemIdEnum;

namespace Syvoto.UniLock.Common.Types.DataExchange.Import.ConventusIntegration
{
    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    public class ImportConventusUnit : ExchangeExternalResource
    {
        #region Members



        //SubObjects-Subscription
        private ImportSubObjectsPrioritized m_PersonGroups;
        /// <summary>
        /// The property accessors dereference these wrappers, so they must be created by `Init_Exe`
        /// before any property is used.
        /// </summary>
        private ImportSubObjects m_SharedExceptionPeriods;

        #endregion Members



        #region Constructor

        /// <summary>
        /// Parameterless constructor for the protected and serialization paths; it uses oid 0 and
        /// empty id and name.
        /// </summary>
        protected ImportConventusUnit()
            : this(0, string.Empty, string.Empty)
        { }

        /// <summary>
        /// Starts with empty collections and all three booking flags false.
        /// </summary>
        public ImportConventusUnit(long oid, string resourceId, string name)
            : this(oid, resourceId, name,
            //SubObjects
            new SortedList<uint, ImportSubObjectPrioritized>(),
            new List<ImportSubObject>(),
            false,
            false,
            false)
        { }

        /// <summary>
        /// Tags the resource as `ConventusUnit` in the base, which `ConvertMapping` and
        /// `ConvertItems` then match on together with `ResourceId`.
        /// </summary>
        public ImportConventusUnit(long oid, string resourceId, string name, 
            //SubObjects
            SortedList<uint, ImportSubObjectPrioritized> personGroups,
            List<ImportSubObject> sharedExceptionPeriods,
            bool sharedExceptionPeriodOnBookingUnlocked, bool sharedExceptionPeriodOnBookingPin, bool sharedExceptionPeriodOnBookingMember)
            : base(oid, DataExchangeExternalResourceType.ConventusUnit, resourceId, name)
        {
            Init_Exe(
                //SubObjects
                personGroups,
                sharedExceptionPeriods, 
                sharedExceptionPeriodOnBookingUnlocked, sharedExceptionPeriodOnBookingPin, sharedExceptionPeriodOnBookingMember
                );
        }

        #endregion Constructor



        #region Properties

        //SubObject-Properties
        [DataMember]
        public SortedList<uint, ImportSubObjectPrioritized> PersonGroups
        {
            // The setter replaces the wrapper's collection rather than the wrapper itself, so the
            // wrapper used by `ConvertMapping` always sees the current value.
            get { return m_PersonGroups.SubObjects; }
            set { m_PersonGroups.SubObjects = value; }
        }
        [DataMember]
        public List<ImportSubObject> SharedExceptionPeriods
        {
            get { return m_SharedExceptionPeriods.SubObjects; }
            set { m_SharedExceptionPeriods.SubObjects = value; }
        }
        [DataMember]
        public bool SharedExceptionPeriodOnBookingUnlocked { get; set; }
        [DataMember]
        public bool SharedExceptionPeriodOnBookingPin { get; set; }
        [DataMember]
        public bool SharedExceptionPeriodOnBookingMember { get; set; }

        #endregion Properties



        #region Overridden

        /// <summary>
        /// Works only when the driver info is an `ExchangeDriverInfoConvert` and the persisted
        /// external resource exists. It adds one prioritized primary row, then hands the person
        /// groups and exception periods to their wrappers with the resource's `OID`.
        /// </summary>
        public override bool ConvertMapping(
            ExchangeResources persistedResources, ExchangeDriverInfo info, 
            ExchangeResourceMapping mapping)
        {
            // The search is limited to `info.Id` and matches on both resource type and
            // `ResourceId`.
            var dbExternanResource = persistedResources.External.FirstOrDefault(info.Id, 
                ar => ar.ResourceType == this.ResourceType && ar.ResourceId == this.ResourceId);

            var dataConvertInfo = info as ExchangeDriverInfoConvert;
            if ((dataConvertInfo != null) && (dbExternanResource != null))
            {
                var setupPrioritized = new dbDataExchangePrimaryObjectPrioritized(
                    dataConvertInfo.Oid, dataConvertInfo.SetupType, dbExternanResource.OID, dataConvertInfo.ItemOrder);
                mapping.PrimaryResourcesPrioritized.Add(setupPrioritized);

                m_PersonGroups.ConvertMapping(dataConvertInfo.Oid, dataConvertInfo.SetupType, dbExternanResource.OID,
                    mapping.SubObjectsPrioritized);
                m_SharedExceptionPeriods.ConvertMapping(dataConvertInfo.Oid, dataConvertInfo.SetupType, dbExternanResource.OID,
                    mapping.SubObjects);

                return true;
            }
            
            return false;
        }

        /// <summary>
        /// Unlike `ConvertMapping`, this needs no convert info, only the persisted resource. It
        /// adds one item per booking flag, each with its own item id, the flag value and a
        /// description built from the driver name, a fixed tag and the resource id.
        /// </summary>
        public override bool ConvertItems(
            ExchangeResources persistedResources, ExchangeDriverInfo info, 
            List<dbDataExchangeItem> items)
        {
            var dbExternanResource = persistedResources.External.FirstOrDefault(info.Id,
                ar => ar.ResourceType == this.ResourceType && ar.ResourceId == this.ResourceId);
            if (dbExternanResource != null)
            {

                items.Add(new dbDataExchangeItem(info.Oid, (uint)DataExchangeType.ConventusBookingUnlocked, SharedExceptionPeriodOnBookingUnlocked,
                    ImportConsts.GetItemDescription(info.Name, "BookingUnlocked", this.ResourceId), 0, dbExternanResource.OID));
                items.Add(new dbDataExchangeItem(info.Oid, (uint)DataExchangeType.ConventusBookingPin, SharedExceptionPeriodOnBookingPin,
                    ImportConsts.GetItemDescription(info.Name, "BookingPin", this.ResourceId), 0, dbExternanResource.OID));
                items.Add(new dbDataExchangeItem(info.Oid, (uint)DataExchangeType.ConventusBookingMember, SharedExceptionPeriodOnBookingMember,
                    ImportConsts.GetItemDescription(info.Name, "BookingMember", this.ResourceId), 0, dbExternanResource.OID));
                return true;
            }

            return false;
        }

        //--------------------
        #region Hierarchy
        protected override void Init()
        {
            // The base state is reset first, then this class's collections and flags go back to
            // empty and false.
            base.Init();

            Init_Exe(
                //SubObjects
                new SortedList<uint, ImportSubObjectPrioritized>(),
                new List<ImportSubObject>(),
                false, false, false
                );
        }

        //--------------------
        #endregion Hierarchy

        #endregion Overridden



        #region Private

        private void Init_Exe(
            //SubObjects
            SortedList<uint, ImportSubObjectPrioritized> personGroups,
            List<ImportSubObject> sharedExceptionPeriods, 
            bool sharedExceptionPeriodOnBookingUnlocked, bool sharedExceptionPeriodOnBookingPin, bool sharedExceptionPeriodOnBookingMember)
        {
            //Init SubObjects-Subscription
            m_PersonGroups = new ImportSubObjectsPrioritized(personGroups);
            // The wrappers are built around the collections passed in, so a constructor argument
            // becomes the live collection behind the property.
            m_SharedExceptionPeriods = new ImportSubObjects(sharedExceptionPeriods);
            this.SharedExceptionPeriodOnBookingUnlocked = sharedExceptionPeriodOnBookingUnlocked;
            this.SharedExceptionPeriodOnBookingPin = sharedExceptionPeriodOnBookingPin;
            this.SharedExceptionPeriodOnBookingMember = sharedExceptionPeriodOnBookingMember;
        }

        #endregion Private
    }
}
