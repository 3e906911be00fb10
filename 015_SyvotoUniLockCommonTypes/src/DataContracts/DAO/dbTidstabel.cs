/*
 * Holds a time table record that gets a fresh random Guid when constructed. The Guid setter writes
 * its text form into the inherited m_ColumnNameObjects map. Department is an auto-property, starts
 * at 0 and never enters that map.
 */
using System;
using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
	/// <summary>
	/// Declares the dbTidstabel class implementing a DAO class for this type.
	/// </summary>
	[DataContract(Namespace = DataContractStrings.Namespace)]
	public class dbTidstabel : dbBaseTypeDOMNote
	{
		#region Variables
		private Guid m_Guid;
		#endregion Variables
		#region Constructors/Destructors
		public dbTidstabel()
		{
			TypeName = "Tidstabel";

			this.Department = 0;

			this.ObjectType = Enums.UniLockObjectType.Tidstabel;

			this.Guid = System.Guid.NewGuid();
		}
		#endregion Constructors/Destructors
		#region Properties
		[DataMember]
		public Int64 Department { get; set; }

		[DataMember]
		public Guid Guid
		{
			get { return m_Guid; }
			set
			{
				m_Guid = value;
				m_ColumnNameObjects["Guid"] = string.Format("{0}", m_Guid);
			}
		}
		#endregion Properties
	}
}
