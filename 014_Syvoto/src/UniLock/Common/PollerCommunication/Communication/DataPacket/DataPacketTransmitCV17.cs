/*
 * Wraps a DataPacketTransmitProtocolV2 inside the CV17 packet type, and nearly every member casts
 * the wrapped object and forwards to it, so the command, data, expected response and retry
 * settings all live there. The relay constructor builds a DataToDataChannel packet around another
 * transmit packet, then derives the expected response and fills the body from that packet. The
 * command-only constructors give everything to the inner object and skip those steps. When a
 * relayed packet is present, it also decides whether a reply is awaited and whether silence is
 * acceptable. Assigning Command sets the delay and encryptability flags again from the new
 * command.
 */
using System;
using System.Collections.Generic;
using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket.Crypto;
using Syvoto.SharedLibrary.Crypto.EncryptionKeys;
using Syvoto.SharedLibrary.Crypto.ProtocolV2;
using Syvoto.SharedLibrary.Time;

namespace Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket
{
    public class DataPacketTransmitCV17 : DataPacketCV17, IDataPacketTransmitProtocolV2
    {
        /// <summary>
        /// Every constructor stores a DataPacketTransmitProtocolV2 here, which is what makes the
        /// unchecked casts throughout the class hold.
        /// </summary>
        private readonly IDataPacketTransmit m_DataPacketTransmit;

        public DataPacketTransmitCV17(IDataPacketTransmit relayPacket, IEncryptionFactory encryptionFactory, DateTime? now = null)
        {
            m_DataPacketTransmit = new DataPacketTransmitProtocolV2(encryptionFactory);
            // The relayed packet must be assigned before SetExpectedResponse_exe and FillData
            // below, because both read it.
            m_DataPacketTransmit.Packet = relayPacket;

            // By default we are relaying data
            Command = CV17Command.DataToDataChannel;
            ((DataPacketTransmitProtocolV2)m_DataPacketTransmit).ChangeKeyGenerator = encryptionFactory.GetChangeKeyGenerator();
            ((DataPacketTransmitProtocolV2)m_DataPacketTransmit).Init(now);

            // This runs after Command is set because it branches on IsRelayCommand; for the relay
            // command it dereferences the relayed packet, so relayPacket must not be null.
            SetExpectedResponse_exe();

            // Must call after setting the command as it depends on the command
            FillData();
        }

        /// <summary>
        /// None of the command-only constructors goes through this class's SetCommand, so its delay
        /// and encryptability adjustments are not applied here, and the command goes straight to
        /// the inner object.
        /// </summary>
        public DataPacketTransmitCV17(ProtocolV2Command command, IEncryptionFactory encryptionFactory, IEnumerable<byte> unencryptedData, DateTime? now)
        {
            m_DataPacketTransmit = new DataPacketTransmitProtocolV2(command, encryptionFactory, unencryptedData, null, now);
        }

        public DataPacketTransmitCV17(ProtocolV2Command command, IEncryptionFactory encryptionFactory, ISecurityV2Data securityData = null)
        {
            m_DataPacketTransmit = new DataPacketTransmitProtocolV2(command, encryptionFactory, securityData);
        }

        public DataPacketTransmitCV17(ProtocolV2Command command, IEncryptionFactory encryptionFactory, DateTime? now = null)
        {
            m_DataPacketTransmit = new DataPacketTransmitProtocolV2(command, encryptionFactory, null, now);
        }

        /// <summary>
        /// replyCommand is handed to the inner object as its sixth argument, with the other
        /// optional slots left null.
        /// </summary>
        public DataPacketTransmitCV17(ProtocolV2Command command, IEncryptionFactory encryptionFactory, DateTime? currentTime, ProtocolV2Command replyCommand)
        {
            m_DataPacketTransmit = new DataPacketTransmitProtocolV2(command, encryptionFactory, null, currentTime, null, replyCommand);
        }

