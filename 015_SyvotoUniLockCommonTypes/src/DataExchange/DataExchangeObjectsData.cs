/*
 * Wraps the result of an asynchronous data-exchange task as a status flag and a typed object list.
 * Both are serialized contract members set by the constructors.
 */
namespace Syvoto.UniLock.Common.Types.DataExchange
{
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using Syvoto.UniLock.Common.Types.AsyncTasks;

    [DataContract(Namespace = "http://datacontracts.example/2010/02/03")]
    public class DataExchangeObjectsData<T> : IAsyncTaskData
    {
        public DataExchangeObjectsData(bool status, List<T> objects)
        {
            this.Status = status;
            this.Objects = objects;
        }

        /// <summary>
        /// Starts with a false status and an empty, non-null list, so Objects can be enumerated
        /// straight away.
        /// </summary>
        public DataExchangeObjectsData()
            : this(false, new List<T>())
        {
        }

        [DataMember]
        public bool Status { get; private set; }

        [DataMember]
        public List<T> Objects { get; private set; }
    }
}
