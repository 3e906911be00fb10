namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Locality.Protocol
{
    using System;
    using System.Collections.Generic;

    using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket;
    using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket.Crypto;
    using Syvoto.UniLock.Common.PollerCommunication.Communication.Locality.Protocol;
    using Syvoto.UniLock.Common.PollerCommunication.Communication.Protocol;
    using Syvoto.UniLock.Common.Types.PollerClientCommunication;

    /// <summary>
    /// The protocol CV1.0 for locality unit.
    /// Extends <see cref="ProtocolLocalityBase"/> and implements all protocol interfaces.
    /// </summary>
    /// <seealso cref="ProtocolLocalityBase" />
    /// <seealso cref="ILocalityProtocol" />
    public class ProtocolCV10 : ProtocolLocalityBase, ILocalityProtocol, ILocalityTransmitProtocol, IInvalidResponseTransmitProtocol, ILocalityReceiveProtocol, IDataReceiveProtocol, IInvalidResponseReceiveProtocol, IPacketAnalyzer
    {
        #region Constructors

        public ProtocolCV10(IEncryptionFactory encryptionFactory, ILiveData liveData) : base(encryptionFactory, liveData)
        {
        }

        #endregion Constructors

        #region Public Methods

        /// <summary>
        /// Gets the set time <see cref="IDataPacketTransmit"/> packet.
        /// </summary>
        /// <param name="dateTime">The date time.</param>
        /// <returns>
        /// <see cref="IDataPacketTransmit"/> packet with set time data
        /// </returns>
        public override IDataPacketTransmit GetSetTimePacket(DateTime? dateTime = null)
        {
            return null;
        }

        /// <summary>
        /// CV1.0 has no check request of its own (as it has no set-time packet), so no check packet is sent.
        /// </summary>
        public IDataPacketTransmit GetCheckUnitPacket()
        {
            return null;
        }

        /// <summary>
        /// Gets the relay packet.
        /// </summary>
        /// <param name="controlUnitPacket">The control unit packet.</param>
        /// <returns>
        /// <see cref="IDataPacketTransmit" /> packet to relay to control unit
        /// </returns>
        public IDataPacketTransmit GetRelayPacket(IDataPacketTransmit controlUnitPacket)
        {
            // The control-unit packet is relayed unchanged: the same instance is returned, with no
            // locality wrapping added.
            return controlUnitPacket;
        }

        /// <summary>
        /// Iterator method, so nothing runs until enumeration; the sequence is always empty, so
        /// CV1.0 yields no verification packets.
        /// </summary>
        public IEnumerable<IDataPacketTransmit> GetVerificationSteps()
        {
            foreach (var step in new List<IDataPacketTransmit>())
            {
                yield return step;
            }
        }

        /// <summary>
        /// Determines whether the packets have the expected relation.
        /// </summary>
        /// <param name="transmittedPacket">The transmitted packet.</param>
        /// <param name="receivedPacket">The received packet.</param>
        /// <returns>
        ///   <c>true</c> if relation between packets are expected; otherwise, (for example no response after transmission timeout) <c>false</c>.
        /// </returns>
        public override bool IsPacketExpected(IDataPacketTransmit transmittedPacket, IDataPacketReceiver receivedPacket)
        {
            // Replies to relayed packets are matched against transmissions using the LS1.0 rules
            // rather than CV-specific ones.
            return ProtocolLS10.IsExpected(transmittedPacket, receivedPacket);
        }

        /// <summary>
        /// Determines whether packet is a relay packet.
        /// </summary>
        /// <param name="packet">The packet.</param>
        /// <returns>
        ///   <c>true</c> if is relay packet; otherwise, <c>false</c>.
        /// </returns>
        public bool IsRelayPacket(IDataPacket packet)
        {
            return false;
        }

        /// <summary>
        /// Determines whether packet is a Not Acknowledged packet to locality poller.
        /// </summary>
        /// <param name="packet">The packet.</param>
        /// <returns>
        ///   <c>true</c> if is negative acknowledged to locality packet; otherwise, <c>false</c>.
        /// </returns>
        public bool IsPacketNack(IDataPacket packet)
        {
            // NACK detection is delegated to LS1.0, the same rules used for the expected-reply and
            // protocol checks.
            return ProtocolLS10.IsNack(packet);
        }

        /// <summary>
        /// Determines whether packet is a locality negative acknowledged packet and handles it for expected packet.
        /// </summary>
        /// <param name="packet">The packet.</param>
        /// <returns>
        ///   <c>true</c> if is negative acknowledged(CV7.2v3+) and handles it for expected packet; otherwise, <c>false</c>.
        /// </returns>
        public override bool IsPacketNackAndHandleAsExpected(IDataPacket packet)
        {
            // Every LS1.0 NACK counts as handled for the expected packet; no extra state is
            // changed here.
            return IsPacketNack(packet);
        }

        /// <summary>
        /// Determines whether packets are using current protocol.
        /// </summary>
        /// <param name="transmittedPacket">The transmitted packet.</param>
        /// <param name="receivedPacket">The received packet.</param>
        /// <returns>
        ///   <c>true</c> if packets are in using current protocol; otherwise, <c>false</c>.
        /// </returns>
        public bool IsPacketsUsingCurrentProtocol(IDataPacketTransmit transmittedPacket, IDataPacketReceiver receivedPacket)
        {
            // The pair check here and the single-packet check below both use LS1.0, so they agree
            // on what counts as current.
            return ProtocolLS10.IsCurrentProtocol(transmittedPacket, receivedPacket);
        }

        /// <summary>
        /// Determines whether packet is uses current protocol.
        /// </summary>
        /// <param name="packet">The packet.</param>
        /// <returns>
        ///   <c>true</c> if packet is using current protocol; otherwise, <c>false</c>.
        /// </returns>
        public bool IsPacketUsingCurrentProtocol(IDataPacket packet)
        {
            return ProtocolLS10.IsCurrentProtocol(packet);
        }

        public override void HandleReceivedData(byte[] bytesReceived, int noOfBytes, ushort elapsedMilliseconds, DateTime localityTime)
        {
            // Base handling runs first, so the base class has processed the data before relay
            // subscribers receive the same bytes.
            base.HandleReceivedData(bytesReceived, noOfBytes, elapsedMilliseconds, localityTime);

            // Every received chunk is also reported as relayed data; localityTime is not passed
            // on.
            base.RaiseRelayedDataReceived(bytesReceived, noOfBytes, elapsedMilliseconds);
        }

        #endregion Public Methods

        #region Protected Methods

        /// <summary>
        /// Determines whether the packet is Nack.
        /// </summary>
        /// <param name="packet">The packet.</param>
        /// <returns>
        ///   <c>true</c> if is nack packet; otherwise, <c>false</c>.
        /// </returns>
        protected override bool IsNack(IDataPacket packet)
        {
            // The base-class NACK check never matches for CV1.0; LS1.0 NACKs are recognized
            // through IsPacketNack instead.
            return false;
        }

        /// <summary>
        /// Determines whether the packet is valid.
        /// </summary>
        /// <param name="packet">The packet.</param>
        /// <returns>
        /// true if is valid packet; otherwise, false.
        /// </returns>
        protected override bool IsPacketValid(IDataPacketReceiver packet)
        {
            return true;
        }

        #endregion Protected Methods
    }
}
