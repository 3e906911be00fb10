/*
 * Holds a security level time table record that gets a fresh random Guid when constructed. The
 * Guid setter stores the value and also writes its text form into the inherited
 * m_ColumnNameObjects map. Department is a plain field, so it never reaches that map.
 */
using System;
using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
	/// <summary>
	/// Declares the dbSikkerhedsniveauTidstabel class implementing a DAO class for this type.
	/// </summary>
	[DataContract(Namespace = DataContractStrings.Namespace)]
	public class dbSikkerhedsniveauTidstabel : dbBaseTypeDOMNote
	{
		#region Variables
		private Guid m_Guid;
		[DataMember]
		public Int64 Department;
		#endregion Variables
		#region Constructors/Destructors
		public dbSikkerhedsniveauTidstabel()
		{
			TypeName = "Sikkerhedsniveau tidstabel";

			this.ObjectType = Enums.UniLockObjectType.SikkerhedsniveauTidstabel;

			this.Guid = System.Guid.NewGuid();
		}
		#endregion Constructors/Destructors
		#region Properties
		[DataMember]
		public Guid Guid
		{
			get { return m_Guid; }
			set
			{
				m_Guid = value;
				// string.Format with {0} gives the Guid's default hyphenated text, so the map
				// holds a string rather than the Guid value itself.
				m_ColumnNameObjects["Guid"] = string.Format("{0}", m_Guid);
			}
		}
		#endregion Properties
	}
}
