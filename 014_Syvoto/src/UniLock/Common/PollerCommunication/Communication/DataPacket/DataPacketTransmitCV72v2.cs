/*
 * Wraps a protocol V2 transmit packet held in m_DataPacketTransmit and forwards nearly every
 * property and call to it, adding CV72v2 command typing and relay handling on top. The public
 * constructors only build the inner packet from a command. The relay path instead sets the inner
 * Packet, the RelayString command, the change-key generator and Init, then the expected response
 * and the body, in that order. SetCommand keeps the inner packet's encryptable flag and
 * delay-on-no-response setting in step with each new command. The expected response and body
 * assembly both branch on IsRelayCommand: relay packets defer to the wrapped packet, and others
 * defer to the inner protocol object.
 */
using System;
using System.Collections.Generic;
using Syvoto.SharedLibrary.Crypto.ProtocolV2;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Time;
using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket.Crypto;

namespace Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket
{
    public class DataPacketTransmitCV72v2 : DataPacketCV72v2, IDataPacketTransmitProtocolV2
    {
        public DataPacketTransmitCV72v2(ProtocolV2Command command, IEncryptionFactory encryptionFactory,
            IEnumerable<byte> unencryptedData, DateTime? now)
        {
            m_DataPacketTransmit = new DataPacketTransmitProtocolV2(command, encryptionFactory, unencryptedData, null, now);
        }


        public DataPacketTransmitCV72v2(ProtocolV2Command command, IEncryptionFactory encryptionFactory, ISecurityV2Data securityData = null)
        {
            m_DataPacketTransmit = new DataPacketTransmitProtocolV2(command, encryptionFactory, securityData);
        }

        public DataPacketTransmitCV72v2(ProtocolV2Command command, IEncryptionFactory encryptionFactory, DateTime? now = null)
        {
            m_DataPacketTransmit = new DataPacketTransmitProtocolV2(command, encryptionFactory, null, now);
        }

        /// <summary>
        /// Passes the time and an explicit reply command to the inner packet's constructor and
        /// leaves its other optional arguments null.
        /// </summary>
        public DataPacketTransmitCV72v2(ProtocolV2Command command, IEncryptionFactory encryptionFactory, DateTime? currentTime, ProtocolV2Command replyCommand)
        {
            m_DataPacketTransmit = new DataPacketTransmitProtocolV2(command, encryptionFactory, null, currentTime, null, replyCommand);
        }

        #region CreateRelayPacket
        /// <summary>
        /// Builds a packet that carries another transmit packet inside a RelayString command;
        /// relayPacket must not be null, because the constructor asks it whether it expects a
        /// response.
        /// </summary>
        public static DataPacketTransmitCV72v2 CreateRelayPacket(IEncryptionFactory encryptionFactory, IDataPacketTransmit relayPacket, DateTime? currentTime = null)
        {
            return new DataPacketTransmitCV72v2(encryptionFactory, relayPacket, currentTime);
        }

        /// <summary>
        /// Packet is assigned before the command so that SetExpectedResponse_exe can consult it,
        /// and Init(now) runs before FillData builds the body from the initialised inner packet.
        /// </summary>
        protected DataPacketTransmitCV72v2(IEncryptionFactory encryptionFactory, IDataPacketTransmit relayPacket, DateTime? now = null)
        {
            m_DataPacketTransmit = new DataPacketTransmitProtocolV2(encryptionFactory);
            m_DataPacketTransmit.Packet = relayPacket;
            // Going through the Command setter runs SetCommand, so the relay command also
            // refreshes the encryptable flag and, being a relay, leaves RequiresDelayOnNoResponse
            // as the inner packet set it.
            Command = CV72v2Command.RelayString;
            m_DataPacketTransmit.ChangeKeyGenerator = encryptionFactory.GetChangeKeyGenerator();
            m_DataPacketTransmit.Init(now);
            SetExpectedResponse_exe();
            FillData();
        }
        #endregion

        #region Command

        /// <summary>
        /// The getter uses an as cast, so it yields null when the inner command is not a
        /// CV72v2Command.
        /// </summary>
        public CV72v2Command Command { get { return GetCommand() as CV72v2Command; } set { SetCommand(value); } }
        #endregion

        #region NetID
        public ushort NetID { get { return m_DataPacketTransmit.NetID; } set { m_DataPacketTransmit.NetID = value; } }
        #endregion

        #region ChangeKeyBytes
        public List<byte> ChangeKeyBytes { get { return m_DataPacketTransmit.ChangeKeyBytes; } }
        #endregion

        #region Data
        public override List<byte> Data { get { return m_DataPacketTransmit.Data; } set { m_DataPacketTransmit.Data = value; } }
        #endregion

        #region EncryptedData
        public List<byte> EncryptedData { get { return m_DataPacketTransmit.EncryptedData; } set { m_DataPacketTransmit.EncryptedData = value; } }
        #endregion

        #region RetriesBeforeOffline
        public byte RetriesBeforeOffline { get { return m_DataPacketTransmit.RetriesBeforeOffline; } set { m_DataPacketTransmit.RetriesBeforeOffline = value; } }
        #endregion

        #region Packet
        public IDataPacketTransmit Packet { get { return m_DataPacketTransmit.Packet; } set { m_DataPacketTransmit.Packet = value; } }
        #endregion

        #region EncryptionKeys
        public Syvoto.SharedLibrary.Crypto.EncryptionKeys.IEncryptionKeys EncryptionKeys { get { return m_DataPacketTransmit.EncryptionKeys; } }
        #endregion

