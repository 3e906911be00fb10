/*
 * Carries a server search status and server URI as async task data; both values are fixed at
 * construction and the parameterless form gives Unknown with an empty URI.
 */
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.AsyncTasks;

namespace Syvoto.UniLock.Common.Types.DataExchange.Import.MicrosoftExchangeIntegration
{
    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    public class MsExchangeServerSearchData : IAsyncTaskData
    {
        public MsExchangeServerSearchData(MsExchangeServerSearchStatus status, string serverUri)
        {
            Status = status;
            ServerUri = serverUri;
        }

        public MsExchangeServerSearchData() : this(MsExchangeServerSearchStatus.Unknown, string.Empty)
        {
        }

        [DataMember]
        public MsExchangeServerSearchStatus Status { get; private set; }

        [DataMember]
        public string ServerUri { get; private set; }
    }
}
