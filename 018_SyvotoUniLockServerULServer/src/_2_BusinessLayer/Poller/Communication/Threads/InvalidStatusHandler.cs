/*
 * Records LS10 security failures on encryption unit live data and, for localities, reports them to
 * clients. A key mismatch or reply security error marks the encryption key invalid, and an access
 * code mismatch marks the access code invalid. Nothing here sets either flag back to valid.
 * SendInfoToClients sends call status, a polling event and IP info only when one flag is invalid,
 * so a later unrelated status still reports a flag left invalid earlier.
 */
using Syvoto.UniLock.Common.PollerCommunication.ClientMessaging;
using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality.LiveData;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Threads
{
    public class InvalidStatusHandler
    {
        private readonly IStatusSender m_StatusSender;

        public InvalidStatusHandler(IStatusSender statusSender)
        {
            m_StatusSender = statusSender;
        }

        public void Handle(IEncryptionUnitLiveData liveData, CommunicationStatus status)
        {
            if (status == CommunicationStatus.LS10_EnKeyMisMatch || status == CommunicationStatus.LS10_ReplySecurityError)
            {
                SetInvalidEncryptionKey(liveData);
            }

            if (status == CommunicationStatus.LS10_AccessCodeMisMatch)
            {
                SetInvalidAccessCode(liveData);
            }

            // Non-locality units get their flags set, but nothing is sent to clients.
            if (liveData is ILocalityLiveData)
            {
                SendInfoToClients((ILocalityLiveData) liveData);
            }
        }

        public void SendInfoToClients(ILocalityLiveData liveData)
        {
            PollerEventNumber pollingEventNumber = GetPollingEventNumber(liveData);

            if (pollingEventNumber == PollerEventNumber.NONE)
            {
                return;
            }

            m_StatusSender.SendCallStatus(liveData);
            // The third argument is true when the locality is OFFLINE; the fourth is the OID of
            // its connection setup.
            m_StatusSender.SendPollingEvent(pollingEventNumber, liveData.OID, liveData.OnlineStatus.OnlineStatus == ULNodeStatus.OFFLINE, liveData.Locality.ConnectionSetup.OID);
            m_StatusSender.SendLocalityIPInfo(liveData);
        }

        private PollerEventNumber GetPollingEventNumber(IEncryptionUnitLiveData liveData)
        {
            PollerEventNumber result = PollerEventNumber.NONE;

            // The access code is checked first, so when both are invalid clients get only
            // INVALID_ACCESS_CODE.
            if (liveData.AccessCodeStatus == EncryptionStatusValue.invalid)
            {
                result = PollerEventNumber.INVALID_ACCESS_CODE;
            }
            else if (liveData.EncryptionKeyStatus == EncryptionStatusValue.invalid)
            {
                result = PollerEventNumber.INVALID_ENCRYPTION_KEY;
            }

            return result;
        }

        private void SetInvalidEncryptionKey(IEncryptionUnitLiveData liveData)
        {
            liveData.EncryptionKeyStatus = EncryptionStatusValue.invalid;
        }

        private void SetInvalidAccessCode(IEncryptionUnitLiveData liveData)
        {
            liveData.AccessCodeStatus = EncryptionStatusValue.invalid;
        }
    }
}
