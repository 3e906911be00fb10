/*
 * Base for protocol V2 packets that holds the command, a cached checksum, the addressing and the
 * rules for which commands are encrypted. The Command property goes through virtual GetCommand and
 * SetCommand, so a subclass can keep the command in another object; setting it clears the cached
 * checksum. A packet is encryptable by an explicit flag once SetEncryptable has been called, and
 * otherwise by lookup in a fixed command list. A smaller list marks the commands whose data starts
 * with an encryption-mode byte.
 */
using System.Collections.Generic;

namespace Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket
{
    public abstract class DataPacketProtocolV2
    {
        protected ProtocolV2Command m_Command;

        public ProtocolV2Command Command
        {
            get { return GetCommand(); }
            set { SetCommand(value); }
        }

        protected virtual ProtocolV2Command GetCommand()
        {
            return m_Command;
        }

        public virtual void SetCommand(ProtocolV2Command value)
        {
            m_Command = value;

            if (m_Checksum != null)
            {
                m_Checksum.Clear();
            }
        }

        /// <summary>
        /// Counted into the unencrypted length by receivers, along with the sync bytes and the
        /// header.
        /// </summary>
        public const int LENGTH_CHECKSUM = 8;

        /// <summary>
        /// Matches the two sync bytes, 0xF3 and 0xF5, that the receiver writes.
        /// </summary>
        public const int SYNC_LENGTH = 2;

        /// <summary>
        /// Length of the change key read from the start of Data, after the mode byte when there is
        /// one.
        /// </summary>
        public const int CHANGE_KEY_LENGTH = 8;

        protected List<byte> m_Checksum;

        #region Properties

        public abstract List<byte> Data { get; set; }

        protected CommVer2Addressing m_CommAddress;

        public CommVer2Addressing CommAddress
        {
            get { return m_CommAddress; }
        }


        #endregion

        public abstract bool IsRelayCommand();

        public abstract int GetUnencryptedDataLength();

        /// <summary>
        /// Null until SetEncryptable is called; once set, it overrides the command list for this
        /// packet.
        /// </summary>
        private bool? m_Encryptable;

        public virtual bool IsEncryptable()
        {
            if (m_Encryptable.HasValue)
            {
                return m_Encryptable.Value;
            }
            return IsEncryptable(Command);
        }

        public void SetEncryptable(bool encryptable)
        {
            m_Encryptable = encryptable;
        }

        private static readonly List<ProtocolV2Command> m_EncryptableCommands =
            new List<ProtocolV2Command> { ProtocolV2Command.RestartUnit,
                                          ProtocolV2Command.SetDateTime,
                                          ProtocolV2Command.SetAccessKey,
                                          ProtocolV2Command.SetEncryptionString,
                                          ProtocolV2Command.ChangeSetup,
                                          ProtocolV2Command.DateTimeRequestUnicast,
                                          ProtocolV2Command.SoftwareUpdate,
                                          ProtocolV2Command.SoftwareInstall };

        public static bool IsEncryptable(ProtocolV2Command command)
        {
            return m_EncryptableCommands.Contains(command);
        }

        /// <summary>
        /// Every entry here is also in the encryptable list. RestartUnit, SoftwareUpdate and
        /// SoftwareInstall are encryptable without a mode byte.
        /// </summary>
        private static readonly List<ProtocolV2Command> m_UsesEncryptionModeCommands =
            new List<ProtocolV2Command> { ProtocolV2Command.DateTimeRequestUnicast,
                                          ProtocolV2Command.SetDateTime,
                                          ProtocolV2Command.SetAccessKey,
                                          ProtocolV2Command.SetEncryptionString,
                                          ProtocolV2Command.ChangeSetup };

        public static bool UsesEncryptionMode(ProtocolV2Command command)
        {
            return m_UsesEncryptionModeCommands.Contains(command);
        }

        protected virtual bool UsesEncryptionMode()
        {
            return UsesEncryptionMode(Command);
        }

        public override string ToString()
        {
            return string.Format("Protocol V2 - Command: '{0}', Data length = {1}",
                                 Command, Data.Count);
        }

        public byte CommandAsByte
        {
            // Converts through ushort and keeps the low byte, so a value of 0x0123 gives 0x23.
            get { return (byte)(ushort)Command; }
        }
    }
}
