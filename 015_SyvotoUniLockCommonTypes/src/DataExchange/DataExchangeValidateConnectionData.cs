/*
 * Reports the outcome of an asynchronous connection-validation task as one serialized status
 * value, which only the constructors assign in code.
 */
namespace Syvoto.UniLock.Common.Types.DataExchange
{
    using System.Runtime.Serialization;
    using Syvoto.UniLock.Common.Types.AsyncTasks;
    using Syvoto.UniLock.Common.Types.DataExchange.Common;

    [DataContract(Namespace = "http://datacontracts.example/2010/02/03")]
    public class DataExchangeValidateConnectionData : IAsyncTaskData
    {
        public DataExchangeValidateConnectionData(DataExchangeValidateStatus status)
        {
            this.Status = status;
        }

        /// <summary>
        /// Without an argument, the status starts as Unknown instead of being left at the enum's
        /// default value.
        /// </summary>
        public DataExchangeValidateConnectionData()
            : this(DataExchangeValidateStatus.Unknown)
        {
        }

        [DataMember]
        public DataExchangeValidateStatus Status { get; private set; }
    }
}
