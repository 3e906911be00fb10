/*
 * Response packet that implements ISecurityV2IDs and holds four byte-array properties. Both
 * constructors give these properties the same starting arrays, whether or not a command is passed
 * to the base packet.
 */
using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket;
using Syvoto.SharedLibrary.Crypto.EncryptionKeySelecter;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.DataPacket
{
    public class ResponseSecurityInfo : ResponsePacketV2, ISecurityV2IDs
    {
        public ResponseSecurityInfo()
        {
            Init();
        }

        public ResponseSecurityInfo(ProtocolV2Command command) : base(command)
        {
            Init();
        }

        /// <summary>
        /// The arrays start zero-filled at 4, 4, 4 and 16 bytes, so none is null after
        /// construction. The public setters can later replace them with any length or with null.
        /// </summary>
        private void Init()
        {
            AccessKeyID = new byte[4];
            EncryptionKeyID = new byte[4];
            TimeCode = new byte[4];
            PublicKey = new byte[16];
        }

        public byte[] AccessKeyID { get; set; }

        public byte[] EncryptionKeyID { get; set; }

        public byte[] TimeCode { get; set; }

        public byte[] PublicKey { get; set; }
    }
}
