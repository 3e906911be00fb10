using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Syvoto.UniLock.Common.Types.DataExchange.MicrosoftExchangeIntegration
{
    /// <summary>
    /// Implicit numbering gives Searching 1, Success 2, Failed 3; inserting a member shifts these
    /// serialized values.
    /// </summary>
    [DataContract(Namespace = "http://syvoto.example/datacontracts/2010/02/03")]
    public enum MsExchangeServerSearchStatus
    {
        /// <summary>
        /// Default value for a search that has not started or whose state is not known.
        /// </summary>
        [EnumMember]
        Unknown = 0,

        /// <summary>
        /// the server waits for the result arrived
        /// </summary>
        [EnumMember]
        Searching,

        /// <summary>
        /// the server search found something
        /// </summary>
        [EnumMember]
        Success,

        /// <summary>
        /// the server search was unsuccessful
        /// </summary>
        [EnumMember]
        Failed,
        // Other spellings that callers use for the members above.
        OK = Success,
        NotSet = Unknown,
    }
}
