/*
 * Carries a Conventus unit chosen for import, together with its priority-keyed person groups and
 * its shared exception periods, and turns it into database setup rows. Each sub-object collection
 * lives inside a wrapper object, and the public properties read and write through those wrappers.
 * The constructors and Init must therefore create the wrappers before any property is touched.
 * Convert matches the unit against the available external resources by type and id, writes one
 * prioritized primary row and hands the wrappers the matched resource's OID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataExchange.Common;
using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;
using Syvoto.UniLock.Common.Types.DataExchange.Import.DriverSetup;

namespace Syvoto.UniLock.Common.Types.DataExchange.ConventusIntegration
{
    [DataContract(Namespace = DataContractNamespace.v2010_02_03.CommonNamespace)]
    public class ImportConventusUnit : ExchangeExternalResource, IExchangeExternalResourcePrioritized
    {
        #region Constructors

        /// <summary>
        /// Gives zero oid and an empty id and name; it can be reached only from this class and
        /// derived types.
        /// </summary>
        protected ImportConventusUnit()
             : this(0, String.Empty, String.Empty)
        { }

        public ImportConventusUnit(long dataExchangeOid, string resourceId, string name)
            : this(dataExchangeOid, resourceId, name, new SortedList<uint, ImportSubObjectPrioritized>(), new List<ImportSubObject>())
        { }

        public ImportConventusUnit(long dataExchangeOid, string resourceId, string name, SortedList<uint, ImportSubObjectPrioritized> personGroups, List<ImportSubObject> sharedExceptionPeriods)
            : base(dataExchangeOid, DataExchangeExternalResourceType.ConventusUnit, resourceId, name)
        {
            Init_Exe(personGroups, sharedExceptionPeriods);
        }

        #endregion

        #region EXE Implementation

        #region Resource SubObjects

        /// <summary>
        /// Wraps the person groups; the SortedList keeps them ordered by their uint priority key.
        /// </summary>
        private ImportSubObjectsPrioritized m_PersonGroups;
        [DataMember]
        public SortedList<uint, ImportSubObjectPrioritized> PersonGroups
        {
            get
            {
                return m_PersonGroups.SubObjects;
            }
            set
            {
                // Replaces the list inside the existing wrapper, not the wrapper itself.
                m_PersonGroups.SubObjects = value;
            }
        }

        /// <summary>
        /// Wraps the shared exception periods, which carry no priority.
        /// </summary>
        private ImportSubObjects m_SharedExceptionPeriods;
        [DataMember]
        public List<ImportSubObject> SharedExceptionPeriods
        {
            get
            {
                return m_SharedExceptionPeriods.SubObjects;
            }
            set
            {
                m_SharedExceptionPeriods.SubObjects = value;
            }
        }

        #endregion

        #region Convert Methods

        /// <summary>
        /// Converts data exchange "ImportXXXXXXXX" instance to data exchange setup instance
        /// </summary>
        /// <param name="dataExchangeOid">The uinque database identifier of the data export</param>
        /// <param name="setupType">The datta exchange setup database type</param>
        /// <param name="resourcePriority">The priority assigned to resource</param>
        /// <param name="availableResources">List of data available exchange resources</param>
        /// <param name="resources">The primary objects list</param>
        /// <param name="resourcesPrioritized">The primary objects list with priorities</param>
        /// <param name="subObjects">The sub objects list</param>
        /// <param name="subObjectsPrioritized">The sub objects list with priorities</param>
        public bool Convert(long dataExchangeOid, DataExchangeSetupType setupType, uint resourcePriority,
			List<dbDataExchangeExternalResource> availableResources,
			List<dbDataExchangePrimaryObject> resources, List<dbDataExchangePrimaryObjectPrioritized> resourcesPrioritized,
			List<dbDataExchangeSubObject> subObjects, List<dbDataExchangeSubObjectPrioritized> subObjectsPrioritized,
			List<dbDataExchangeItem> dataExchangeItems )
		{
			// The unit must already exist among the available resources with the same resource
			// type and id; the first match wins.
			var exchangeResource = availableResources.FirstOrDefault( ar => ar.ResourceType == base.ResourceType && 
				                                                               ar.ResourceId == base.ResourceId );
			if ( exchangeResource != null )
			{
				// Resource convert
				resourcesPrioritized.Add( new dbDataExchangePrimaryObjectPrioritized( dataExchangeOid, setupType, exchangeResource.OID, resourcePriority ) );

				// SubObjects
				m_PersonGroups.Convert( dataExchangeOid, setupType, exchangeResource.OID, subObjectsPrioritized );
                // Person groups go to the prioritized sub-object list and exception periods to the
                // plain one, both linked to the matched resource's OID.
                m_SharedExceptionPeriods.Convert( dataExchangeOid, setupType, exchangeResource.OID, subObjects );

                return true;
			}

            // With no matching resource, nothing is appended to any list.
            return false;
		}

        #endregion

        #region Private Methods

		/// <summary>
		/// Base initialisation runs first, then both wrappers get fresh empty collections.
		/// </summary>
		protected override void Init()
		{
			base.Init();

			Init_Exe( new SortedList<uint, ImportSubObjectPrioritized>(), new List<ImportSubObject>() );
		}

        /// <summary>
        /// The wrappers take the given collections as their contents; from here on the properties
        /// forward to them.
        /// </summary>
        private void Init_Exe(SortedList<uint, ImportSubObjectPrioritized> personGroups, List<ImportSubObject> sharedExceptionPeriods)
        {
            m_PersonGroups = new ImportSubObjectsPrioritized(personGroups);
            m_SharedExceptionPeriods = new ImportSubObjects(sharedExceptionPeriods);
       }

        #endregion

        #endregion

    }
}
