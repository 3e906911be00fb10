/*
 * Protocol for a locality connection that relays data without any framing or verification of its
 * own. Incoming bytes handed to HandleReceivedData are forwarded unchanged through the base
 * RelayedDataReceived event, outgoing packets pass through as they are, and every step list is
 * empty. Packet builders return null and the classifiers give fixed answers. Events with empty add
 * and remove accessors drop their subscribers, so handlers hooked to them are never called.
 */
using System;
using System.Collections.Generic;

using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket;
using Syvoto.UniLock.Common.PollerCommunication.Communication.LocalityConnection.Protocol;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Protocol;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;

// ReSharper disable once CheckNamespace
namespace Syvoto.UniLock.Common.PollerCommunication.Communication.Locality.Protocol
{
    public class ProtocolLocalityConnectionPassThrough : LocalityConnectionProtocolBase, ILocalityConnectionProtocol, IDataReceiveProtocol, IInvalidResponseTransmitProtocol, IInvalidResponseReceiveProtocol, IPacketAnalyzer
    {
        /// <summary>
        /// Empty accessors: a subscription is accepted but discarded, so this event can never fire.
        /// </summary>
        public event Action<ILiveData> ConnectionInterrupted { add { } remove { } }
        public event Action<IDataPacketReceiver> WaitingForPacketHandling;
        public event Action<IDataPacketReceiver> PacketReceived;
        
        /// <summary>
        /// Returns a new empty list on each call, so there is nothing to verify, connect or
        /// disconnect.
        /// </summary>
        public IEnumerable<IDataPacketTransmit> GetVerificationSteps()
        {
            return new List<IDataPacketTransmit>();
        }

        /// <summary>
        /// Returns the same packet instance, with no relay wrapper added.
        /// </summary>
        public IDataPacketTransmit GetRelayPacket(IDataPacketTransmit localityPacket)
        {
            return localityPacket;
        }

        /// <summary>
        /// Null means there is no check packet; callers must handle a null result, as with the
        /// other packet getters below.
        /// </summary>
        public IDataPacketTransmit GetCheckUnitPacket()
        {
            return null;
        }

        public IEnumerable<IDataPacketTransmit> GetConnectRemoteUnitSteps(ILocality remoteUnit)
        {
            return new List<IDataPacketTransmit>();
        }

        public IEnumerable<ICommunicationStep> GetDisconnectRemoteUnitSteps(ConnectStatus connectionStatus)
        {
            return new List<ICommunicationStep>();
        }

        public void OnWaitingForPacketHandling(IDataPacketReceiver packet)
        {
            WaitingForPacketHandling?.Invoke(packet);
        }

        /// <summary>
        /// Relays to PacketReceived through OnPacketReceived; nothing is raised when there are no
        /// subscribers.
        /// </summary>
        public void OnPacketReceivedLocality(IDataPacketReceiver packet)
        {
            OnPacketReceived(packet);
        }

        public virtual void OnReceiveDataFinishedLocality(string text)
        {
            OnReceiveDataFinished(text);
        }

        /// <summary>
        /// The only inbound data path: all arguments, including localityTime, reach
        /// RelayedDataReceived subscribers unchanged.
        /// </summary>
        public void HandleReceivedData(byte[] bytesReceived, int noOfBytes, ushort elapsedMilliSeconds, DateTime localityTime)
        {
            OnRelayedDataReceived(bytesReceived, noOfBytes, elapsedMilliSeconds, localityTime);
        }

        public event Action<string> ReceiveDataFinished;
        public event Action PacketWithChecksumErrorReceived { add { } remove { } }
        public event Action<IPollerEventDataContainer> PollingResult { add { } remove { } }
        public event Action<ModemResponse> ModemResponseReceived { add { } remove { } }
        public IDataPacketTransmit GetSecurityInfoRequest()
        {
            return null;
        }

        public IDataPacketTransmit GetSetTimePacket(DateTime? dateTime = null)
        {
            return null;
        }

        public IDataPacketTransmit GetSetEncryptionKey()
        {
            return null;
        }

        public IDataPacketTransmit GetSetAccessKey()
        {
            return null;
        }

        /// <summary>
        /// InvalidResponseHandler.HookEvents subscribes to these encryption and busy events; here
        /// the subscriptions are discarded, so they never change that handler's status.
        /// </summary>
        public event Action InvalidTimeframe { add { } remove { } }
        public event Action InvalidBCC { add { } remove { } }
        public event Action InvalidAccessKey { add { } remove { } }
        public event Action InvalidEncryptionKey { add { } remove { } }
        public event Action CV72Busy { add { } remove { } }
        public event Action ValidEncryption { add { } remove { } }
        public event Action UnknownCommand { add { } remove { } }

        /// <summary>
        /// Every received packet counts as expected and as relay data, and none counts as a NACK.
        /// </summary>
        public bool IsPacketExpected(IDataPacketTransmit transmittedPacket, IDataPacketReceiver receivedPacket)
        {
            return true;
        }

        public bool IsRelayPacket(IDataPacket packet)
        {
            return true;
        }

        public bool IsPacketNack(IDataPacket packet)
        {
            return false;
        }

        /// <summary>
        /// IsPacketNack is not virtual, so subclasses change NACK handling by overriding this
        /// method instead.
        /// </summary>
        public virtual bool IsPacketNackAndHandleAsExpected(IDataPacket packet)
        {
            return IsPacketNack(packet);
        }

        /// <summary>
        /// Always false: no packet is treated as belonging to this protocol.
        /// </summary>
        public bool IsPacketsUsingCurrentProtocol(IDataPacketTransmit packet, IDataPacketReceiver receivedPacket)
        {
            return false;
        }

        public bool IsPacketUsingCurrentProtocol(IDataPacket packet)
        {
            return false;
        }
        
        protected void OnPacketReceived(IDataPacketReceiver packet)
        {
            // ReSharper disable once UseNullPropagation
            if (PacketReceived != null)
            {
                PacketReceived(packet);
            }
        }

        protected void OnReceiveDataFinished(string text)
        {
            ReceiveDataFinished?.Invoke(text);
        }
    }
}
