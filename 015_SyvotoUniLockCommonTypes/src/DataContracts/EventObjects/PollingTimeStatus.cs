/*
 * Carries two uint timing values, PollTimeMS and ChecktimeMS, for one object and its parent as a
 * poller event payload. It has no ToString override, so it prints its full type name.
 */
using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataContracts.EventObjects
{
    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    public struct PollingTimeStatus : IPollerEventDataContainer
    {
        [DataMember]
        public long OID
        {
            get;
            set;
        }

        [DataMember]
        public uint PollTimeMS
        {
            get;
            set;
        }

        [DataMember]
        public uint ChecktimeMS
        {
            get;
            set;
        }

        [DataMember]
        public long ParentOID
        {
            get;
            set;
        }
    }
}
