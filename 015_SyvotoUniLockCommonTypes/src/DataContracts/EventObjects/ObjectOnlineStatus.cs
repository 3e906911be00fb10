/*
 * Online-status snapshot of one object, kept together with its parent and grandparent OIDs, sent
 * as a poller event payload. Both public constructors chain to a private constructor that zeroes
 * the struct and sets the identity, polling flag and ticks. Each public constructor then fills the
 * three status fields, either from an existing IObjectOnlineStatus or from explicit values.
 * Because it is a struct, every copy is independent.
 */
using System;
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types.DataContracts.EventObjects
{
    using Syvoto.UniLock.Common.Types.LiveDataTypes;

    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    public struct ObjectOnlineStatus : IPollerEventDataContainer, IObjectAndParent
    {
        /// <summary>
        /// Create a status structure from an original online status.
        /// </summary>
        /// <param name="onlineStatus">The online status to take data from.</param>
        public ObjectOnlineStatus(long oid, IObjectOnlineStatus onlineStatus, bool isPolled, long ticks, long parentOID, long grandParentOID)
            : this(oid, isPolled, ticks, parentOID, grandParentOID)
        {
            // onlineStatus is read here without a null check, so passing null throws a
            // NullReferenceException.
            this.OnlineStatus = onlineStatus.OnlineStatus;
            this.LastOnlineStatusExplicit = onlineStatus.LastOnlineStatusExplicit;
            this.LastExplicitStatusChange = onlineStatus.LastExplicitStatusChange;
        }

        /// <summary>
        /// Does the same as the constructor above, but takes the three status values directly
        /// instead of reading them from an interface.
        /// </summary>
        public ObjectOnlineStatus(long oid, ULNodeStatus onlineStatus, ULNodeStatus lastOnlineStatusExplicit, DateTime lastExplicitStatusChange, bool isPolled, long ticks, long parentOID, long grandParentOID)
            :this(oid, isPolled, ticks, parentOID, grandParentOID)
        {
            this.OnlineStatus = onlineStatus;
            this.LastOnlineStatusExplicit = lastOnlineStatusExplicit;
            this.LastExplicitStatusChange = lastExplicitStatusChange;
        }

        /// <summary>
        /// The call to this() zero-initializes every backing field first. Older C# rules require
        /// this before auto-property setters can be used inside a struct constructor.
        /// </summary>
        private ObjectOnlineStatus(long oid, bool isPolled, long ticks, long parentOID, long grandParentOID) : this()
        {
            this.ObjectOID = oid;
            this.ParentOID = parentOID;
            this.GrandParentOID = grandParentOID;

            this.IsPolled = isPolled;
            this.Ticks = ticks;
        }
       
        [DataMember]
        public long ObjectOID { get; set; }

        [DataMember]
        public long ParentOID { get; set; }

        [DataMember]
        public long GrandParentOID { get; set; }

        [DataMember]
        public ULNodeStatus OnlineStatus { get; set; }

        /// <summary>
        /// The status last changed with an explicit action.
        /// </summary>
        [DataMember]
        public ULNodeStatus LastOnlineStatusExplicit { get; set; }

        /// <summary>
        /// The time this status last changed with an explicit action.
        /// </summary>
        [DataMember]
        public DateTime LastExplicitStatusChange { get; set; }

        /// <summary>
        /// True if polled, false if received as an event.
        /// </summary>
        [DataMember]
        public bool IsPolled { get; set; }

        /// <summary>
        /// Tick value supplied by the caller. This code never interprets or checks it.
        /// </summary>
        [DataMember]
        public long Ticks { get; set; }

        /// <summary>
        /// Leaves out the parent OIDs and the explicit-status fields. For OID 7, status X, polled
        /// and ticks 100, it gives "OID = 7, OnlineStatus = X, IsPolled = True, Ticks = 100".
        /// </summary>
        public override string ToString()
        {
            return string.Format(
                "OID = {0}, OnlineStatus = {1}, IsPolled = {2}, Ticks = {3}",
                this.ObjectOID,
                this.OnlineStatus, 
                this.IsPolled, 
                this.Ticks);
        }
    }
}
