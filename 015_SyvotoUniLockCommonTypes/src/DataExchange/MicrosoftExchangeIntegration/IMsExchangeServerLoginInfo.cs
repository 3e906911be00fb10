using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Syvoto.UniLock.Common.Types.DataExchange.MicrosoftExchangeIntegration
{
    /// <summary>
    /// Adds the Exchange server variant to the shared login info so one setup can target either
    /// deployment.
    /// </summary>
    public interface IMsExchangeServerLoginInfo : Common.DriverSetup.IExchangeLoginInfo
    {
        /// <summary>
        /// gets or sets the server config (server based or online)
        /// </summary>
        [DataMember]
        MsExchangeServerConfig ServerConfig { get; set; }
    }
}
