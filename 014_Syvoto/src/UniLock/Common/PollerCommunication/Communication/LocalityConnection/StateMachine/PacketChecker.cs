/*
 * Decides whether a received packet answers the packet currently being transmitted on the context.
 * The transmitted packet may wrap inner packets through its Packet property. GetPacketForProtocol
 * walks that chain to find the layer a given protocol recognizes. The first protocol with a
 * matching layer supplies the analyzer from the context's Factory that judges replies. The three
 * public checks return false when no transmit is in progress. IsPacketExpected also accepts NACK
 * replies recognized by the locality connection, locality or control unit protocol.
 */
using System.Linq;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Protocol;

namespace Syvoto.UniLock.Common.PollerCommunication.Communication.LocalityConnection.StateMachine
{
    public class PacketChecker
    {
        /// <summary>
        /// TransmittedPacket and Factory are read through the context on every call, so results
        /// always reflect the packet current at call time.
        /// </summary>
        private readonly ICommunicationContext m_CommunicationContext;

        public PacketChecker(ICommunicationContext communicationContext)
        {
            m_CommunicationContext = communicationContext;
        }

        /// <summary>
        /// Returns false when nothing is transmitting or no analyzer matches. Otherwise the
        /// analyzer decides first, and the NACK checks are consulted only if it rejects the packet.
        /// The result is logged either way.
        /// </summary>
        public bool IsPacketExpected(IDataPacketReceiver receivedPacket)
        {
            if (!m_CommunicationContext.IsTransmitInProgress)
                return false;

            var protocol = GetPacketAnalyzer();
            if (protocol == null)
                return false;

            // GetTransmittedPacket finds only control unit, locality or locality connection
            // layers. For the two firmware analyzers it returns null here.
            var isExpected = protocol.IsPacketExpected(GetTransmittedPacket(), receivedPacket);
            if (!isExpected)
                isExpected = IsPacketNackAndHandleAsExpected(receivedPacket);

            DebugInfo.AddMethodInfo("Expected: " + isExpected.ToString());

            return isExpected;
        }

        /// <summary>
        /// Same guards as IsPacketExpected. A trace warning is written only when the analyzer
        /// reports failure.
        /// </summary>
        public bool IsCommunicationFailed(IDataPacketReceiver receivedPacket)
        {
            if (!m_CommunicationContext.IsTransmitInProgress)
                return false;

            var protocol = GetPacketAnalyzer();
            if (protocol == null)
                return false;

            var isFailed = protocol.IsCommunicationFailed(receivedPacket);

            if (isFailed)
                SyvotoTrace.Tracer.TraceWarningWithMethodInfo(string.Format("Communication failed:{0}", receivedPacket));

            return isFailed;
        }

        /// <summary>
        /// Relay packets are judged by the control unit protocol against the control unit layer.
        /// All others are judged by the locality connection protocol against the locality
        /// connection layer.
        /// </summary>
        public bool IsPacketFromExpectedUnit(IDataPacketReceiver receivedPacket)
        {
            if (!m_CommunicationContext.IsTransmitInProgress)
                return false;

            bool isFromExpected;
            if (IsRelayPacket())
            {
                isFromExpected = IsPacketFromExpectedControlUnit(receivedPacket);
            }
            else
            {
                isFromExpected = IsPacketUsingLocalityConnectionProtocol(receivedPacket);
            }

            return isFromExpected;
        }

        public string GetTransmitPacketAsString()
        {
            var text = "Transmitted package is null";

            if (m_CommunicationContext != null && m_CommunicationContext.TransmittedPacket != null)
            {
                text = m_CommunicationContext.TransmittedPacket.ToString();
            }

            return text;
        }

        /// <summary>
        /// Uses the same order as the first three branches of GetPacketAnalyzer, so for those
        /// protocols the analyzer and the packet come from the same layer.
        /// </summary>
        private IDataPacketTransmit GetTransmittedPacket()
        {
            if (IsTransmittedPacketToControlUnit())
            {
                return GetControlUnitPacket();
            }
            else if (IsTransmittedPacketToLocality())
            {
                return GetLocalityPacket();
            }
            else if (IsTransmittedPacketToLocalityConnection())
            {
                return GetLocalityConnectionPacket();
            }

            return null;
        }

        /// <summary>
        /// The order sets priority when several protocols recognize layers of the chain. Example: a
        /// packet with both a control unit layer and a locality layer is judged by the control unit
        /// protocol.
        /// </summary>
        private IPacketAnalyzer GetPacketAnalyzer()
        {
            if (IsTransmittedPacketToControlUnit())
            {
                return m_CommunicationContext.Factory.GetControlUnitProtocol();
            }
            else if (IsTransmittedPacketToLocality())
            {
                return m_CommunicationContext.Factory.GetLocalityProtocol();
            }
            else if (IsTransmittedPacketToLocalityConnection())
            {
                return m_CommunicationContext.Factory.GetLocalityConnectionProtocol();
            }
            else if (IsTransmittedPacketToLocalityFirmware())
            {
                return m_CommunicationContext.Factory.GetLocalityFirmwareProtocol();
            }
            else if (IsTransmittedPacketToLocalityConnectionFirmware())
            {
                return m_CommunicationContext.Factory.GetLocalityConnectionFirmwareProtocol();
            }

            return null;
        }

        private bool IsTransmittedPacketToControlUnit()
        {
            return (GetControlUnitPacket() != null);
        }

        private bool IsTransmittedPacketToLocality()
        {
            return (GetLocalityPacket() != null);
        }

        private bool IsTransmittedPacketToLocalityConnection()
        {
            return (GetLocalityConnectionPacket() != null);
        }

