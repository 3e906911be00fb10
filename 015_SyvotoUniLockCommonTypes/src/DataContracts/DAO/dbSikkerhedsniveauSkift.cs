/*
 * Holds one security level change record: a table OID, a day, a time and a level. Each setter
 * writes its value to a backing field and to the inherited m_ColumnNameObjects map under its
 * column key. The constructor sets its defaults through these setters, so every column entry
 * exists from the start.
 */
using System;
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
	/// <summary>
	/// Declares the dbSikkerhedsniveauSkift class implementing a DAO class for this type.
	/// </summary>
	[DataContract(Namespace = DataContractStrings.Namespace)]
	public class dbSikkerhedsniveauSkift : dbBaseType
	{
		#region Variables
		private long m_TabelOid;
		private CalendarPeriodType m_Dag;
		private DateTime m_Tid;
		private SecurityLevelType m_Niveau;
		#endregion Variables
		#region Constructors/Destructors
		public dbSikkerhedsniveauSkift()
		{
			TypeName = "Sikkerhedsniveau skift";

			TabelOid = 0;
			Dag = CalendarPeriodType.Monday;
			// The default time is DateTime.MinValue, and that is also the value in the Tid column
			// entry until a caller sets another.
			Tid = DateTime.MinValue;
			Niveau = SecurityLevelType.Level_22;

			this.ObjectType = UniLockObjectType.SikkerhedsniveauSkift;
		}
		#endregion Constructors/Destructors
		#region Properties
		[DataMember]
		public long TabelOid
		{
			get { return m_TabelOid; }
			// The property is named TabelOid, but its map key is Tabel_OID.
			set { m_ColumnNameObjects["Tabel_OID"] = m_TabelOid = value; }
		}

		[DataMember]
		public CalendarPeriodType Dag
		{
			get { return m_Dag; }
			set { m_ColumnNameObjects["Dag"] = m_Dag = value; }
		}

		[DataMember]
		public DateTime Tid
		{
			get { return m_Tid; }
			set { m_ColumnNameObjects["Tid"] = m_Tid = value; }
		}

		[DataMember]
		public SecurityLevelType Niveau
		{
			get { return m_Niveau; }
			set { m_ColumnNameObjects["Niveau"] = m_Niveau = value; }
		}
		#endregion Properties
	}
}
