namespace Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket.Crypto
{
    /// <summary>
    /// Dummy interface class if a product is not able to handle encryption/decryption of packets
    /// </summary>
    public class DataPacketCryptoDummy : IDataPacketCrypto
    {
        public bool Encrypt(IDataPacket packet)
        {
            // Reports success without changing the packet, so packets go out and come in as plain
            // data.
            return true;
        }

        public bool Decrypt(IDataPacket packet)
        {
            return true;
        }
    }
}
