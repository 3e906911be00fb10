/*
 * Abstract base for polled objects that adds a polling method and a per-process sequence number to
 * PLBase. The number comes from a static counter each time Init_exe runs, and ToString prints it
 * ahead of the name and OID.
 */
using System;
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Types.LiveDataTypes;

namespace Syvoto.UniLock.Common.Types.PollerClientCommunication
{
    #region KnownTypes
    [KnownType(typeof(IFullSoftware))]
    [KnownType(typeof(FullSoftwareType))]
    [KnownType(typeof(PLPollerObject))]
    [KnownType(typeof(PLControlPoint))]
    [KnownType(typeof(PLLocality))]
    [KnownType(typeof(PLLocalityCV10))]
    [KnownType(typeof(PLLocalityHayesModem))]
    [KnownType(typeof(PLLocalityCV72))]
    [KnownType(typeof(PLLocalityCV12))]	
    #endregion

    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]

    public abstract class PLPollerObject : PLBase, IPLPollerObjectData
    {

        #region Constructor

        protected PLPollerObject(PLPollerObject orig)
            : base(orig)
        {
            Init_exe();
            // The fresh number and the Continuous default are set first, then the original's
            // polling method replaces the default.
            if (orig != null)
                PollingMethod = orig.PollingMethod;
        }

        protected PLPollerObject(PollingMethod pollingMethod, Int64 oid, String name)
            : base((oid), name)
        {
            Init_exe();
            PollingMethod = pollingMethod;
        }
        #endregion

        #region Data
        /// <summary>
        /// Shared by all instances in the process. Each constructor call and each Init takes the
        /// next value, so the numbers follow creation order rather than object identity.
        /// </summary>
        private static UInt32 m_InternalCounter = 0;
        /// <summary>
        /// Serialized, so a received object shows the sender's number. CopyFrom does not transfer
        /// it, and the copy constructor assigns a fresh one.
        /// </summary>
        [DataMember]
        private UInt32 m_InternalNo;
        #endregion

        #region Properties
        [DataMember]
        public PollingMethod PollingMethod { get; set; }

        public Boolean IsTimePolled { get { return PollingMethod == PollingMethod.TimeLimited; } }
        public Boolean IsContinuousPolled { get { return PollingMethod == PollingMethod.Continuous; } }
        #endregion

        #region Overridden Base class members

        protected override void Init()
        {
            base.Init();
            Init_exe();
        }

        private void Init_exe()
        {
            m_InternalCounter++;
            m_InternalNo = m_InternalCounter;
            // Every Init resets the method to Continuous, discarding a TimeLimited setting.
            PollingMethod = Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingMethod.Continuous;
        }

        public virtual DetailWindowType ObjectType
        {
            get
            {
                return DetailWindowType.Unknown;
            }
        }

        public virtual void OnPollingResult(IPollerObjectEventData pollerObjectEventData)
        {
            if (this.OID != pollerObjectEventData.OID) return; // Not a part of this object
            base.OnPollingResult(pollerObjectEventData);
        }


        public override void CopyFrom(PLBase source)
        {
            if (source != null)
            {
                if (source is PLPollerObject)
                {
                    PollingMethod = ((PLPollerObject)source).PollingMethod;
                }
                base.CopyFrom(source); // Basisklasse
            }
            else
                Clear();
        }


        public void Fill(LDBaseType source, PollingMethod pollingMetod)
        {
            // The polling method is stored even when the source is null; only the base fill is
            // skipped.
            PollingMethod = pollingMetod;
            if (source != null)
                base.Fill(source);
        }

        public override string ToString()
        {
            // For example, number 7, name Gate and OID 42 give "7: Gate(42) - " followed by the
            // base text.
            return string.Format("{0}: {1}({2}) - {3}", m_InternalNo, Name, OID, base.ToString());
        }

        #endregion
    }
}
