/*
 * Adds a security level table OID to an overview item. UInt32.MaxValue in OIDTable marks the item
 * unset, and ToString then yields an empty string; otherwise ToString yields just Name. SetValues
 * fills both keys; Clone copies through the copy constructor, so the copy starts with no DataDirty
 * subscribers.
 */
using System;
using System.Runtime.Serialization;
using Syvoto.SharedLibrary.Interfaces;

namespace Syvoto.UniLock.Common.Types.PollerClientCommunication
{
	[KnownType(typeof(PollerOverviewItemInfo))]
	[KnownType(typeof(SecurityLevelTimetableInfo))]
	[DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
	public class SecurityLevelTimetableInfo : PollerOverviewItemInfo, ICopyable<PollerOverviewItemInfo>, ICloneable
	{
		#region constructor, destructor

		public SecurityLevelTimetableInfo(Boolean DeserializingInProgress = false)
			: base(DeserializingInProgress)
		{
			m_OIDTable = UInt32.MaxValue;
		}


		public SecurityLevelTimetableInfo(SecurityLevelTimetableInfo securityLevelTimetableInfo)
			: base(false)
		{
			// The field initializer leaves m_OIDTable at 0 here, and CopyFrom supplies the real
			// value.
			CopyFrom(securityLevelTimetableInfo);
		}

		#endregion

		#region variables

		private Int64 m_OIDTable;
		#endregion

		#region properties

		/// Security level database - OID of table
		[DataMember]
		public Int64 OIDTable
		{
			get { return m_OIDTable; }
			private set
			{
				if (value != m_OIDTable)
				{
					m_OIDTable = value;
					RaiseDataDirty(value);
				}
			}
		}
		#endregion

		#region methods
		public override String ToString()
		{
			if (OIDTable != UInt32.MaxValue)
			{
				return Name;
			}
			return String.Empty;
		}


		/// <summary>
		/// sets the values
		/// </summary>
		/// <param name="TableID">unsigned int key (up to UInt32.MaxValue)</param>
		/// <param name="OIDTable">Int64 (negative) AccessLevel OID</param>
		public void SetValues(UInt32 TableID, Int64 OIDTable)
		{
			// TableID is set first. Each value that differs raises DataDirty with that value and
			// resets Name to "-". For example, SetValues(3, -7) on a fresh item raises
			// DataDirty(3), then DataDirty(-7).
			this.TableID = TableID;
			this.OIDTable = OIDTable;
		}


		/// <summary>
		/// Copy
		/// </summary>
		/// <param name="source"></param>
		public override void CopyFrom(PollerOverviewItemInfo source)
		{
			base.CopyFrom(source);
			SecurityLevelTimetableInfo secinfo = source as SecurityLevelTimetableInfo;
			if (secinfo != null)
			{
				// A plain PollerOverviewItemInfo source leaves m_OIDTable as it was.
				m_OIDTable = secinfo.OIDTable;
			}
		}


		public object Clone()
		{
			return new SecurityLevelTimetableInfo(this);
		}
		#endregion
	}
}
