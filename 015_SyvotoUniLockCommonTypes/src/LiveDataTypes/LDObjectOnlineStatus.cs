/*
 * Tracks a node's current online status together with the latest explicit status (Online or
 * Offline) and the explicit status before it. Setting OnlineStatus stamps LastStatusChange and
 * feeds the private OnlineStatusExplicit setter. That setter moves only on an explicit, different
 * value, shifting the old value into LastOnlineStatusExplicit. Timestamps come from a replaceable
 * ITimeController, and a flag raised during deserialization stops replayed setters from restamping
 * LastExplicitStatusChange.
 */
using System;
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.SharedLibrary.Time;

namespace Syvoto.UniLock.Common.Types.LiveDataTypes
{
    [Serializable]
    [DataContract(Namespace = UniLockDataVersion.XmlNameSpace)]
    public class LDObjectOnlineStatus : IObjectOnlineStatus
    {
        private ULNodeStatus m_OnlineStatus;
        private ULNodeStatus m_OnlineStatusExplicit;
        private ULNodeStatus m_LastOnlineStatusExplicit;
        private ITimeController m_TimeController;
        [NonSerialized]
        private bool m_Deserializing;

        #region Constructors

        public LDObjectOnlineStatus()
        {
            OnlineStatus = ULNodeStatus.Unknown;
            m_OnlineStatusExplicit = ULNodeStatus.Unknown;
            m_LastOnlineStatusExplicit = ULNodeStatus.Unknown;
        }

        /// <summary>
        /// Assigning OnlineStatus first also runs the explicit setter; the two following
        /// assignments then apply the source's explicit values, skipping any that are not Online or
        /// Offline.
        /// </summary>
        public LDObjectOnlineStatus(IObjectOnlineStatus other)
        {
            OnlineStatus = other.OnlineStatus;
            OnlineStatusExplicit = other.OnlineStatusExplicit;
            LastOnlineStatusExplicit = other.LastOnlineStatusExplicit;
        }

        #endregion

        #region Public Properties

        [DataMember]
        public ULNodeStatus OnlineStatus
        {
            get
            {
                return m_OnlineStatus;
            }
            set
            {
                m_OnlineStatus = value;
                OnlineStatusExplicit = value;
                LastStatusChange = TimeController.GetCurrentUtcTime();
            }
        }

        [DataMember]
        public ULNodeStatus OnlineStatusExplicit
        {
            get
            {
                return m_OnlineStatusExplicit;
            }
            private set
            {
                // Example: with explicit Online, an incoming Unknown is ignored. An incoming
                // Offline makes Last Online and explicit Offline and sets the timestamp. A second
                // Offline changes nothing.
                if (m_OnlineStatusExplicit != value && ValueIsExplicit(value))
                {
                    LastOnlineStatusExplicit = m_OnlineStatusExplicit;
                    m_OnlineStatusExplicit = value;
                    if (!m_Deserializing)
                    {
                        LastExplicitStatusChange = TimeController.GetCurrentUtcTime();
                    }
                }
            }
        }

        [DataMember]
        public ULNodeStatus LastOnlineStatusExplicit
        {
            get
            {
                return m_LastOnlineStatusExplicit;
            }
            private set
            {
                // Non-explicit values are dropped, so once set this holds only Online or Offline.
                if (ValueIsExplicit(value))
                {
                    m_LastOnlineStatusExplicit = value;
                }
            }
        }

        [DataMember]
        public DateTime LastExplicitStatusChange { get; private set; }

        /// <summary>
        /// Creates a default TimeController lazily when none was assigned; callers can assign
        /// another controller to control the clock.
        /// </summary>
        public ITimeController TimeController
        {
            get
            {
                if (m_TimeController == null)
                {
                    m_TimeController = new TimeController();
                }

                return m_TimeController;
            }
            set
            {
                m_TimeController = value;
            }
        }

        /// <summary>
        /// Not a DataMember, so serialization does not carry it; it updates on every OnlineStatus
        /// assignment, even one with an unchanged value.
        /// </summary>
        public DateTime LastStatusChange { get; private set; }

        #endregion

        #region Public Methods

        /// <summary>
        /// Writes the fields directly, bypassing the setters, so neither timestamp changes and the
        /// explicit-value filter does not block the Unknown reset.
        /// </summary>
        public void Clear()
        {
            m_OnlineStatus = ULNodeStatus.Unknown;
            m_OnlineStatusExplicit = ULNodeStatus.Unknown;
            m_LastOnlineStatusExplicit = ULNodeStatus.Unknown;
        }

        public override string ToString()
        {
            return String.Format("Status: {0}, Explicit: {1}, Last Explicit: {2}", OnlineStatus, OnlineStatusExplicit, LastOnlineStatusExplicit);
        }

        #endregion

        #region Private Methods

        private bool ValueIsExplicit(ULNodeStatus value)
        {
            return value == ULNodeStatus.Online || value == ULNodeStatus.Offline;
        }

        [OnDeserializing]
        private void OnDeserializingMethod(StreamingContext context)
        {
            m_Deserializing = true;
        }

        [OnDeserialized]
        private void OnDeserializedMethod(StreamingContext context)
        {
            m_Deserializing = false;
        }

        #endregion
    }
}
