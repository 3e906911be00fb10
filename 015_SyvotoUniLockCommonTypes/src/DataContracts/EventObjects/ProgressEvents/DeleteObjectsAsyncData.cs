// ReSharper disable CheckNamespace
namespace Syvoto.UniLock.Common.Types.DataContracts.EventObjects.ProgressEvents
// ReSharper restore CheckNamespace
{
	using System.Runtime.Serialization;

	using Syvoto.UniLock.Common.Types.AsyncTasks;
	using Syvoto.UniLock.Common.Types.DataContracts.DAO;

	/// <summary>
	///     File for Delete domains DAO.
	/// </summary>
	[DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
	public class DeleteObjectsAsyncData : IAsyncTaskData
	{
		/// <summary>
		///     Initializes a new instance of the <see cref="DeleteObjectsAsyncData" /> class.
		/// </summary>
		/// <param name="objectId">
		///     Object identifier for the domain to delete children for.
		///     Use <see cref="DomainBase.InvalidOid"/> to work on SlavedUniLocks.
		/// </param>
		public DeleteObjectsAsyncData(long objectId)
		{
			// Per the parameter description, DomainBase.InvalidOid means the task works on
			// SlavedUniLocks rather than on one domain.
			ObjectId = objectId;
		}

		/// <summary>
		///     Initializes a new instance of the <see cref=" DeleteObjectsAsyncData" /> class.
		/// </summary>
		public DeleteObjectsAsyncData()
		{
		}

		/// <summary>
		///     Gets the object id.
		/// </summary>
		/// <value>
		///     The object id.
		/// </value>
		[DataMember]
		public long ObjectId
		{
			get;
			// The private setter still lets the data contract serializer restore the value.
			private set;
		}
	}
}
