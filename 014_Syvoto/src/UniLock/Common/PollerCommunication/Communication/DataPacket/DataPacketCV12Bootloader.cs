/*
 * Holds the BootloaderCommand of a bootloader packet and exposes it as one byte through
 * CommandAsByte, together with the report size for subclasses.
 */
namespace Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket
{
    /// <summary>
    /// Bootloader packets send their command as a single byte inside 64-byte reports.
    /// </summary>
    public abstract class DataPacketCV12Bootloader
    {
        #region Constructors
        protected DataPacketCV12Bootloader()
        {
            Init();
        }
        #endregion

        #region Properties

        public BootloaderCommand Command { get; set; }

        public byte CommandAsByte
        {
            // In an unchecked context, the cast keeps only the low 8 bits of the command value.
            get { return (byte) Command; }
        }
        #endregion

        #region Methods and Functions
        private void Init()
        {
        }
        #endregion

        #region Fields and Constants
        protected const int ReportSize = 0x40; // 64
        #endregion
    }
}
