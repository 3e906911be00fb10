using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.UnilockControls.EventArguments
{
    /// <summary>
    /// Container for events regarding client/server-comunication
    /// </summary>
    public class ClientToServerMessageEventArgs
    {
        /// <summary>
        /// Default Constructor
        /// </summary>
        /// <param name="clientToServerMessage">Message to Server</param>
        /// <param name="oid">Id - depending on message</param>
        /// <param name="miscInfo">Misc. 32-bit info</param>
        public ClientToServerMessageEventArgs(ClientToServerMessageType clientToServerMessage, long oid, int miscInfo)
        {
            // Oid's meaning depends on the message type; MiscInfo carries any extra 32-bit value
            // that the message needs.
            ClientToServerMessage = clientToServerMessage;
            Oid = oid;
            MiscInfo = miscInfo;
        }

        /// <summary>
        /// Gets the message
        /// </summary>
        public ClientToServerMessageType ClientToServerMessage { get; protected set; }
        
        /// <summary>
        /// Gets the OId
        /// </summary>
        public long Oid { get; protected set; }
        
        /// <summary>
        /// Gets misc. info
        /// </summary>
        public int MiscInfo { get; protected set; }
    }
}
