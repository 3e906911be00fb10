namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
	using System;
	using System.Runtime.Serialization;

	/// <summary>
	/// Represent membership between operator and operator group.
	/// </summary>
	[DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
	public class OperatorGroupMembership
	{
		/// <summary>
		/// Gets or sets the guid.
		/// </summary>
		[DataMember]
		public Guid Guid { get; set; }

		/// <summary>
		/// Gets or sets the operator guid.
		/// </summary>
		[DataMember]
		public Guid OperatorGuid { get; set; }

		/// <summary>
		/// Gets or sets the operator group guid.
		/// </summary>
		[DataMember]
		public Guid OperatorGroupGuid { get; set; }
	}
}
