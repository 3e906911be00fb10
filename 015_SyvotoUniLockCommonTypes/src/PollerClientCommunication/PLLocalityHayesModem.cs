/*
 * Holds the live state of a modem-connected locality. The constructor fills it from
 * ILocalityLiveData, OnPollingResult folds in modem result data, OnUpdateCallStatus tracks the
 * current call, and CopyFrom moves state between instances. Modem result data sets the flag
 * m_CV61DataReceived, and a call that starts opening clears it. LiveRemoteModemType combines that
 * flag with OnlineStatus and the call status to decide RemoteModemType. LiveAccessCodeStatus then
 * forces AccessCodeStatus to Unavailable for any other modem type.
 */
using System;
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects.ResultData;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects.ResultData.Firmware;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Connection;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality.LiveData;

namespace Syvoto.UniLock.Common.Types.PollerClientCommunication
{
    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    public class PLLocalityHayesModem : PLLocality, IPLCallInfo, IPLLocalityCallStatusData, IPLDataTrafficCounters, IPLPingTimes
    {

        public PLLocalityHayesModem(ILocalityLiveData source)
            : base(source)
        {
            // The sub-objects are created before filling, because handlers and CopyFrom_exe call
            // methods on them in place instead of replacing them.
            Init_exe() ;
            Fill_exe(source) ;
        }

        #region Data

        /// <summary>
        /// This field is not a DataMember and CopyFrom_exe does not copy it. A deserialized or
        /// copied instance therefore starts with it false and cannot reach CV61GsmV2 until its own
        /// modem data arrives.
        /// </summary>
        private Boolean m_CV61DataReceived ;
        #endregion

        #region Properties

        [DataMember]
        public Byte Comport { get; private set; }
        [DataMember]
        public String DialNumber { get; private set; }
        /// <summary>
        /// Stays null until a time-polled source is filled or the first call status arrives, so the
        /// code that reads it checks for null.
        /// </summary>
        [DataMember]
        public PLCallInfo CallConnectionInfo { get; private set; }
        public override DetailWindowType ObjectType
        {
            get { return DetailWindowType.LocalityModem; }
        }
        [DataMember]
        public ModemType RemoteModemType { get; private set; }
        [DataMember]
        public EncryptionStatusValue AccessCodeStatus { get; private set; }
        [DataMember]
        public ModemDeviceInformation ModemDeviceInfo { get; private set; }
        [DataMember]
        public GSMModule GsmModuleInfo { get; private set; }

        [DataMember]
        public DataCounters DataCounters { get; private set; }

        [DataMember]
        public Jumpers Jumpers { get; private set; }
        [DataMember]
        public PingTimes PingTimes { get; set; }

        #endregion

        #region Overridden Members

        /// <summary>
        /// A null source clears this object. A source of another PL type updates only the base
        /// part.
        /// </summary>
        public override void CopyFrom(PLBase source)
        {
            if (source != null)
            {
                PLLocalityHayesModem po = source as PLLocalityHayesModem;
                if (po != null)
                {
                    CopyFrom_exe(po);
                }
                base.CopyFrom(source);
            }
            else
                Clear();
        }

        private void CopyFrom_exe(PLLocalityHayesModem lcSource)
        {
            Comport = lcSource.Comport;
            DialNumber = lcSource.DialNumber;
            AccessCodeStatus = lcSource.AccessCodeStatus;
            RemoteModemType = lcSource.RemoteModemType;
            // Copies into the existing sub-objects rather than taking the source's references.
            ModemDeviceInfo.CopyFrom(lcSource.ModemDeviceInfo);
            GsmModuleInfo.CopyFrom(lcSource.GsmModuleInfo);
            DataCounters.CopyFrom(lcSource.DataCounters);
            PingTimes.CopyFrom(lcSource.PingTimes);
            Jumpers.CopyFrom(lcSource.Jumpers);
            // Copied only when this instance already has call info. A null here stays null even if
            // the source has call info.
            CallConnectionInfo?.CopyFrom(lcSource.CallConnectionInfo);
        }

        /// <summary>
        /// For polled objects only
        /// </summary>
        /// <param name="source"></param>
        public override void Fill(ILocalityLiveData source)
        {
            // Base fields are filled first. Fill_exe may then replace CallConnectionInfo with a
            // fresh PLCallInfo when the source is time polled, which drops any call status held so
            // far.
            base.Fill(source);
            Fill_exe(source);
        }

        public override void OnPollingResult(IPollerObjectEventData pollerObjectEventData)
        {
            // Events for other objects are ignored. Each result type is tested on its own, and the
            // base handler runs after the modem handlers.
            if (OID != pollerObjectEventData.OID) return;
            ResultDataModem modem = pollerObjectEventData as ResultDataModem;
            if (modem != null)
            {
                HandleResultDataModem(modem);
            }
            ResultDataModemDataCounters moddc = pollerObjectEventData as ResultDataModemDataCounters;
            if (moddc != null)
            {
                HandleResultDataModemDataCounters(moddc);
            }
            ResultDataEncryptionStatus encryptionStatus = pollerObjectEventData as ResultDataEncryptionStatus;
            if (encryptionStatus != null)
            {
                HandleResultDataEncryptionStatus(encryptionStatus);
            }

            base.OnPollingResult(pollerObjectEventData);
        }

        private void HandleResultDataEncryptionStatus(ResultDataEncryptionStatus encryptionStatus)
        {
            AccessCodeStatus = encryptionStatus.AccessCodeStatus;
        }

        private void HandleResultDataModemDataCounters(ResultDataModemDataCounters dataCounters)
        {
            AccessCodeStatus = dataCounters.AccessCodeStatus;
            ModemDeviceInfo.LastUpdate = DateTime.Now;
            ModemDeviceInfo.UpTime = dataCounters.UpTime;
            ModemDeviceInfo.StartupsCount = dataCounters.StartupsCount;
            ModemDeviceInfo.Code = dataCounters.CodeValue;
            GsmModuleInfo.CopyFrom(dataCounters.GsmModuleInfo);
            DataCounters.CopyFrom(dataCounters.DataCounters);
            Jumpers.Update(dataCounters.JumperValue);
            PingTimes.Update(dataCounters.PingTimeMS);
            // The flag is set before LiveRemoteModemType runs, so this data can promote the type
            // to CV61GsmV2 when the locality is online or the call is opened.
            m_CV61DataReceived = true;
            LiveRemoteModemType();
        }

        private void HandleResultDataModem(ResultDataModem info)
        {
            AccessCodeStatus = info.AccessCodeStatus;
            ModemDeviceInfo.LastUpdate = DateTime.Now;
            ModemDeviceInfo.ProcessorID = info.ProcessorID.ToString();
            ModemDeviceInfo.Software = ULSoftwareVersion.CreateForCV61GsmV2(info.SoftwareNumber, info.SoftwareVersion, info.SoftwareRevision);
            ModemDeviceInfo.Code = info.CodeValue;
            Jumpers.Update(info.JumperValue);
            PingTimes.Update(info.PingTimeMS);
            m_CV61DataReceived = true;
            LiveRemoteModemType();
        }

        /// <summary>
        /// Modtaget kald-forbindelses-information fra Locality.
        /// </summary>
        /// <param name="callInfo">CallInfo</param>
        public virtual void OnUpdateCallStatus(LocalityCallStatus callInfo)
        {
            if (OID != callInfo.OID) return;
            // Computed before the update so it compares against the old values. It is true for the
            // first call status, or when the status or the modem response differs. Only then are
            // the modem type and access code re-evaluated, while NotifyUpdated runs every time.
            Boolean prev = (CallConnectionInfo == null) || ((CallConnectionInfo.CallStatus != callInfo.LastCallStatus) || (CallConnectionInfo.ModemResponse != callInfo.LastModemResponse));
            if (CallConnectionInfo == null)
                CallConnectionInfo = new PLCallInfo(callInfo);
            else
                CallConnectionInfo.UpdateCallInfo(callInfo);
            // A new call opening invalidates earlier modem data. LiveRemoteModemType still keeps
            // CV61GsmV2 while the call is opening.
            if (CallConnectionInfo.CallStatus == ConnectionStatus.ConnectionOpening)
                m_CV61DataReceived = false;
            if (prev)
            {
                LiveRemoteModemType();
                LiveAccessCodeStatus();
            }

            NotifyUpdated();
        }

        #endregion

        #region Methods

        protected override void Init()
        {
            base.Init();
            Init_exe();
        }

        private void Init_exe()
        {
            // Resets the modem sub-objects and AccessCodeStatus. Comport, DialNumber,
            // RemoteModemType, CallConnectionInfo and the data flag keep their values.
            AccessCodeStatus = EncryptionStatusValue.Unknown;
            ModemDeviceInfo = new ModemDeviceInformation();
            GsmModuleInfo = new GSMModule();
            DataCounters = new DataCounters();
            Jumpers = new Jumpers();
            PingTimes = new PingTimes();
        }

        private void Fill_exe(ILocalityLiveData source)
        {
            // A null source leaves every field as it was. SetTimePolledValues runs before
            // SetPollingType so that a newly created PLCallInfo receives the polling type. If the
            // source is not time polled and there is no earlier call info, the polling type is not
            // stored.
            if (source != null)
            {
                AccessCodeStatus = source.AccessCodeStatus;
                SetTimePolledValues(source);
                SetDialNumber(source);
                SetComport(source);
                SetPollingType(source);
            }
        }

        private void SetTimePolledValues(ILocalityLiveData source)
        {
            LDLocalityTimed timePolled = source as LDLocalityTimed;
            if (timePolled != null)
            {
                SetupTimePolled(timePolled.PollingStartTid, timePolled.PollingStopTid, timePolled.PollingPauseTid, timePolled.PollingAllDay,
                    timePolled.NextPlannedPollingTime);
            }
        }

        private void SetPollingType(ILocalityLiveData source)
        {
            if (CallConnectionInfo != null)
                CallConnectionInfo.LocalityPollingType = source.PollingType;
        }

        private void SetComport(ILocalityLiveData source)
        {
            // Only an RS232 connection setup sets the port, and only a phone-modem locality
            // supplies a dial number. Other sources leave the previous values unchanged.
            if (source.Locality.ConnectionSetup is LDLocalityConnectionSetupRS232)
                Comport = ((LDLocalityConnectionSetupRS232)source.Locality.ConnectionSetup).ComPort;
        }

        private void SetDialNumber(ILocalityLiveData source)
        {
            LDLocalityPhoneModem lcModem = source.Locality as LDLocalityPhoneModem;
            if (lcModem != null)
            {
                DialNumber = lcModem.DialNumber;
            }
        }

        private void SetupTimePolled(DateTime pollingStartTid, DateTime pollingStopTid, DateTime breakBetweenCalls, Boolean pollingAllDay, DateTime nextRealPollingTime)
        {
            // The pause arrives as a DateTime and only its ticks are used, so a value whose ticks
            // equal five minutes becomes a five-minute TimeSpan.
            CallConnectionInfo = new PLCallInfo(pollingStartTid, pollingStopTid, TimeSpan.FromTicks(breakBetweenCalls.Ticks), pollingAllDay, nextRealPollingTime);
        }

        /// <summary>
        /// Modemtype er Unknown, hvis det ikke kan bestemmes endnu (gælder f.eks polling time limited og ikke modtaget CV61GsmV2 data endnu)
        /// </summary>
        private void LiveRemoteModemType()
        {
            // Callers reach this after a call status update or after modem result data; modem
            // result data can come before any call status, so the Online branches below treat a
            // missing CallConnectionInfo as no call status.

            ModemType remoteModemType = m_CV61DataReceived ? ModemType.CV61GsmV2 : ModemType.Unknown;
            // Offline or NotPolled forces Unknown, whatever data has been received.
            if ((OnlineStatus == ULNodeStatus.Offline) || (OnlineStatus == ULNodeStatus.NotPolled))
            {
                RemoteModemType = ModemType.Unknown;
                return;
            }
            if (RemoteModemType != remoteModemType)
            {
                // Moving up from any other type needs Online status or an opened call. For
                // example, Unknown with the flag set and OnlineStatus Online becomes CV61GsmV2.
                if ((RemoteModemType != ModemType.CV61GsmV2))
                {
                    if ((OnlineStatus == ULNodeStatus.Online) || (CallConnectionInfo?.CallStatus == ConnectionStatus.ConnectionOpened))
                        RemoteModemType = remoteModemType;
                }
                else
                {
                    // Leaving CV61GsmV2 needs Online status and a call that is not still opening.
                    // While a new call opens, the cleared flag does not yet demote the type. Once
                    // online afterwards without fresh modem data, the type falls to Unknown.
                    if ((OnlineStatus == ULNodeStatus.Online) && (CallConnectionInfo?.CallStatus != ConnectionStatus.ConnectionOpening))
                        RemoteModemType = remoteModemType;
                }
            }
        }

        private void LiveAccessCodeStatus()
        {
            // This only downgrades: for CV61GsmV2, the status set from result data or the source
            // is left as it is.
            if (RemoteModemType != ModemType.CV61GsmV2)
                AccessCodeStatus = EncryptionStatusValue.Unavailable;
        }

        #endregion

    }
}
