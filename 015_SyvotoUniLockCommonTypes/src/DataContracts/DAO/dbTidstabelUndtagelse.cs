/*
 * Holds a time table exception record. Its scalar setters mirror each value into the inherited
 * m_ColumnNameObjects map, and its periods are kept in an ExceptionPeriodsContainer. PeriodeStart
 * and PeriodeSlut expose only the container's first element as a single begin/end pair, and they
 * create that element when the container is empty. CloneDeep copies the record through a private
 * constructor that replays the setters and calls the container's CloneDeep.
 */
using System;
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.ExceptionPeriods;

namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
	/// <summary>
	/// Declares the dbTidstabelUndtagelse class implementing a DAO class for this type.
	/// </summary>
	[DataContract(Namespace = DataContractStrings.Namespace)]
	public class dbTidstabelUndtagelse : dbBaseType
	{
		#region Variables
		private Int64 m_TidstabelOID;
		private Int32 m_Prioritet;
		private string m_Navn;
		private bool m_Aktiv;
		private Int64 m_PeriodeOID;
		private Int64 m_Funktion;
		#endregion Variables
		#region Constructors/Destructors
		/// <summary>
		/// The second group are aliases that share their counterparts' values. For example, Navn
		/// equals Name, which is 2, so both reach the same case in GetColumnName.
		/// </summary>
		public enum ColumnType
		{
			TimeTableOid,
			Priority,
			Name,
			Active,
			PeriodOid,
			Function,
			// Other spellings that callers use for the members above.
			Ejer_OID = TimeTableOid,
			Prioritet = Priority,
			Navn = Name,
			Aktiv = Active,
			Periode_OID = PeriodOid,
			Funktion = Function,
		}

		/// <summary>
		/// Passes 4 as maxExceptionCount to the container created in the private constructor.
		/// </summary>
		public dbTidstabelUndtagelse() : this(4) { }

		public dbTidstabelUndtagelse CloneDeep()
		{
			return new dbTidstabelUndtagelse(this);
		}

		/// <summary>
		/// Only Navn, Aktiv, Funktion and Prioritet go through their setters here. TidstabelOID and
		/// PeriodeOID stay 0 without a setter call.
		/// </summary>
		private dbTidstabelUndtagelse(int maxExceptionCount)
		{
			TypeName = "Undtagelse";

			Navn = string.Empty;
			Aktiv = false;
			Funktion = 0;
			Prioritet = 0;
			this.ObjectType = UniLockObjectType.TidstabelUndtagelse;

			this.ExceptionContainer = new ExceptionPeriodsContainer(maxExceptionCount);
		}

		/// <summary>
		/// The column values are copied through the setters, so the clone's column map is filled
		/// the same way. TypeName and ObjectType are set as in the other constructor.
		/// </summary>
		private dbTidstabelUndtagelse(dbTidstabelUndtagelse other)
		{
			TypeName = "Undtagelse";
			this.ObjectType = UniLockObjectType.TidstabelUndtagelse;

			this.TidstabelOID = other.TidstabelOID;
			this.Prioritet = other.Prioritet;
			this.Navn = other.Navn;
			this.Aktiv = other.Aktiv;
			this.PeriodeOID = other.PeriodeOID;
			this.Funktion = other.Funktion;

			// If other has a null ExceptionContainer, this line throws NullReferenceException.
			this.ExceptionContainer = other.ExceptionContainer.CloneDeep();
		}
		#endregion Constructors/Destructors
		#region Properties
		[DataMember]
		public Int64 TidstabelOID
		{
			get { return m_TidstabelOID; }
			set { m_ColumnNameObjects["Tidstabel_OID"] = m_TidstabelOID = value; }
		}

		[DataMember]
		public Int32 Prioritet
		{
			get { return m_Prioritet; }
			set { m_ColumnNameObjects["Prioritet"] = m_Prioritet = value; }
		}

		[DataMember]
		public string Navn
		{
			get { return m_Navn; }
			set { m_ColumnNameObjects["Navn"] = m_Navn = value; }
		}

		[DataMember]
		public bool Aktiv
		{
			get { return m_Aktiv; }
			set { m_ColumnNameObjects["Aktiv"] = m_Aktiv = value; }
		}

		[DataMember]
		public Int64 PeriodeOID
		{
			get { return m_PeriodeOID; }
			set { m_ColumnNameObjects["Periode_OID"] = m_PeriodeOID = value; }
		}

		/// <summary>
		/// Backward compatible property
		/// </summary>
		[DataMember]
		public DateTime PeriodeStart
		{
			// With an empty container the getter returns new DateTime(), which equals
			// DateTime.MinValue.
			get 
			{ 
				DateTime result = new DateTime();
				if (ExceptionContainer.Elements.Count > 0)
				{
					result = ExceptionContainer.Elements[0].PeriodBegin;
				}
				return result;
			}
			// On an empty container the setter adds one dbException whose begin and end both equal
			// value. Its owner OID and owner priority come from the current TidstabelOID and
			// Prioritet, so set those first. On a new object, setting PeriodeStart and then
			// PeriodeSlut first creates a zero-length period and then moves its end.
			set 
			{ 
				//Force to be one and only one
				if (ExceptionContainer.Elements.Count > 0)
				{
					//Update
					ExceptionContainer.Elements[0].PeriodBegin = value;
				}
				else
				{
					//Add
					dbException exception = new dbException();
					exception.OwnerOid = TidstabelOID;
					exception.OwnerPriority = Prioritet;
					exception.Priority = 1;
					exception.PeriodEnd = value;
					exception.PeriodBegin = value;

					ExceptionContainer.Add(exception);
				}
			}
		}

		/// <summary>
		/// Backward compatible property
		/// </summary>
		[DataMember]
		public DateTime PeriodeSlut
		{
			get
			{
				DateTime result = new DateTime();
				if (ExceptionContainer.Elements.Count > 0)
				{
					result = ExceptionContainer.Elements[0].PeriodEnd;
				}
				return result;
			}
			// Works like the PeriodeStart setter but on PeriodEnd. Whichever setter runs first on
			// an empty container fixes both initial dates.
			set 
			{ 
				//Force to be one and only one
				if (ExceptionContainer.Elements.Count > 0)
				{
					//Update
					ExceptionContainer.Elements[0].PeriodEnd = value;
				}
				else
				{
					//Add
					dbException exception = new dbException();
					exception.OwnerOid = TidstabelOID;
					exception.OwnerPriority = Prioritet;
					exception.Priority = 1;
					exception.PeriodEnd = value;
					exception.PeriodBegin = value;
					
					ExceptionContainer.Add(exception);
				}
			}
		}

		[DataMember]
		public Int64 Funktion
		{
			get { return m_Funktion; }
			set { m_ColumnNameObjects["Funktion"] = m_Funktion = value; }
		}

		[DataMember]
		public ExceptionPeriodsContainer ExceptionContainer { get; set; }

		public bool IsShared
		{
			// True when PeriodeOID is nonzero; a new object has PeriodeOID 0, so it starts out not
			// shared.
			get { return (this.PeriodeOID != 0); }
		}
		#endregion Properties
		#region Methods
		/// <summary>
		/// Returns an empty string for any value outside the six named members, for example
		/// (ColumnType)99. The aliases need no cases of their own because they share values with
		/// the named members.
		/// </summary>
		public static string GetColumnName(ColumnType column)
		{
			string columnName = string.Empty;
			switch (column)
			{
				case ColumnType.TimeTableOid:
					columnName = "Tidstabel_Oid";
					break;
				case ColumnType.Priority:
					columnName = "Prioritet";
					break;
				case ColumnType.Name:
					columnName = "Navn";
					break;
				case ColumnType.Active:
					columnName = "Aktiv";
					break;
				case ColumnType.PeriodOid:
					columnName = "Periode_OID";
					break;
				case ColumnType.Function:
					columnName = "Funktion";
					break;
				default:
					break;
			}
			return columnName;
		}
		#endregion Methods
	}
}
