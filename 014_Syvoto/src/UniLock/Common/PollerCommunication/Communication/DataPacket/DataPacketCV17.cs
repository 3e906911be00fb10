/*
 * Adds CV17 rules to the version 2 packet base: which commands are encryptable, which are relay
 * commands, and how a command change resets the checksum. Both data-channel commands are in both
 * lists. The choice of encryption mode is left entirely to the version 2 base.
 */
#region Using

using System.Collections.Generic;
using Syvoto.SharedLibrary.Diagnostics;

#endregion

namespace Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket
{
    public abstract class DataPacketCV17 : DataPacketProtocolV2
    {
        #region Constructors
        protected DataPacketCV17()
        {
        }
        #endregion

        #region Methods and Functions
        /// <summary>
        /// A command is encryptable if the version 2 base accepts it or List.Contains finds it
        /// among the data-channel commands.
        /// </summary>
        public static bool IsEncryptable(CV17Command command)
        {
            return DataPacketProtocolV2.IsEncryptable(command) || m_EncryptableCommands.Contains(command);
        }

        public static bool UsesEncryptionMode(CV17Command command)
        {
            return DataPacketProtocolV2.UsesEncryptionMode(command);
        }

        public override string ToString()
        {
            return $"CV17: Command: '{Command}', Data length = {Data.Count}";
        }

        public static bool IsRelayCommand(CV17Command command)
        {
            return m_RelayCommands.Contains(command);
        }

        protected override bool UsesEncryptionMode()
        {
            return DataPacketProtocolV2.UsesEncryptionMode(Command);
        }

        /// <summary>
        /// Whenever the command changes, clears the stored checksum if there is one. A null
        /// checksum is left as it is.
        /// </summary>
        protected virtual void SetCommand(CV17Command value)
        {
            m_Command = value;
            if (m_Checksum != null)
                m_Checksum.Clear();
        }
        #endregion

        #region Fields and Constants
        private static readonly List<CV17Command> m_EncryptableCommands = new List<CV17Command>
        {
            CV17Command.DataToDataChannel,
            CV17Command.DataFromDataChannel
        };

        private static readonly List<CV17Command> m_RelayCommands = new List<CV17Command>
        {
            CV17Command.DataToDataChannel,
            CV17Command.DataFromDataChannel
        };
        #endregion
    }
}