        #region RetryDelay
        public ushort RetryDelay { get { return m_DataPacketTransmit.RetryDelay; } set { m_DataPacketTransmit.RetryDelay = value; } }
        #endregion

        #region ExpectedResponse
        /// <summary>
        /// A new CV72v2Command wrapper is created on every read, so comparisons rely on the type's
        /// equality and not on reference identity.
        /// </summary>
        public CV72v2Command ExpectedResponse { get { return new CV72v2Command(m_DataPacketTransmit.ExpectedResponse); } }
        #endregion

        #region IsRelayCommand
        public override bool IsRelayCommand()
        {
            return IsRelayCommand(Command);
        }
        #endregion

        public override int GetUnencryptedDataLength()
        {
            return m_DataPacketTransmit.GetUnencryptedDataLength();
        }

        #region HasExpectedResponse
        /// <summary>
        /// For a relay packet with a wrapped packet, the wrapped packet decides. Otherwise any
        /// inner expected response other than Unknown counts as expecting a reply.
        /// </summary>
        public bool HasExpectedResponse()
        {
            if (IsRelayCommand() && m_DataPacketTransmit.Packet != null)
            {
                return m_DataPacketTransmit.Packet.HasExpectedResponse();
            }

            return m_DataPacketTransmit.ExpectedResponse != ProtocolV2Command.Unknown;
        }
        #endregion

        public bool AcceptNoResponse()
        {
            return !HasExpectedResponse();
        }

        #region RequiresDelayOnNoResponse
        public bool RequiresDelayOnNoResponse { get { return m_DataPacketTransmit.RequiresDelayOnNoResponse; } }
        #endregion

        #region ToEnumerable
        public IEnumerable<byte> ToEnumerable()
        {
            return m_DataPacketTransmit.ToEnumerable();
        }
        #endregion

        #region IsEncryptable
        public override bool IsEncryptable()
        {
            // The packet is encryptable if either the CV72v2 command rules or the inner packet say
            // so.
            return IsEncryptable(Command) || m_DataPacketTransmit.IsEncryptable();
        }
        #endregion

        #region IsExpectedResponse
        public bool IsExpectedResponse(ProtocolV2Command response)
        {
            // The raw response is wrapped the same way ExpectedResponse is, so both sides of ==
            // are CV72v2Command instances.
            return ExpectedResponse == new CV72v2Command(response);
        }
        #endregion

        /// <summary>
        /// The command is stored first because IsRelayCommand and IsEncryptable both read it back
        /// through GetCommand. Non-relay commands have delay-on-no-response switched off, and relay
        /// commands keep their current setting.
        /// </summary>
        public override void SetCommand(ProtocolV2Command value)
        {
            m_DataPacketTransmit.SetCommand(value);
            if (!IsRelayCommand())
            {
                m_DataPacketTransmit.TransmitData.RequiresDelayOnNoResponse = false;
            }
            m_DataPacketTransmit.SetEncryptable(IsEncryptable());
        }

        protected override ProtocolV2Command GetCommand() { return m_DataPacketTransmit.Command; }

        /// <summary>
        /// Gives derived types access to the private expected-response logic, which the relay
        /// constructor also calls directly.
        /// </summary>
        protected void SetExpectedResponse()
        {
            SetExpectedResponse_exe();
        }

        #region SetExpectedResponse
        /// <summary>
        /// A relay packet expects RelayString back only when the packet it carries expects a reply,
        /// and otherwise None. This dereferences Packet, so a relay packet must have one set.
        /// </summary>
        private void SetExpectedResponse_exe()
        {
            if (IsRelayCommand())
            {
                if (m_DataPacketTransmit.Packet.HasExpectedResponse())
                {
                    m_DataPacketTransmit.ExpectedResponse = CV72v2Command.RelayString;
                }
                else
                {
                    m_DataPacketTransmit.ExpectedResponse = ProtocolV2Command.None;
                }
            }
            else
            {
                m_DataPacketTransmit.SetExpectedResponse();
            }
        }
        #endregion

        #region FillData
        /// <summary>
        /// Builds the body into a fresh list and copies the receiver unit ID from a wrapped
        /// control-unit packet before assigning Data.
        /// </summary>
        public void FillData()
        {
            List<byte> data = new List<byte>();

            AddBody(data);

            IDataPacketControlUnit controlUnitPacket = this.Packet as IDataPacketControlUnit;
            if (controlUnitPacket != null)
            {
                m_DataPacketTransmit.ReceiverUnitID = controlUnitPacket.ReceiverUnitID;
            }
            Data = data;

            Packet = controlUnitPacket as IDataPacketTransmit;
        }
        #endregion

        #region AddBody
        /// <summary>
        /// Relay packets get a relay-string body built from the wrapped packet, and other packets
        /// get the inner packet's normal body.
        /// </summary>
        protected void AddBody(List<byte> data)
        {
            if (IsRelayCommand())
            {
                m_DataPacketTransmit.FillBodyRelayString(data);
            }
            else
            {
                m_DataPacketTransmit.AddBody(data);
            }
        }
        #endregion

        #region Fields

        /// <summary>
        /// Readonly, so the inner packet is fixed at construction and every forwarding member works
        /// on this one instance.
        /// </summary>
        private readonly DataPacketTransmitProtocolV2 m_DataPacketTransmit;

        #endregion
    }
}
