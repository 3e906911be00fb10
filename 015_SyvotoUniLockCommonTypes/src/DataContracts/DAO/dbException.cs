/*
 * Holds one period-exception row for data-contract serialization and mirrors each column value
 * into the inherited m_ColumnNameObjects map. Each property setter except OwnerFunction writes its
 * backing field, then stores the same value under the column name GetColumnName returns.
 * PeriodBegin and PeriodEnd pass through ResetSeconds before both stores. Equality and hashing
 * ignore OwnerFunction and TaskOid.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using Syvoto.SharedLibrary.HashCodeCalculation;
using Syvoto.SharedLibrary.TypeExtensions;

namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
	[DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
	[SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "cannot be static due to serialization")]
	public class dbException : dbBaseType, ICloneable, IEquatable<dbException>
	{
		#region ColumnType enum

		/// <summary>
		/// Name and its alias PeriodName share one underlying value, so GetColumnName gives
		/// "PeriodName" for either.
		/// </summary>
		public enum ColumnType
		{
			OwnerOid,
			OwnerPriority,
			Priority,
			PeriodBegin,
			PeriodEnd,
			Name,
			Identification,
			TaskOid,
			// Other spellings that callers use for the members above.
			PeriodName = Name,
		};

		#endregion

		#region private members

		private long m_OwnerOid;
		private int m_OwnerPriority;
		private UInt32 m_Priority;
		private DateTime m_PeriodBegin;
		private DateTime m_PeriodEnd;
		private string m_PeriodName;
		private string m_Identification;
		private long? m_TaskOid;

		#endregion

		#region constructors...

		/// <summary>
		/// Begin and end take the same DateTime.Now reading, so a default-constructed object fails
		/// IsValid until PeriodEnd is moved later. Going through the setters also seeds the column
		/// map, including null Identification and TaskOid.
		/// </summary>
		public dbException()
		{
			PeriodName = String.Empty;
			var now = DateTime.Now;
			PeriodBegin = now;
			PeriodEnd = now;
			Identification = null;
			OwnerFunction = new ExceptionFunction();
			OwnerPriority = 0;
			TaskOid = null;
			Priority = 0;
		}

		public dbException(string periodName)
			: this()
		{
			PeriodName = periodName;
		}

		public dbException(DateTime periodBegin, DateTime periodEnd)
			: this()
		{
			PeriodBegin = periodBegin;
			PeriodEnd = periodEnd;
		}

		public dbException(DateTime periodBegin, DateTime periodEnd, string periodName)
			: this(periodBegin, periodEnd)
		{
			PeriodName = periodName;
		}

		/// <summary>
		/// Does not chain to the default constructor; each value goes through its property, so the
		/// copy fills its own column map. A null orig throws on the first read.
		/// </summary>
		public dbException(dbException orig)
		{
			OwnerOid = orig.OwnerOid;
			OwnerPriority = orig.OwnerPriority;
			Priority = orig.Priority;
			PeriodBegin = orig.PeriodBegin;
			PeriodEnd = orig.PeriodEnd;
			PeriodName = orig.PeriodName;
			Identification = orig.Identification;
			OwnerFunction = orig.OwnerFunction;
			TaskOid = orig.TaskOid;
		}

		#endregion

		#region Properties

		[DataMember]
		public Int64 OwnerOid
		{
			get { return m_OwnerOid; }
			// The chained assignment stores the field first, then the map gets the same value.
			set { m_ColumnNameObjects[GetColumnName(ColumnType.OwnerOid)] = m_OwnerOid = value; }
		}

		[DataMember]
		public Int32 OwnerPriority
		{
			get { return m_OwnerPriority; }
			set { m_ColumnNameObjects[GetColumnName(ColumnType.OwnerPriority)] = m_OwnerPriority = value; }
		}

		[DataMember]
		public UInt32 Priority
		{
			get { return m_Priority; }
			set { m_ColumnNameObjects[GetColumnName(ColumnType.Priority)] = m_Priority = value; }
		}

		[DataMember]
		public DateTime PeriodBegin
		{
			get { return m_PeriodBegin; }
			set
			{
				// The field keeps the ResetSeconds result, so the getter returns the adjusted time
				// rather than the value passed in.
				m_ColumnNameObjects[GetColumnName(ColumnType.PeriodBegin)] = m_PeriodBegin = value.ResetSeconds();
			}
		}

		[DataMember]
		public DateTime PeriodEnd
		{
			get { return m_PeriodEnd; }
			set
			{
				m_ColumnNameObjects[GetColumnName(ColumnType.PeriodEnd)] = m_PeriodEnd = value.ResetSeconds();
			}
		}

		[DataMember]
		public string PeriodName
		{
			get { return m_PeriodName; }
			set { m_ColumnNameObjects[GetColumnName(ColumnType.Name)] = m_PeriodName = value; }
		}

        [DataMember]
		public string Identification
        {
            get { return m_Identification; }
            set { m_ColumnNameObjects[GetColumnName(ColumnType.Identification)] = m_Identification = value; }
        }

        [DataMember]
	    public long? TaskOid
	    {
	        get { return m_TaskOid; }
	        set { m_ColumnNameObjects[GetColumnName(ColumnType.TaskOid)] = m_TaskOid = value; }
	    }

	    [DataMember]
		public ExceptionFunction OwnerFunction { get; set; }

		#endregion

		#region Public Methods

		/// <summary>
		/// Returns the column name of the table "Periods"
		/// </summary>
		public static string GetColumnName(ColumnType column)
		{
			// A value outside the listed members matches no case and returns an empty string.
			var ret = String.Empty;

			switch (column)
			{
				case ColumnType.OwnerOid:
					ret = "OwnerOid";
					break;
				case ColumnType.OwnerPriority:
					ret = "OwnerPriority";
					break;
				case ColumnType.Priority:
					ret = "Priority";
					break;
				case ColumnType.PeriodBegin:
					ret = "PeriodBegin";
					break;
				case ColumnType.PeriodEnd:
					ret = "PeriodEnd";
					break;
				case ColumnType.Name:
					ret = "PeriodName";
					break;
				case ColumnType.Identification:
					ret = "Identification";
					break;
                case ColumnType.TaskOid:
				    ret = "Task_OID";
                    break;
			}
			return ret;
		}

		public object Clone()
		{
			// The three-argument constructor first applies the parameterless defaults; the
			// initializer then overwrites the remaining values.
			return new dbException(PeriodBegin, PeriodEnd, PeriodName)
				   {
					   Priority = Priority,
					   OwnerOid = OwnerOid,
					   OwnerFunction = OwnerFunction,
					   OwnerPriority = OwnerPriority,
                       Identification = Identification,
                       TaskOid = TaskOid
				   };
		}

		public bool IsValid()
		{
			// Strict comparison, so a zero-length period is invalid: begin 10:00 and end 10:00
			// gives false.
			return PeriodBegin < PeriodEnd;
		}

		public bool Equals(dbException other)
		{
			if (ReferenceEquals(other, null))
				return false;

			if (ReferenceEquals(this, other))
				return true;

			// Two objects that differ only in OwnerFunction or TaskOid compare equal. The string
			// comparisons are ordinal, and two null strings count as equal.
			return Equals(PeriodBegin, other.PeriodBegin) &&
				Equals(PeriodEnd, other.PeriodEnd) &&
				Equals(Priority, other.Priority) &&
				Equals(OwnerOid, other.OwnerOid) &&
				Equals(OwnerPriority, other.OwnerPriority) &&
				String.Equals(PeriodName, other.PeriodName) &&
                String.Equals(Identification, other.Identification);
		}

		public override bool Equals(object obj)
		{
			// A null or non-dbException argument becomes null through as, so the result is false.
			return Equals(obj as dbException);
		}

		public override int GetHashCode()
		{
			// Hashes exactly the seven values Equals compares, so equal objects get equal hash
			// codes.
			return new HashCode(PeriodBegin, PeriodEnd, Priority, OwnerOid, OwnerPriority, PeriodName, Identification).Value;
		}

		#endregion
	}
}
