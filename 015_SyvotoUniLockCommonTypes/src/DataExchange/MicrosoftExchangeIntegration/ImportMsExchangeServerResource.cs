/*
 * Carries a Microsoft Exchange server resource chosen for import, together with its shared
 * exception periods, and turns it into database setup rows. The exception periods sit inside an
 * ImportSubObjects wrapper that the property reads and writes through, so the constructors and
 * Init create the wrapper first. Convert looks up the matching external resource by type and id,
 * appends one plain primary row and lets the wrapper append the sub-object rows for that
 * resource's OID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataExchange.Common;
using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;
using Syvoto.UniLock.Common.Types.DataExchange.Import.DriverSetup;

namespace Syvoto.UniLock.Common.Types.DataExchange.MicrosoftExchangeIntegration
{
    [DataContract(Namespace = DataContractNamespace.v2010_02_03.CommonNamespace)]
    public class ImportMsExchangeServerResource : ExchangeExternalResource
    {
		#region Constructors

		/// <summary>
		/// Gives zero oid and an empty id and name; it can be reached only from this class and
		/// derived types.
		/// </summary>
		protected ImportMsExchangeServerResource()
			: this( 0, String.Empty, String.Empty )
		{ }
        
        public ImportMsExchangeServerResource( long dataExchangeOid, string resourceId, string name )
			: this( dataExchangeOid, resourceId, name, new List<ImportSubObject>() )
		{ }

		public ImportMsExchangeServerResource( long dataExchangeOid, string resourceId, string name, List<ImportSubObject> sharedExceptionPeriods )
			: base( dataExchangeOid, DataExchangeExternalResourceType.MsExchangeServerResource, resourceId, name )
		{
			Init_Exe( sharedExceptionPeriods );
		}

		#endregion

		#region EXE Implementation

		#region Resource SubObjects

		/// <summary>
		/// Stays null until Init_Exe runs, so the property below depends on a constructor or Init
		/// having run.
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
				// Swaps the wrapper's contents and keeps the wrapper itself.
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
        /// <param name="availableResources">List of data available exchange resources</param>
        /// <param name="resources">The primary objects list</param>
        /// <param name="resourcesPrioritized">The primary objects list with priorities</param>
        /// <param name="subObjects">The sub objects list</param>
        /// <param name="subObjectsPrioritized">The sub objects list with priorities</param>
        public bool Convert( long dataExchangeOid, ExchangeDriverName driverName, DataExchangeSetupType setupType, 
			List<dbDataExchangeExternalResource> availableResources,
			List<dbDataExchangePrimaryObject> resources, List<dbDataExchangePrimaryObjectPrioritized> resourcesPrioritized,
			List<dbDataExchangeSubObject> subObjects, List<dbDataExchangeSubObjectPrioritized> subObjectsPrioritized,
			List<dbDataExchangeItem> dataExchangeItems )
		{
			// The first available resource with the same resource type and id wins. Without one,
			// Convert returns false and appends nothing.
			var exchangeResource = availableResources.FirstOrDefault( ar => ar.ResourceType == base.ResourceType && 
				                                                               ar.ResourceId == base.ResourceId );
			// This resource carries no priority, so its row goes into the plain resources list
			// rather than the prioritized one.
			if ( exchangeResource != null )
			{
				// Resource convert
				resources.Add( new dbDataExchangePrimaryObject( dataExchangeOid, setupType, exchangeResource.OID ) );

				// SubObjects
				m_SharedExceptionPeriods.Convert( dataExchangeOid, setupType, exchangeResource.OID, subObjects );

				return true;
			}

			return false;
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Base initialisation runs first, then the wrapper gets a fresh empty list.
		/// </summary>
		protected override void Init()
		{
			base.Init();

			Init_Exe( new List<ImportSubObject>() );
		}

		private void Init_Exe( List<ImportSubObject> sharedExceptionPeriods )
		{
			m_SharedExceptionPeriods = new ImportSubObjects( sharedExceptionPeriods );
		}

		#endregion

		#endregion
	}
}
