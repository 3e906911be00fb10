using System;
using Syvoto.SharedLibrary.Crypto.ProtocolV2;
using Syvoto.SharedLibrary.Time;
using Syvoto.UniLock.Common.Types.DataContracts;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Connection;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;

namespace Syvoto.UniLock.Common.Types.LiveDataTypes.Locality.LiveData
{
    /// <summary>
    /// Abstract class for live objects
    /// </summary>
    public abstract class LiveDataBase : ILiveData, ILDBaseType, IUniLockObject, IUnitWithSecurity
    {
        /// <summary>
        /// Gets oid of object
        /// </summary>
        public long OID
        {
            // The value comes from the subclass, so it can change whenever the subclass's backing
            // data changes.
            get
            {
                return GetOID();
            }
        }

        /// <summary>
        /// Gets or sets name of object
        /// </summary>
        public string Name
        {
            get
            {
                return GetName();
            }
            set
            {
                SetName(value);
            }
        }

        /// <summary>
        /// Gets or sets online status of object
        /// </summary>
        public IObjectOnlineStatus OnlineStatus { get; set; }

        /// <summary>
        /// Gets or sets number of retry calls
        /// </summary>
        public byte NumberOfRetryCalls { get; set; }

        /// <summary>
        /// Gets or sets max number of retry calls
        /// </summary>
        public byte MaxNumbersOfRetryCalls { get; set; }

        /// <summary>
        /// Gets or sets seconds between retry calls
        /// </summary>
        public byte SecondsBetweenRetries { get; set; }

        /// <summary>
        /// Gets or sets connection status
        /// </summary>
        public ConnectionStatus ConnectStatus { get; set; }

        /// <summary>
        /// Gets if polling is active
        /// </summary>
        public bool PollingAktiv
        {
            get
            {
                return GetPollingAktiv();
            }
        }

        /// <summary>
        /// Gets or sets number of successful calls
        /// </summary>
        public ushort NumberOfSuccessfulCalls { get; set; }

        /// <summary>
        /// Gets or sets number of failed calls
        /// </summary>
        public ushort NumberOfFailedCalls { get; set; }

        /// <summary>
        /// Gets or sets number of disconnections
        /// </summary>
        public ushort NumberOfDisconnections { get; set; }

        /// <summary>
        /// Gets or sets access code status
        /// </summary>
        public EncryptionStatusValue AccessCodeStatus { get; set; }

        /// <summary>
        /// Gets or sets encryption key status
        /// </summary>
        public EncryptionStatusValue EncryptionKeyStatus { get; set; }

        /// <summary>
        /// Gets security properties
        /// </summary>
        public abstract ISecurity Security { get; }

        /// <summary>
        /// Gets or sets time controller
        /// </summary>
        public ITimeController TimeController
        {
            // The time controller is created on first read, so this never returns null even if
            // nothing was assigned.
            get
            {
                if (m_TimeController == null)
                {
                    m_TimeController = new TimeController();
                }

                return m_TimeController;
            }

            // The new controller is also handed to OnlineStatus, so both objects read the same
            // clock. OnlineStatus must already exist, which the constructor ensures.
            set
            {
                m_TimeController = value;
                OnlineStatus.TimeController = m_TimeController;
            }
        }

        /// <summary>
        /// Gets or sets last modem response
        /// </summary>
        public ModemResponse LastModemResponse { get; set; }

        /// <summary>
        /// Time controller
        /// </summary>
        protected ITimeController m_TimeController;

        /// <summary>
        /// Gets oid of live object
        /// </summary>
        /// <returns>oid</returns>
        protected abstract long GetOID();

        /// <summary>
        /// Gets name of live object
        /// </summary>
        /// <returns>name of object</returns>
        protected abstract string GetName();

        /// <summary>
        /// Sets name of live object
        /// </summary>
        /// <param name="name">name of object</param>
        protected abstract void SetName(string name);

        /// <summary>
        /// Gets value of polling active
        /// </summary>
        /// <returns>polling active</returns>
        protected abstract bool GetPollingAktiv();

        /// <summary>
        /// Initialize object
        /// </summary>
        protected LiveDataBase()
        {
            // This runs in the base constructor, before any subclass constructor body. Subclass
            // state is therefore not yet set up when these defaults are assigned.
            Init_exe();
        }

        /// <summary>
        /// Initialize object
        /// </summary>
        private void Init_exe()
        {
            // OnlineStatus is created first because the TimeController read on the next line
            // creates the default controller and shares it with OnlineStatus.
            OnlineStatus = new LDObjectOnlineStatus();
            OnlineStatus.TimeController = TimeController;
            SecondsBetweenRetries = 10;
            // A maximum of 0 means a failed open never counts as a retry.
            // HandleFailedToOpenConnection then only resets the retry counter.
            MaxNumbersOfRetryCalls = 0;
            NumberOfRetryCalls = 0;
            NumberOfSuccessfulCalls = 0;
            NumberOfDisconnections = 0;
            NumberOfFailedCalls = 0;
            AccessCodeStatus = EncryptionStatusValue.Unknown;
            EncryptionKeyStatus = EncryptionStatusValue.Unknown;
        }

