using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace Syvoto.UniLock.Common.Types.DataExchange.Export.Receivers
{
    // Interface contains DataMembers to remove warnings from service host validation
    // Validation steps checks serializeable diagnostics for non-datamebers
    // Receivers instance are seralized in relation with export driver setup

    [ServiceContract(Namespace = Globals.XmlNamespace, SessionMode = SessionMode.Allowed)]
    public interface IReceiverSoapWebService : IReceiverWebService
    {
        /// <summary>
        /// The binding is read-only and set by the implementing receiver.
        /// </summary>
        [DataMember]
        Binding WsBinding { get; }
    }
}
