/*
 * Holds one time period of a table: a start day and time, an end day and time, and the OID of the
 * table it belongs to. Each setter writes its value to a backing field and to the inherited
 * m_ColumnNameObjects map under its column key. The constructor sets its defaults through these
 * setters, so every column is present before any caller assigns values.
 */
using System;
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
	/// <summary>
	/// Declares the dbTidsPeriode class implementing a DAO class for this type.
	/// </summary>
	[DataContract(Namespace = DataContractStrings.Namespace)]
	public class dbTidsPeriode : dbBaseType
	{
		#region Variables
		private long m_TabelOid;
		private DateTime m_StartTid;
		private CalendarPeriodType m_StartDag;
		private DateTime m_SlutTid;
		private CalendarPeriodType m_SlutDag;
		#endregion Variables
		#region Constructors/Destructors
		public dbTidsPeriode()
		{
			TypeName = "Tidsperiode";

			TabelOid = 0;
			StartDag = CalendarPeriodType.Monday;
			// StartTid and SlutTid each read DateTime.Now separately, so on a new object they can
			// differ by a few ticks and are not guaranteed to be equal.
			StartTid = DateTime.Now;
			SlutDag = CalendarPeriodType.Monday;
			SlutTid = DateTime.Now;

			this.ObjectType = UniLockObjectType.TidsPeriode;
		}
		#endregion Constructors/Destructors
		#region Properties
		[DataMember]
		public long TabelOid
		{
			get { return m_TabelOid; }
			set { m_ColumnNameObjects["Tabel_OID"] = m_TabelOid = value; }
		}

		[DataMember]
		public DateTime StartTid
		{
			get { return m_StartTid; }
			set { m_ColumnNameObjects["StartTid"] = m_StartTid = value; }
		}

		[DataMember]
		public CalendarPeriodType StartDag
		{
			get { return m_StartDag; }
			set { m_ColumnNameObjects["StartDag"] = m_StartDag = value; }
		}
		
		[DataMember]
		public DateTime SlutTid
		{
			get { return m_SlutTid; }
			set { m_ColumnNameObjects["SlutTid"] = m_SlutTid = value; }
		}
		
		[DataMember]
		public CalendarPeriodType SlutDag
		{
			get { return m_SlutDag; }
			set { m_ColumnNameObjects["SlutDag"] = m_SlutDag = value; }
		}
		#endregion Properties
	}
}
