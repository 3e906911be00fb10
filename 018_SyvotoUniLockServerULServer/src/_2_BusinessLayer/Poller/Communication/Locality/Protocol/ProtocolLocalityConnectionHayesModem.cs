/*
 * ProtocolCV17 feeds the raw bytes relayed by the unit into HandleReceivedData, which walks them
 * one by one through a three-state header sequence and a shared byte buffer. Bytes that come
 * before a CR LF sync are relayed at once as unhandled data. Bytes after the sync build a frame
 * that is either parsed as a Hayes reply or relayed onward. A parsed reply raises the modem
 * response, packet received and data finished events. Handling a reply or a non-text byte returns
 * the parser to hunt mode with an empty buffer, and callers can force that with
 * StartSearchingForNewPacket.
 */
using System;
using System.Collections.Generic;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket;
using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket.Crypto;
using Syvoto.UniLock.Common.PollerCommunication.Communication.DialupUnit;
using Syvoto.UniLock.Common.PollerCommunication.Communication.LocalityConnection.Protocol;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Locality.Protocol;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Protocol;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Locality.Protocol
{
    /// <summary>
    /// Parses relayed bytes for Hayes modem replies framed by CR LF. In hunt mode it looks for CR
    /// then LF. In data mode it collects bytes until a complete modem response is recognised, or
    /// until a closing CR LF or a byte that no reply holds shows they are none. Bytes that are not
    /// part of a reply are relayed onward.
    /// </summary>
    public class ProtocolLocalityConnectionHayesModem : ProtocolHayesModem, ILocalityConnectionProtocol, IDataReceiveProtocol, IInvalidResponseTransmitProtocol, IInvalidResponseReceiveProtocol, IPacketAnalyzer
    {
        /// <summary>
        /// Bytes of the current frame, starting with the CR LF sync once one is found; it is locked
        /// while bytes are added or cleared.
        /// </summary>
        private readonly List<byte> m_ReceivedData;
        /// <summary>
        /// HeaderHigh waits for CR, HeaderLow waits for LF, and Data means the sync is complete.
        /// </summary>
        protected HeaderSequenceType m_HeaderSequence;
        /// <summary>
        /// Count of bytes in the frame so far; it is 2 right after the sync characters are seeded.
        /// </summary>
        private int m_StringLength;

        public ProtocolLocalityConnectionHayesModem(IEncryptionFactory encryptionFactory, ILiveData liveData)
            : base(encryptionFactory, liveData)
        {
            m_ReceivedData = new List<byte>();
        }

        public System.Collections.Generic.IEnumerable<IDataPacketTransmit> GetConnectRemoteUnitSteps(ILocality remoteUnit)
        {
            // Yields the initialization command first, then the dial command.
            yield return GetInitalizationCommand();
            yield return GetDialCommand(remoteUnit as ILocalityPhoneModem);
        }

        public void OnWaitingForPacketHandling(IDataPacketReceiver packet)
        {
            RaiseWaitingForPacketHandling(packet);
        }

        public void OnPacketReceivedLocality(IDataPacketReceiver packet)
        {
            StartSearchingForNewPacket();
            RaisePacketReceived(packet);
        }

        public void OnReceiveDataFinishedLocality(string text)
        {
            RaiseReceiveDataFinished(text);
        }

        public override void HandleReceivedData(byte[] bytesReceived, int noOfBytes, ushort elapsedMilliseconds, DateTime localityTime)
        {
            int unhandledDataStart = 0;
            // The base receives the whole chunk first, with zero elapsed time and
            // DateTime.MinValue, before the byte scan starts.
            base.HandleReceivedData(bytesReceived, noOfBytes, 0, DateTime.MinValue);

            // Example: in hunt mode, the chunk A B CR LF moves the header to HeaderLow at the CR,
            // and the LF completes the sync. CheckForUnhandledData then relays A B, and
            // unhandledDataStart moves past the LF.
            for (var index = 0; index < noOfBytes; index++)
            {
                byte databyte = bytesReceived[index];

                if (IsInHuntMode())
                {
                    LookForPackageSync(databyte);
                    CheckForUnhandledData(bytesReceived, elapsedMilliseconds, localityTime, index, unhandledDataStart);
                    if (m_HeaderSequence == HeaderSequenceType.HeaderSequenceTypeData)
                    {
                        // Moves past the sync bytes so the final relay does not send them again;
                        // they are now held in the buffer.
                        unhandledDataStart = index + 1;
                    }
                }
                else
                {
                    HandleByteInDataMode(databyte);
                    // Data-mode bytes are kept in the buffer and relayed or parsed from there, so
                    // they are left out of the final relay.
                    unhandledDataStart = index + 1;
                }
                // Runs after every byte, so a reply is handled as soon as the buffer forms one,
                // before the relay check can pass those bytes on.
                CheckAndHandleReceivedData();
                RelayDataOfNoModemResponse(databyte, elapsedMilliseconds, localityTime);
            }
            // Relays whatever is left from unhandledDataStart to the chunk end, such as hunt bytes
            // with no sync after them. A trailing CR is relayed too but leaves the header at
            // HeaderLow, so an LF in the next chunk still completes the sync.
            RelayUnhandledData(bytesReceived, elapsedMilliseconds, localityTime, unhandledDataStart, noOfBytes);
        }

        protected void LookForPackageSync(byte databyte)
        {
            // In HeaderLow a further CR keeps waiting for LF, so CR CR LF also syncs, while any
            // other byte restarts the search. In Data this method does nothing.
            switch (m_HeaderSequence)
            {
                case HeaderSequenceType.HeaderSequenceTypeHeaderHigh:
                    if (databyte == 0x0d)
                    {
                        PackageSyncHighReceived();
                    }
                    break;
                case HeaderSequenceType.HeaderSequenceTypeHeaderLow:
                    if (databyte == 0x0a)
                    {
                        PackageSyncLowReceived();
                    }
                    else if (databyte != 0x0d)
                    {
                        StartSearchingForNewPacket();
                    }
                    break;
            }
        }

        private void PackageSyncHighReceived()
        {
            m_HeaderSequence = HeaderSequenceType.HeaderSequenceTypeHeaderLow;
        }

        private void PackageSyncLowReceived()
        {
            DebugInfo.GetMethodInfo();
            // The buffer is seeded with the CR LF just read, so the reply parser sees the frame
            // from its leading CR LF.
            GotoDataMode();
            m_HeaderSequence = HeaderSequenceType.HeaderSequenceTypeData;
            AddSyncChars();
        }

        /// <summary>
        /// Appends without clearing, so it relies on the buffer being empty;
        /// StartSearchingForNewPacket and HandleCRLFReceived clear it first.
        /// </summary>
        private void AddSyncChars()
        {
            m_ReceivedData.Add(0x0d);
            m_ReceivedData.Add(0x0a);
            m_StringLength = 2;
        }

        private void HandleByteInDataMode(byte databyte)
        {
            lock (m_ReceivedData)
            {
                m_ReceivedData.Add(databyte);
                ++m_StringLength;
                // At four bytes, a blank line shows as CR LF CR LF, and CheckForCRLF cuts it back
                // to the seed. Blank lines therefore never grow the frame, and they are not
                // relayed, because the count check in RelayDataOfNoModemResponse then sees only 2
                // bytes.
                if (m_StringLength == 4)
                {
                    CheckForCRLF();
                }
            }
        }

        private void CheckAndHandleReceivedData()
        {
            // Because this check runs after every byte, the reply is taken from the first buffer
            // prefix that the parser accepts.
            if (HayesCommandSetParser.IsHayesModemResponse(m_ReceivedData.ToArray()))
            {
                HandleModemResponse(m_ReceivedData.ToArray());
            }
        }

        private void RelayDataOfNoModemResponse(byte databyte, ushort elapsedMilliseconds, DateTime localityTime)
        {
            if (IsInHuntMode())
            {
                return;
            }
            // A frame closed by CR LF that is no reply is relayed without that CR LF, which may open
            // the next reply; a byte outside text ends the frame and is relayed with it.
            var count = m_ReceivedData.Count;
            // Example: a buffer CR LF A B C CR LF that is no reply relays CR LF A B C and keeps CR
            // LF as the new seed. The count of more than 2 keeps a bare seed from being relayed.
            if (databyte == 0x0a && count > 2 && m_ReceivedData[count - 2] == 0x0d)
            {
                var data = m_ReceivedData.GetRange(0, count - 2).ToArray();
                HandleCRLFReceived();
                RaiseRelayedDataReceived(data, data.Length, elapsedMilliseconds, localityTime);
            }
            else if ((databyte < 0x20 && databyte != 0x0d && databyte != 0x0a) || databyte > 0x7e)
            {
                var data = m_ReceivedData.ToArray();
                StartSearchingForNewPacket();
                RaiseRelayedDataReceived(data, data.Length, elapsedMilliseconds, localityTime);
            }
        }

        private void CheckForCRLF()
        {
            if (m_ReceivedData.Count == 4)
            {
                // Indexes 2 and 3 are the two bytes that follow the seeded CR LF.
                if (m_ReceivedData[2] == 13 && m_ReceivedData[3] == 10)
                {
                    HandleCRLFReceived();
                }
            }
        }

        private void HandleCRLFReceived()
        {
            ResetData();
            AddSyncChars();
        }

        /// <summary>
        /// Called by HandleModemResponse, by RelayDataOfNoModemResponse on a non-text byte, by
        /// LookForPackageSync on a broken sync, and by ProtocolCV17 after each packet it receives.
        /// </summary>
        public void StartSearchingForNewPacket()
        {
            m_HeaderSequence = HeaderSequenceType.HeaderSequenceTypeHeaderHigh;
            GotoHuntMode();
            ResetData();
        }

        private void ResetData()
        {
            DebugInfo.GetMethodInfo();
            lock (m_ReceivedData)
            {
                m_ReceivedData.Clear();
                m_StringLength = 0;
            }
        }

        private void HandleModemResponse(byte[] relayData)
        {
            // The buffer is parsed as an ANSI string, and the receive packet is built from the
            // parsed response before the parser is reset.
            var response = HayesCommandSetParser.ParseResponse(relayData.ToAnsiString());
            DebugInfo.GetMethodInfo(response.ToString());
            var packet = ProtocolHayesModem.GetHayesModemPacketForReceive(response);
            // The parser returns to hunt mode with an empty buffer before any event is raised, so
            // handlers and later bytes start a fresh search. The events then follow in the order
            // modem response, packet received, data finished.
            StartSearchingForNewPacket();
            RaiseModemResponseReceived(response);
            RaisePacketReceived(packet);
            SignalDataFinished(packet);
        }

        private void CheckForUnhandledData(byte[] bytesReceived, ushort elapsedMilliseconds, DateTime localityTime, int dataCount, int unhandledDataStart)
        {
            // When the header has just become Data, dataCount is the index of the LF, so bytes
            // from unhandledDataStart up to but not including dataCount - 1 are relayed. This
            // leaves out the CR and the LF of the sync.
            if (m_HeaderSequence == HeaderSequenceType.HeaderSequenceTypeData)
            {
                var unhandledDataEnd = (dataCount - 1);
                RelayUnhandledData(bytesReceived, elapsedMilliseconds, localityTime, unhandledDataStart, unhandledDataEnd);
            }
        }

        private void RelayUnhandledData(byte[] bytesReceived, ushort elapsedMilliseconds, DateTime localityTime, int unhandledDataStart, int handledDataStart)
        {
            // handledDataStart is the exclusive end of the range, so an empty or reversed range
            // relays nothing.
            if (handledDataStart > unhandledDataStart)
            {
                var unhandledDataEnd = handledDataStart;
                var data = GetRelayedData(bytesReceived, unhandledDataStart, unhandledDataEnd);

                if (data.Count > 0)
                {
                    RaiseRelayedDataReceived(data.ToArray(), data.Count, elapsedMilliseconds, localityTime);
                }
            }
        }

        private List<byte> GetRelayedData(byte[] bytesReceived, int unhandledDataStart, int unhandledDataEnd)
        {
            // The whole chunk is copied before the range is taken, and the range must lie within
            // bytesReceived.
            var tempData = new List<byte>(bytesReceived);
            var relayData = new List<byte>(tempData.GetRange(unhandledDataStart, unhandledDataEnd - unhandledDataStart));
            return relayData;
        }
    }
}
