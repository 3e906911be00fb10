/*
 * Base data contract for resource elements; the Long and String subclasses add a typed Value
 * beside Type.
 */
namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
	using System.Runtime.Serialization;

	using Syvoto.UniLock.Common.Types.DataExchange.Common;

	[DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
	public class DomDataExchangeResourceElement: DomainBase
	{
		[DataMember]
		public DataExchangeResourceElementType Type { get; set; }
	}
}