        /// <summary>
        /// Fills live object with data
        /// </summary>
        /// <param name="source">source</param>
        public virtual void Fill(ILiveData source)
        {
            // A null source is ignored and leaves this object unchanged.
            if (source != null)
            {
                ConnectStatus = source.ConnectStatus;
                // Only the online value is copied. The OnlineStatus object itself is kept, so its
                // time controller stays the same.
                OnlineStatus.OnlineStatus = source.OnlineStatus.OnlineStatus;

                // Key and access-code status are copied only when the source carries encryption
                // data. Otherwise the current values stay.
                if (source is IEncryptionUnitLiveData)
                {
                    AccessCodeStatus = ((IEncryptionUnitLiveData)source).AccessCodeStatus;
                    EncryptionKeyStatus = ((IEncryptionUnitLiveData)source).EncryptionKeyStatus;
                }
            }
        }

        /// <summary>
        /// Gets if wrong key has been used
        /// </summary>
        /// <returns>true if ok</returns>
        public bool IsEncryptionValid()
        {
            // Unknown and No both count as valid here. Only an explicit Wrong on either status
            // makes this false.
            return (EncryptionKeyStatus != EncryptionStatusValue.Wrong && AccessCodeStatus != EncryptionStatusValue.Wrong);
        }

        /// <summary>
        /// Handle failed open connection
        /// </summary>
        /// <param name="now">now</param>
        public virtual void HandleFailedToOpenConnection(DateTime now)
        {
            // The failure is counted whether or not a retry follows.
            NumberOfFailedCalls++;
            // Example: with a maximum of 3, failures one to three raise the retry count to 3. The
            // fourth failure resets the count to 0 and the cycle starts again.
            if (NumberOfRetryCalls < MaxNumbersOfRetryCalls)
            {
                lock (this)
                {
                    ConnectStatus = ConnectionStatus.ConnectionFailed;
                    NumberOfRetryCalls++;
                }
            }
            else
            {
                ResetRetryCalls();
            }
        }

        /// <summary>
        /// Gets if live device is online or offline
        /// </summary>
        /// <returns>true if online</returns>
        public bool IsOnline()
        {
            return OnlineStatus.OnlineStatus == ULNodeStatus.Online;
        }

        /// <summary>
        /// Gets if live device is offline
        /// </summary>
        /// <returns>true if offline</returns>
        public bool IsOffline()
        {
            return OnlineStatus.OnlineStatus == ULNodeStatus.Offline;
        }

        /// <summary>
        /// Gets if explicit status of live device is offline
        /// </summary>
        /// <returns>true if offline</returns>
        public bool IsExplicitStatusOffline()
        {
            return OnlineStatus.OnlineStatusExplicit == ULNodeStatus.Offline;
        }

        /// <summary>
        /// Resets retry call fields
        /// </summary>
        protected virtual void ResetRetryCalls()
        {
            // The lock on this object matches the lock used when the retry count is raised.
            lock (this)
            {
                NumberOfRetryCalls = 0;
            }
        }

        /// <summary>
        /// Clears call statistic fields
        /// </summary>
        public void ClearCallStatistics()
        {
            // Only the call statistics are cleared. The retry count and connection state are left
            // as they are.
            NumberOfDisconnections = NumberOfFailedCalls = NumberOfSuccessfulCalls = 0;
        }

        /// <summary>
        /// Sets object to online
        /// </summary>
        public virtual void SetOnline()
        {
            // Each call counts one more successful call. It does not reset the retry counter.
            ConnectStatus = ConnectionStatus.ConnectionOpened;
            NumberOfSuccessfulCalls++;
            OnlineStatus.OnlineStatus = ULNodeStatus.Online;
        }

        /// <summary>
        /// Gets if connection is opened
        /// </summary>
        /// <returns>true if opened</returns>
        public bool IsConnectionOpened()
        {
            return ConnectStatus == ConnectionStatus.ConnectionOpened;
        }

        /// <summary>
        /// Updates with valid encryption
        /// </summary>
        public void UpdateValidEncryptionStatus()
        {
            // Both statuses are recomputed from the current Security. A value of Wrong or Unknown
            // is replaced by Yes or No.
            EncryptionKeyStatus = GetEncryptionKeyStatus();
            AccessCodeStatus = GetAccessCodeStatus();
        }

        /// <summary>
        /// Gets encryption key status
        /// </summary>
        /// <returns>encryption key status</returns>
        protected EncryptionStatusValue GetEncryptionKeyStatus()
        {
            var encryptionKeyStatus = EncryptionStatusValue.No;
            // No Security object counts as No, not Unknown.
            if (Security != null && Security.HasEncryptionCode())
            {
                encryptionKeyStatus = EncryptionStatusValue.Yes;
            }

            return encryptionKeyStatus;
        }

        /// <summary>
        /// Gets access code status
        /// </summary>
        /// <returns>access code status value</returns>
        protected EncryptionStatusValue GetAccessCodeStatus()
        {
            var accessCodeStatus = EncryptionStatusValue.No;

            if (Security != null && Security.HasAccessCode())
            {
                accessCodeStatus = EncryptionStatusValue.Yes;               
            }

            return accessCodeStatus;
        }
    }
}
