/*
 * Describes a room to import as a data-exchange external resource of type PronestorRoom, with its
 * shared exception periods and pre/post minutes, and turns it into database rows. The constructors
 * chain down to the six-argument one, which sets the resource type in the base and then runs
 * Init_Exe; Init reruns Init_Exe with empty values. Convert appends rows to the caller's lists
 * only when a matching available resource exists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using System.Windows.Forms;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataExchange.Common;
using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;
using Syvoto.UniLock.Common.Types.DataExchange.Import.DriverSetup;

namespace Syvoto.UniLock.Common.Types.DataExchange.PronestorIntegration
{
	[DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
	public class ImportPronestorRoom : ExchangeExternalResource
	{
		#region " Members "
		private ImportSubObjects m_SharedExceptionPeriods;
		#endregion

		#region " Constructors "
		//required for datacontractserializer
		protected ImportPronestorRoom() : this(0, string.Empty, string.Empty)
		{
		}

		/// <summary>
		/// Defaults to no exception periods and zero minutes.
		/// </summary>
		public ImportPronestorRoom(long dataExchangeOid, string resourceId, string name) : this(dataExchangeOid, resourceId, name, new List<ImportSubObject>(), 0u, 0u)
		{
		}

		public ImportPronestorRoom(long dataExchangeOid, string resourceId, string name, List<ImportSubObject> sharedExceptionPeriods, uint preMinutes, uint postMinutes) : base(dataExchangeOid, DataExchangeExternalResourceType.PronestorRoom, resourceId, name)
		{
			Init_Exe(sharedExceptionPeriods, preMinutes, postMinutes);
		}
		#endregion

		#region " Methods Mandatory ( Re Implemented )"
		protected override void Init()
		{
			base.Init();
			Init_Exe(new List<ImportSubObject>(), 0, 0);
		}
		#endregion

		#region " DataMembers "
		/// <summary>
		/// Reads and writes pass through m_SharedExceptionPeriods, so the setter needs that wrapper
		/// created first, by Init_Exe from a constructor or from Init.
		/// </summary>
		[DataMember]
		public List<ImportSubObject> SharedExceptionPeriods
		{
			get { return m_SharedExceptionPeriods.SubObjects; }
			set { m_SharedExceptionPeriods.SubObjects = value; }
		}

		[DataMember]
		public uint PreMinutes { get; set; }
		[DataMember]
		public uint PostMinutes { get; set; }

		#endregion

		#region " Methods "
		private void Init_Exe(List<ImportSubObject> sharedExceptionPeriods, uint preMinutes, uint postMinutes)
		{
			m_SharedExceptionPeriods = new ImportSubObjects(sharedExceptionPeriods);
			PreMinutes = preMinutes;
			PostMinutes = postMinutes;
		}
		#endregion

		#region " Convert Methods "
		/// <summary>
		/// Returns false and leaves every list untouched when no available resource has the same
		/// ResourceType and ResourceId; when several match, only the first is used. On success it
		/// extends the lists in place with a primary object, the converted sub objects and two
		/// items, so the caller owns the results.
		/// </summary>
		public bool Convert(long dataExchangeOid, ExchangeDriverName driverName, DataExchangeSetupType setupType, List<dbDataExchangeExternalResource> availableResources, List<dbDataExchangePrimaryObject> resources, List<dbDataExchangePrimaryObjectPrioritized> resourcesPrioritized, List<dbDataExchangeSubObject> subObjects, List<dbDataExchangeSubObjectPrioritized> subObjectsPrioritized, List<dbDataExchangeItem> dataExchangeItems)
		{
			dbDataExchangeExternalResource externalResource = availableResources.FirstOrDefault(ar => (ar.ResourceType == ResourceType) && (ar.ResourceId == ResourceId));
			if (!(externalResource == null))
			{
				resources.Add(new dbDataExchangePrimaryObject(dataExchangeOid, setupType, externalResource.OID));
				m_SharedExceptionPeriods.Convert(dataExchangeOid, setupType, externalResource.OID, subObjects);
				// In the default unchecked context the uint minutes wrap when cast to int, so
				// 4294967295u becomes -1. The description key joins ResourceId and the field name
				// with a space: ResourceId "R7" gives "R7 PreMinutes".
				dataExchangeItems.Add(new dbDataExchangeItem(dataExchangeOid, 61u, (int)PreMinutes, driverName.GetItemDescription(string.Format("{0} {1}", ResourceId, "PreMinutes")), 0u, externalResource.OID));
				dataExchangeItems.Add(new dbDataExchangeItem(dataExchangeOid, 62u, (int)PostMinutes, driverName.GetItemDescription(string.Format("{0} {1}", ResourceId, "PostMinutes")), 0u, externalResource.OID));
				return true;
			}
			return false;
		}
		#endregion
	}
}
