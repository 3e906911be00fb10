/*
 * Result data for an asynchronous Exchange server search: a status and a server URI, set by the
 * constructor or by the data contract serializer through the private setters.
 */
using System;
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.AsyncTasks;

namespace Syvoto.UniLock.Common.Types.DataExchange.MicrosoftExchangeIntegration
{
    [DataContract(Namespace = DataContractNamespace.v2010_02_03.CommonNamespace)]
    public class MsExchangeServerSearchData : IAsyncTaskData
    {
		#region Constructors

		public MsExchangeServerSearchData(MsExchangeServerSearchStatus status, String serverUri)
		{
			Status = status;
			ServerUri = serverUri;
		}

        /// <summary>
        /// Defaults to Unknown status and an empty URI.
        /// </summary>
        public MsExchangeServerSearchData()
            : this( MsExchangeServerSearchStatus.Unknown, string.Empty )
        {
		}

		#endregion

		#region Properties

		[DataMember]
		public MsExchangeServerSearchStatus Status { get; private set; }

		[DataMember]
		public String ServerUri { get; private set; }

		#endregion
	}
}
