/*
 * Holds one polling status as a data contract of seven serialized members: a polling action,
 * checking and polling flags with their last-checked and last-polled strings, an offline flag and
 * an OID. Clear sets the default state and the parameterless constructor uses it. CopyFrom and
 * CopyFromConditional fill an instance from another, and both fall back to Clear when the source
 * is null.
 */
using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.PollerClientCommunication
{
    [KnownType(typeof(PLPollingStatus))]
    [DataContractAttribute(Namespace = "http://vendor.example/datacontracts/2010/02/03")]
    public class PLPollingStatus : Syvoto.SharedLibrary.Interfaces.ICopyable<PLPollingStatus> 
    {
        #region Constructors

        /// <summary>
        /// Starts from the Clear state, so the strings are empty rather than null and OID is 0.
        /// </summary>
        public PLPollingStatus()
        {
            Clear();
        }

        /// <summary>
        /// A null argument gives the same state as the parameterless constructor.
        /// </summary>
        public PLPollingStatus(PLPollingStatus pollingStatus)
        {
            CopyFrom(pollingStatus);
        }
        #endregion
        #region properties

        [DataMember]
        public string PollingAction
        {
            get;
            set;
        }

        [DataMember]
        public bool Checking
        {
            get;
            set;
        }

        [DataMember]
        public string LastChecked
        {
            get;
            set;
        }

        [DataMember]
        public bool Polling
        {
            get;
            set;
        }

        [DataMember]
        public string LastPolled
        {
            get;
            set;
        }

        [DataMember]
        public bool LastPolledIsOffLine
        {
            get;
            set;
        }

        [DataMember]
        public long OID
        {
            get;
            set;
        }

        #endregion
        #region methods

        public void Clear()
        {
            PollingAction = string.Empty;           
            Checking  = false;
            LastChecked = string.Empty;
            Polling = false;
            LastPolled = string.Empty;
            LastPolledIsOffLine = false;
            OID = 0;
        }

        public void CopyFrom(PLPollingStatus source)
        {
            if (source == null)
            {
                Clear();
                return;
            }
            PollingAction = source .PollingAction;
            Checking = source.Checking;
            LastChecked = source.LastChecked;
            Polling  = source.Polling;
            LastPolled = source.LastPolled;
            LastPolledIsOffLine = source.LastPolledIsOffLine;
            OID = source.OID;
        }

        public void CopyFromConditional(PLPollingStatus source,Types.DataContracts.Enums.UniLockObjectType type)
        {
            if (source == null)
            {
                Clear();
                return;
            }
            // PollingAction is taken even when the type check below fails.
            PollingAction  = source.PollingAction;
            // Copies the rest only when UniLockOID.GetTypeFromOID of the source OID equals type;
            // otherwise this instance keeps its own values.
            if (UniLockOID.GetTypeFromOID(source.OID)==type)
            {
                Checking = source.Checking;
                // With source Checking false, Checking becomes false but LastChecked keeps its
                // earlier value; Polling treats LastPolled and LastPolledIsOffLine the same way.
                if (source.Checking)
                {
                    LastChecked = source.LastChecked;
                }
                Polling = source.Polling;
                if (source.Polling)
                {
                    LastPolled = source.LastPolled;
                    LastPolledIsOffLine = source.LastPolledIsOffLine;
                }
                OID = source.OID;
            }
        }
        #endregion
    }
}
