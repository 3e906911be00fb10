namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
	using System;
	using System.Runtime.Serialization;

	/// <summary>
	/// Represent a DataExchangeResource domain bridge
	/// </summary>
	[DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
	public class DomDataExchangeResourceBridge: DomainBase
	{
		/// <summary>
		///  Initializes a new instance of the <see cref="DomDataExchangeResourceBridge" /> class.
		/// </summary>
		public DomDataExchangeResourceBridge()
			: this(0L, Guid.Empty)
		{
		}

		/// <summary>
		///  Initializes a new instance of the <see cref="DomDataExchangeResourceBridge" /> class.
		/// </summary>
		public DomDataExchangeResourceBridge(long dataExchangeOid, Guid resourceGuid)
		{
			// The parameterless constructor passes 0 and Guid.Empty, which makes an unlinked
			// bridge.
			DataExchangeOid = dataExchangeOid;
			ResourceGuid = resourceGuid;
		}

		/// <summary>
		/// Gets or sets the data exchange oid
		/// </summary>
		/// <value>
		/// The oid of hte data exchange related to the bridge
		/// </value>
		[DataMember]
		public long DataExchangeOid { get; set; }
		/// <summary>
		/// Gets or sets the resource guid
		/// </summary>
		/// <value>
		/// The guid of the resource belonging to the data exchange
		/// </value>
		[DataMember]
		public Guid ResourceGuid { get; set; }
	}
}