        private bool IsTransmittedPacketToLocalityFirmware()
        {
            return (GetLocalityFirmwarePacket() != null);
        }

        private bool IsTransmittedPacketToLocalityConnectionFirmware()
        {
            // Uses the locality connection firmware protocol for the packet lookup.
            return (GetPacketForProtocol(m_CommunicationContext.Factory.GetLocalityConnectionFirmwareProtocol()) != null);
        }

        /// <summary>
        /// The || operators stop at the first protocol that accepts the packet, so later protocols
        /// are not asked.
        /// </summary>
        private bool IsPacketNackAndHandleAsExpected(IDataPacketReceiver receivedPacket)
        {
            return IsLocalityConnectionNackAndHandleAsExpected(receivedPacket) ||
                   IsLocalityPacketNackAndHandleAsExpected(receivedPacket) ||
                   IsControlPointPacketNackAndHandledAsExpected(receivedPacket);
        }

        private bool IsControlPointPacketNackAndHandledAsExpected(IDataPacketReceiver receivedPacket)
        {
            return m_CommunicationContext.Factory.GetControlUnitProtocol().IsPacketNackFromUnit(GetTransmittedPacket(), receivedPacket);
        }

        private bool IsLocalityConnectionNackAndHandleAsExpected(IDataPacketReceiver receivedPacket)
        {
            return m_CommunicationContext.Factory.GetLocalityConnectionProtocol().IsPacketNackAndHandleAsExpected(receivedPacket);
        }

        private bool IsLocalityPacketNackAndHandleAsExpected(IDataPacketReceiver receivedPacket)
        {
            return m_CommunicationContext.Factory.GetLocalityProtocol().IsPacketNackAndHandleAsExpected(receivedPacket);
        }

        /// <summary>
        /// The transmit counts as relay if either the locality connection or the locality protocol
        /// reports its own layer as a relay packet.
        /// </summary>
        private bool IsRelayPacket()
        {
            return (IsLocalityConnectionRelayPacket() || IsLocalityRelayPacket());
        }

        private bool IsLocalityConnectionRelayPacket()
        {
            return m_CommunicationContext.Factory.GetLocalityConnectionProtocol().IsRelayPacket(GetLocalityConnectionPacket());
        }

        private bool IsLocalityRelayPacket()
        {
            return m_CommunicationContext.Factory.GetLocalityProtocol().IsRelayPacket(GetLocalityPacket());
        }

        private bool IsPacketUsingLocalityConnectionProtocol(IDataPacketReceiver receivedPacket)
        {
            return m_CommunicationContext.Factory.GetLocalityConnectionProtocol().IsPacketsUsingCurrentProtocol(GetLocalityConnectionPacket(), receivedPacket);
        }

        private bool IsPacketUsingLocalityProtocol(IDataPacketReceiver receivedPacket)
        {
            return m_CommunicationContext.Factory.GetLocalityProtocol().IsPacketsUsingCurrentProtocol(GetLocalityPacket(), receivedPacket);
        }

        private bool IsPacketFromExpectedControlUnit(IDataPacketReceiver receivedPacket)
        {
            return m_CommunicationContext.Factory.GetControlUnitProtocol().IsPacketFromExpectedUnit(GetControlUnitPacket(), receivedPacket);
        }

        /// <summary>
        /// Renders the whole transmitted packet as a hex string of its bytes, or fixed text when
        /// there is none.
        /// </summary>
        protected string GetTransmitPacketAsHex()
        {
            var text = "Transmitted package is null";

            if (m_CommunicationContext?.TransmittedPacket != null)
            {
                text = m_CommunicationContext.TransmittedPacket.ToEnumerable().ToArray().ToHexString();
            }

            return text;
        }

        private IDataPacketTransmit GetControlUnitPacket()
        {
            return GetPacketForProtocol(m_CommunicationContext.Factory.GetControlUnitProtocol());
        }

        private IDataPacketTransmit GetLocalityPacket()
        {
            return GetPacketForProtocol(m_CommunicationContext.Factory.GetLocalityProtocol());
        }

        private IDataPacketTransmit GetLocalityFirmwarePacket()
        {
            return GetPacketForProtocol(m_CommunicationContext.Factory.GetLocalityFirmwareProtocol());
        }

        private IDataPacketTransmit GetLocalityConnectionPacket()
        {
            return GetPacketForProtocol(m_CommunicationContext.Factory.GetLocalityConnectionProtocol());
        }

        /// <summary>
        /// Example: chain A→B→C where the protocol recognizes B but not C. At A there is no match,
        /// so the walk moves to B (depth 1). B matches and C does not, so B is returned. If both B
        /// and C matched, C would be returned without looking further. If nothing matches, the walk
        /// reaches the end of the chain and returns null.
        /// </summary>
        private IDataPacketTransmit GetPacketForProtocol(IPacketAnalyzer protocol)
        {
            var depth = 0;
            var packet = m_CommunicationContext.TransmittedPacket;
            while (packet != null)
            {
                if (protocol.IsPacketUsingCurrentProtocol(packet))
                {
                    if (!protocol.IsPacketUsingCurrentProtocol(packet.Packet))
                    {
                        break;
                    }
                    else
                    {
                        packet = packet.Packet;
                        break;
                    }
                }
                packet = packet.Packet;
                depth++;
                // After ten steps inward the walk stops, writes a warning, and returns the packet
                // reached at that point.
                if (depth >= 10)
                {
                    SyvotoTrace.Tracer.TraceWarningWithMethodInfo(string.Format("Depth way too deep: {0}", depth));
                    break;
                }
            }

            return packet;
        }
    }
}
