using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Syvoto.UniLock.Common.Types.DataExchange.MicrosoftExchangeIntegration
{
    /// <summary>
    /// Starts at 1, so a default zero is not a valid configuration; Online is 2 by implicit
    /// numbering.
    /// </summary>
    [DataContract(Namespace = "http://syvoto.example/datacontracts/2010/02/03")]
    public enum MsExchangeServerConfig
    {
        /// <summary>
        /// own local server
        /// </summary>
        [EnumMember]
        Local = 1,

        /// <summary>
        /// exchange online / microsoft 365
        /// </summary>
        [EnumMember]
        Online,
        // Other spellings and values that callers use.
        ExchangeOnline = Online,
        [EnumMember]
        None = 0,
        OnPremises = Local,
    }
}
