namespace Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket.Crypto
{
    /// <summary>
    /// Both methods work on the packet in place and report success as a bool.
    /// </summary>
    public interface IDataPacketCrypto
    {
        /// <summary>
        /// Encrypts big string with data
        /// </summary>
        /// <param name="packet">Packet to encrypt.</param>
        /// <returns></returns>
        bool Encrypt(IDataPacket packet);

        /// <summary>
        /// Decrypts big string with data
        /// </summary>
        /// <param name="packet"></param>
        /// <returns></returns>
        bool Decrypt(IDataPacket packet);
    }
}
