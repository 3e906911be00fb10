/*
 * Holds a special day calendar record with one flag column, BrugFiktiveSpecialdage. Its setter
 * writes both the backing field and the inherited m_ColumnNameObjects map. The constructor sets
 * the flag to false through that setter, so the column entry exists from the start.
 */
using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
	/// <summary>
	/// Declares the dbSpecialdagsKalender class implementing a DAO class for this type.
	/// </summary>
	[DataContract(Namespace = DataContractStrings.Namespace)]
	public class dbSpecialdagsKalender : dbBaseTypeDOMNote
	{
		#region Variables
		private bool m_BrugFiktiveSpecialdage;
		#endregion Variables
		#region Constructors/Destructors
		public dbSpecialdagsKalender()
		{
			TypeName = "Specialdagskalender";

			BrugFiktiveSpecialdage = false;

			this.ObjectType = Enums.UniLockObjectType.SpecialdagsKalender;
		}
		#endregion Constructors/Destructors
		#region Properties
		[DataMember]
		public bool BrugFiktiveSpecialdage
		{
			get { return m_BrugFiktiveSpecialdage; }
			set { m_ColumnNameObjects["BrugFiktiveSpecialdage"] = m_BrugFiktiveSpecialdage = value; }
		}
		#endregion Properties
	}
}
