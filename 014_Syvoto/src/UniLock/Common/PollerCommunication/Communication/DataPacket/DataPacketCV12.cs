/*
 * Holds the CV12Command of a CV12 packet. It has constructors for a blank packet and for a copy,
 * and a ToString that prints the command for tracing.
 */
namespace Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket
{
    /// <summary>
    /// CV12 packets are never encrypted. The copy constructor copies only the command.
    /// </summary>
    public abstract class DataPacketCV12
    {
        #region Constructors
        protected DataPacketCV12()
        {
        }

        /// <summary>
        /// A null source throws here.
        /// </summary>
        protected DataPacketCV12(DataPacketCV12 source)
        {
            Command = source.Command;
        }
        #endregion

        #region Properties

        public CV12Command Command { get; set; }
        #endregion

        #region Methods and Functions
        public bool IsEncryptable()
        {
            return false;
        }

        public override string ToString()
        {
            return $"CV12: Command: {Command}";
        }
        #endregion
    }
}
