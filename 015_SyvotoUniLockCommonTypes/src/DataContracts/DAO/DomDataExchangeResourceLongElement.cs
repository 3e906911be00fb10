namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
	using System.Runtime.Serialization;

	/// <summary>
	/// Represent a data exchange resource element of type Long
	/// </summary>
	[DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
	public class DomDataExchangeResourceLongElement : DomDataExchangeResourceElement
	{
		/// <summary>
		/// Gets or sets the value of the data exchange resource element
		/// </summary>
		[DataMember]
		public long Value { get; set; }
	}
}