        #region Public Properties
        /// <summary>
        /// This hides the base Command. Because of `as`, the getter yields null when the inner
        /// command is not a CV17Command. The setter goes through SetCommand so the flags follow the
        /// new command.
        /// </summary>
        public new CV17Command Command
        {
            get { return ((DataPacketTransmitProtocolV2)m_DataPacketTransmit).Command as CV17Command; }
            set { SetCommand(value); }
        }

        public ushort NetID
        {
            get { return ((DataPacketTransmitProtocolV2)m_DataPacketTransmit).NetID; }
            set { ((DataPacketTransmitProtocolV2)m_DataPacketTransmit).NetID = value; }
        }

        /// <summary>
        /// The setter replaces the inner object's list outright rather than adding to it.
        /// </summary>
        public override List<byte> Data
        {
            get { return m_DataPacketTransmit.Data; }
            set { ((DataPacketTransmitProtocolV2)m_DataPacketTransmit).Data = value; }
        }

        public List<byte> EncryptedData
        {
            get { return m_DataPacketTransmit.EncryptedData; }
            set { m_DataPacketTransmit.EncryptedData = value; }
        }
        #endregion

        #region IDataPacketTransmit Member(s)
        #region DataPacketTransmitCVxx casting
        public byte RetriesBeforeOffline
        {
            get { return m_DataPacketTransmit.RetriesBeforeOffline; }
            set { m_DataPacketTransmit.RetriesBeforeOffline = value; }
        }

        public IDataPacketTransmit Packet
        {
            get { return m_DataPacketTransmit.Packet; }
            set { m_DataPacketTransmit.Packet = value; }
        }

        public IEncryptionKeys EncryptionKeys
        {
            get { return m_DataPacketTransmit.EncryptionKeys; }
        }
        #endregion

        public ushort RetryDelay
        {
            get { return m_DataPacketTransmit.RetryDelay; }
            set { m_DataPacketTransmit.RetryDelay = value; }
        }

        public CV17Command ExpectedResponse
        {
            // Each read builds a new CV17Command from the inner ProtocolV2 expected response.
            get { return new CV17Command(((DataPacketTransmitProtocolV2)m_DataPacketTransmit).ExpectedResponse); }
        }

        public List<byte> ChangeKeyBytes
        {
            get { return ((DataPacketTransmitProtocolV2)m_DataPacketTransmit).ChangeKeyBytes; }
        }

        public bool IsExpectedResponse(ProtocolV2Command response)
        {
            // The response is wrapped the same way before the comparison, so the result depends on
            // how CV17Command defines equality.
            return ExpectedResponse == new CV17Command(response);
        }

        public override bool IsRelayCommand()
        {
            return DataPacketCV17.IsRelayCommand(Command);
        }

        public override int GetUnencryptedDataLength()
        {
            return m_DataPacketTransmit.GetUnencryptedDataLength();
        }

        public bool HasExpectedResponse()
        {
            // A relay packet with a relayed packet defers to that packet; otherwise any inner
            // expected response other than Unknown counts, including None.
            if (IsRelayCommand() && m_DataPacketTransmit.Packet != null)
            {
                return m_DataPacketTransmit.Packet.HasExpectedResponse();
            }
            return ((DataPacketTransmitProtocolV2)m_DataPacketTransmit).ExpectedResponse != ProtocolV2Command.Unknown;
        }

        public bool RequiresDelayOnNoResponse
        {
            get { return m_DataPacketTransmit.RequiresDelayOnNoResponse; }
        }

        public IEnumerable<byte> ToEnumerable()
        {
            return m_DataPacketTransmit.ToEnumerable();
        }

        public override bool IsEncryptable()
        {
            // The packet is encryptable if either the CV17 command table marks the command so or
            // the inner object already reports it encryptable.
            return DataPacketCV17.IsEncryptable(Command) || m_DataPacketTransmit.IsEncryptable();
        }

