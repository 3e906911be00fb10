/*
 * Reports the outcome of an asynchronous filter-validation task as a status, an info text and a
 * count, all serialized and assigned in code only by the constructor.
 */
namespace Syvoto.UniLock.Common.Types.DataExchange
{
    using System.Runtime.Serialization;
    using Syvoto.UniLock.Common.Types.AsyncTasks;
    using Syvoto.UniLock.Common.Types.DataExchange.Common;

    [DataContract(Namespace = "http://datacontracts.example/2010/02/03")]
    public class DataExchangeValidateFilterData : IAsyncTaskData
    {
        /// <summary>
        /// Stores the values as given without checks, so a null info string or any count passes
        /// through unchanged.
        /// </summary>
        public DataExchangeValidateFilterData(DataExchangeValidateStatus status, string info, int count)
        {
            this.Status = status;
            this.Info = info;
            this.Count = count;
        }

        [DataMember]
        public DataExchangeValidateStatus Status { get; private set; }

        [DataMember]
        public string Info { get; private set; }

        [DataMember]
        public int Count { get; private set; }
    }
}
