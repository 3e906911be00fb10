/*
 * Reports that an object of a given type has changed state, as a poller event payload made of
 * public fields.
 */
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types.DataContracts.EventObjects
{
    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    public struct ObjectChanged : IPollerEventDataContainer
    {
        /// <summary>
        /// Zero means "no valid OID". A default-constructed struct has OID 0, so it starts out
        /// equal to this value.
        /// </summary>
        public const uint OIDNotvalid = 0;

        [DataMember]
        public long OID;

        [DataMember]
        public UniLockObjectType ObjectType;

        [DataMember]
        public ObjectChangedEvent ObjectState;

        public override string ToString()
        {
            // Produces, for example, "X '42' is Y" when ObjectType formats as X, OID is 42 and
            // ObjectState formats as Y.
            return string.Format("{0} '{1}' is {2}", this.ObjectType, this.OID, this.ObjectState); 
        }
    }
}