        public override string ToString()
        {
            return string.Format("CV17 - Command: '{0}', Data length = {1}", Command, Data.Count);
        }
        #endregion

        #region IAcceptNoResponse Member(s)
        public bool AcceptNoResponse()
        {
            // Unlike HasExpectedResponse, this defers to any non-null Packet, whether or not the
            // command is a relay command.
            if (Packet != null)
            {
                return (Packet).AcceptNoResponse();
            }
            return !HasExpectedResponse();
        }
        #endregion

        #region Protected Methods
        /// <summary>
        /// The command must reach the inner object first, because IsRelayCommand below reads it
        /// back through the Command getter.
        /// </summary>
        protected override void SetCommand(CV17Command value)
        {
            ((DataPacketTransmitProtocolV2)m_DataPacketTransmit).SetCommand(value);

            // This may require a change in the future.
            // Do not need the delay on other than relay strings'
            // At the moment we try straight away, there is no delay.
            if (!IsRelayCommand())
            {
                // turn off the delay logic.
                ((DataPacketTransmitProtocolV2)m_DataPacketTransmit).TransmitData.RequiresDelayOnNoResponse = false;
            }

            // need to set the IsEncryptable logic for this command,
            // this is were the hardcoded types need to be defined.
            ((DataPacketTransmitProtocolV2)m_DataPacketTransmit).SetEncryptable(DataPacketCV17.IsEncryptable(value));
        }

        /// <summary>
        /// Exposed to subclasses so the expected response can be derived again after the command or
        /// the relayed packet changes.
        /// </summary>
        protected void SetExpectedResponse()
        {
            SetExpectedResponse_exe();
        }

        private void SetExpectedResponse_exe()
        {
            // For a relay, the inner expectation becomes DataFromDataChannel when the relayed
            // packet awaits a reply and None when it does not. Packet must be non-null on this
            // path.
            if (IsRelayCommand())
            {
                if (m_DataPacketTransmit.Packet.HasExpectedResponse())
                {
                    ((DataPacketTransmitProtocolV2)m_DataPacketTransmit).ExpectedResponse = CV17Command.DataFromDataChannel;
                }
                else
                {
                    ((DataPacketTransmitProtocolV2)m_DataPacketTransmit).ExpectedResponse = ProtocolV2Command.None;
                }
            }
            else
            {
                ((DataPacketTransmitProtocolV2)m_DataPacketTransmit).SetExpectedResponse();
            }
        }

        /// <summary>
        /// Builds the body in a separate list, copies the receiver unit ID from the relayed packet,
        /// and then installs the list as Data. Packet is captured before and reassigned after that
        /// assignment, so the relayed packet reference ends up as it was, whatever the inner Data
        /// setter does.
        /// </summary>
        private void FillData()
        {
            var data = new List<byte>();
            AddBody(data);
            var tempPacket = this.Packet;
            SetReceiverUnitID();

            Data = data;
            Packet = tempPacket;
        }

        private void SetReceiverUnitID()
        {
            // Only relayed packets that implement IDataPacketControlUnit supply a ReceiverUnitID;
            // for any other packet the inner value is left as it is.
            var dataPacketControlUnt = Packet as IDataPacketControlUnit;
            if (dataPacketControlUnt != null)
            {
                ((DataPacketTransmitProtocolV2)m_DataPacketTransmit).ReceiverUnitID = dataPacketControlUnt.ReceiverUnitID;
            }
        }

        protected void AddBody(List<byte> data)
        {
            // Relay commands get the relayed-string body, and every other command gets the inner
            // object's standard body.
            if (IsRelayCommand())
            {
                ((DataPacketTransmitProtocolV2)m_DataPacketTransmit).FillBodyRelayString(data);
            }
            else
            {
                ((DataPacketTransmitProtocolV2)m_DataPacketTransmit).AddBody(data);
            }
        }
        #endregion
    }
}
