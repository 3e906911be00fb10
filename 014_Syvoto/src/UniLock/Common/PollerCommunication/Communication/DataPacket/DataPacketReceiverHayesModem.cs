/*
 * Receive packet for a Hayes modem response. Each static factory returns a new packet with one
 * fixed response command. It adds no data handling beyond the inherited header and string length,
 * and it is never encryptable.
 */
namespace Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket
{
    /// <summary>
    /// Inherits HeaderData and StringLength from DataPacketReceiver, whose constructor starts with
    /// an empty header list.
    /// </summary>
    public class DataPacketReceiverHayesModem : DataPacketReceiver, IDataPacketReceiver
    {
        #region Factory static members

        /// <summary>
        /// The setter is private, so outside code cannot change the response after a factory has
        /// created the packet.
        /// </summary>
        public HayesModemCommand Command
        { get; private set; }

        /// <summary>
        /// Each factory returns a new instance, so header data filled into one packet is not shared
        /// with another.
        /// </summary>
        public static DataPacketReceiverHayesModem GetResponseBusy()
        {
            return new DataPacketReceiverHayesModem
            {
                Command = HayesModemCommand.Busy
            };
        }

        public static DataPacketReceiverHayesModem GetResponseCarrier()
        {
            return new DataPacketReceiverHayesModem
            {
                Command = HayesModemCommand.Carrier
            };
        }

        public static DataPacketReceiverHayesModem GetResponseConnect()
        {
            return new DataPacketReceiverHayesModem
            {
                Command = HayesModemCommand.Connect
            };
        }

        public static DataPacketReceiverHayesModem GetResponseError()
        {
            return new DataPacketReceiverHayesModem
            {
                Command = HayesModemCommand.Error
            };
        }

        public static DataPacketReceiverHayesModem GetResponseNoAnswer()
        {
            return new DataPacketReceiverHayesModem
            {
                Command = HayesModemCommand.NoAnswer
            };
        }

        public static DataPacketReceiverHayesModem GetResponseNoCarrier()
        {
            return new DataPacketReceiverHayesModem
            {
                Command = HayesModemCommand.NoCarrier
            };
        }

        public static DataPacketReceiverHayesModem GetResponseNoDialtone()
        {
            return new DataPacketReceiverHayesModem
            {
                Command = HayesModemCommand.NoDialtone
            };
        }

        public static DataPacketReceiverHayesModem GetResponseOk()
        {
            return new DataPacketReceiverHayesModem
            {
                Command = HayesModemCommand.Ok
            };
        }

        public static DataPacketReceiverHayesModem GetResponseRing()
        {
            return new DataPacketReceiverHayesModem
                       {
                           Command = HayesModemCommand.Ring
                       };
        }

        /// <summary>
        /// This factory sets the command to None.
        /// </summary>
        public static DataPacketReceiverHayesModem GetResponseNone()
        {
            // Sets None explicitly instead of relying on the enum's default value.
            return new DataPacketReceiverHayesModem
            {
                Command = HayesModemCommand.None
            };
        } 

        #endregion Factory static members


        #region IDataPacketReceiver Members

        /// <summary>
        /// Always false for modem responses.
        /// </summary>
        public bool IsEncryptable()
        {
            return false;
        }
        #endregion IDataPacketReceiver Members

        public override string ToString()
        {
            // Prints the response name; for example, a GetResponseOk packet gives "Hayes Modem
            // receive package: Command: Ok".
            return "Hayes Modem receive package: Command: " + Command.ToString();
        }
    }
}
