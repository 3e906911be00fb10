/*
 * Builds Hayes AT-command packets for a modem through static factory methods. Each method sets the
 * command, the responses it accepts, the ASCII bytes to send and any retry settings.
 * ExpectedResponse combines flag values with |, so HasExpectedResponse only checks for None. These
 * packets are never encryptable. AcceptNoResponse is a stored flag that only the command-mode
 * factory sets.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket;

namespace Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket
{
    public class DataPacketTransmitHayesModem : DataPacketTransmit, IDataPacketTransmit, IDataPacket
    {
        private bool m_AcceptNoResponse;
        /// <summary>
        /// Sent byte for byte by GetInitString, including its trailing carriage return.
        /// </summary>
        public const string MODEM_DEFAULT_INIT_STRING = "AT&FE0T&D0M0&R1&K0X4S7=50S37=9\r";

        /// <summary>
        /// {0} is replaced by the dial number in GetDialCommand.
        /// </summary>
        private const string MODEM_DIAL_COMMAND = "ATDT{0}\r";

        // as per reference documentation initialisation sequence for the Hayes AT command set 
        // is +++<pause> and then wait for OK response.
        private const string MODEM_SET_COMMAND_MODE = "+++";

        private const string MODEM_HANGUP_COMMAND = "ATH0\r"; // hangup command

        #region IsEncryptable()
        public bool IsEncryptable()
        {
            return false;
        }
        #endregion

        #region Command
        /// <summary>
        /// Narrows the enum to a byte, so command values must fit in 0–255.
        /// </summary>
        public byte CommandAsByte
        {
            get { return (byte)Command; }
        }

        public HayesModemCommand Command { get; private set; }
        #endregion

        #region ExpectedResponse
        public HayesModemCommand ExpectedResponse
        {
            get;
            private set;
        }
        #endregion

        #region HasExpectedResponse()
        public bool HasExpectedResponse()
        {
            return ExpectedResponse != HayesModemCommand.None;
        }
        #endregion

        #region AcceptNoResponse()
        public bool AcceptNoResponse()
        {
            return m_AcceptNoResponse;
        }
        #endregion

        public DataPacketTransmitHayesModem()
        {
            m_AcceptNoResponse = false;
        }

        #region GetInitString()
        /// <summary>
        /// Accepts either Error or Ok as the reply and keeps the base retry settings.
        /// </summary>
        public static DataPacketTransmitHayesModem GetInitString()
        {
            DataPacketTransmitHayesModem packet = new DataPacketTransmitHayesModem()
            {
                Command = HayesModemCommand.InitString,
                ExpectedResponse = HayesModemCommand.Error | HayesModemCommand.Ok
            };
            packet.Data.AddRange(Encoding.ASCII.GetBytes(MODEM_DEFAULT_INIT_STRING).ToList());

            return packet;
        }
        #endregion

        #region GetDialCommand()
        /// <summary>
        /// The dial number is inserted into the format unchanged, so "5551234" is sent as
        /// ATDT5551234 followed by a carriage return. Retries are 0 and RetryDelay is 60000, the
        /// largest delay these factories use.
        /// </summary>
        public static DataPacketTransmitHayesModem GetDialCommand(string dialNumber)
        {
            DataPacketTransmitHayesModem packet = new DataPacketTransmitHayesModem()
            {
                Command = HayesModemCommand.DialCommand,
                ExpectedResponse = HayesModemCommand.Carrier | HayesModemCommand.Connect
            };
            packet.Data.AddRange(Encoding.ASCII.GetBytes(string.Format(MODEM_DIAL_COMMAND, dialNumber)).ToList());
            packet.RetriesBeforeOffline = 0;
            packet.RetryDelay = 60000;

            DebugInfo.AddMethodInfo("Dial command created for " + dialNumber);

            return packet;
        }
        #endregion

        #region GetGotoCommandModeCommand()
        /// <summary>
        /// This is the only factory that sets m_AcceptNoResponse, so a silent modem after the
        /// escape sequence is tolerated. Unlike the other commands, it sends no carriage return.
        /// </summary>
        public static IDataPacketTransmit GetGotoCommandModeCommand()
        {
            DataPacketTransmitHayesModem packet = new DataPacketTransmitHayesModem()
            {
                Command = HayesModemCommand.GotoCommandMode,
                ExpectedResponse = HayesModemCommand.Ok
            };
            packet.Data.AddRange(Encoding.ASCII.GetBytes(MODEM_SET_COMMAND_MODE).ToList());
            packet.RetriesBeforeOffline = 0;
            packet.RetryDelay = 6000;
            packet.m_AcceptNoResponse = true;

            return packet;
        }
        #endregion

        #region GetHangupCommand()
        /// <summary>
        /// Accepts NoCarrier or Ok, because either can follow a hang-up. Retries are 0 and
        /// RetryDelay is 2000.
        /// </summary>
        public static IDataPacketTransmit GetHangupCommand()
        {
            DataPacketTransmitHayesModem packet = new DataPacketTransmitHayesModem()
            {
                Command = HayesModemCommand.HangupModem,
                ExpectedResponse = HayesModemCommand.NoCarrier | HayesModemCommand.Ok
            };
            packet.Data.AddRange(Encoding.ASCII.GetBytes(MODEM_HANGUP_COMMAND).ToList());
            packet.RetriesBeforeOffline = 0;
            packet.RetryDelay = 2000;

            return packet;
        }
        #endregion

        #region ToString
        /// <summary>
        /// Enum flag values print as comma-separated names, for example "Carrier, Connect" for the
        /// dial command.
        /// </summary>
        public override string ToString()
        {
            return string.Format("Command: {0}, Expected: {1}", Command, ExpectedResponse);
        }
        #endregion

    }
}
