using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace Syvoto.UniLock.Common.Types.DataExchange.Export.Receivers
{
    // Interface contains DataMembers to remove warnings from service host validation
    // Validation steps checks serializeable diagnostics for non-datamebers
    // Receivers instance are seralized in relation with export driver setup

    [ServiceContract(Namespace = Globals.XmlNamespace, SessionMode = SessionMode.Allowed)]
    public interface IReceiverWebService : IReceiver
    {
        /// <summary>
        /// The web service type reuses the export channel enum rather than the web service type
        /// enum below.
        /// </summary>
        [DataMember]
        ExportChannelType WebServiceType { get; }

        [DataMember]
        string Username { get;  }

        [DataMember]
        string Password { get;  }
    }
}
