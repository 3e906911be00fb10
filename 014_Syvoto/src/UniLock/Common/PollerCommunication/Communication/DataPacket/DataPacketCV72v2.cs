/*
 * Adds the CV72v2 command rules to the protocol V2 packet. RelayString counts as both encryptable
 * and a relay command, while the encryption-mode test keeps the unchanged V2 list. Setting a
 * command drops any built checksum bytes, so they are made again for the new command.
 */
using System.Collections.Generic;

namespace Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket
{
    /// <summary>
    /// Védett adatcsomag
    /// UniPol-MCL bekötési leírás 5.2.1.2 fejezet alapján
    /// </summary>
    public abstract class DataPacketCV72v2 : DataPacketProtocolV2
    {
        /// <summary>
        /// A command is encryptable if either the V2 base list or this class's own list contains
        /// it.
        /// </summary>
        public new static bool IsEncryptable(CV72v2Command command)
        {
            return DataPacketProtocolV2.IsEncryptable(command) || m_EncryptableCommands.Contains(command);
        }

        private static readonly List<CV72v2Command> m_EncryptableCommands =
            new List<CV72v2Command> { CV72v2Command.RelayString };

        /// <summary>
        /// Gives the same answer as the V2 list, because no CV72v2 command is added to it here.
        /// </summary>
        public new static bool UsesEncryptionMode(CV72v2Command command)
        {
            return DataPacketProtocolV2.UsesEncryptionMode(command);
        }

        private static readonly List<CV72v2Command> m_RelayCommands =
            new List<CV72v2Command> { CV72v2Command.RelayString };

        /// <returns>A parancs relé csomagként van-e kezelve?</returns>
        public static bool IsRelayCommand(CV72v2Command command)
        { return m_RelayCommands.Contains(command); }

        public override string ToString()
        {
            // Reads the command through GetCommand, so a subclass that keeps its command in
            // another object is reported with that command.
            return string.Format("CV72v2: Command: '{0}', Data length = {1}",
                                 GetCommand(), Data.Count);
        }

        #region Properties

        /// <summary>
        /// Tests the Command property, so the result follows whatever an overriding GetCommand
        /// returns.
        /// </summary>
        protected override bool UsesEncryptionMode()
        {
            return DataPacketProtocolV2.UsesEncryptionMode(Command);
        }

        #endregion

        public override void SetCommand(ProtocolV2Command value)
        {
            m_Command = value;

            if (m_Checksum != null)
            {
                m_Checksum.Clear();
            }
        }
    }
}
