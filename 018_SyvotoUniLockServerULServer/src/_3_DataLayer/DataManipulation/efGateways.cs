/*
 * Entity Framework 6 entity for a gateway. It holds a name and timestamps, a polling schedule,
 * modem and IP connection details, an optional connector, and the control points (KPunkter)
 * attached to it. Most scalar columns are nullable, so readers must handle null for unset values.
 */
namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation
{
    using EntityFramework.Utilities;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    using System.Data.Entity.Validation;

    public partial class efGateways
    {
        /// <summary>
        /// Starts KPunkter as an empty HashSet, so control points can be added to a new gateway
        /// before any load.
        /// </summary>
        public efGateways()
        {
            this.KPunkter = new HashSet<efControlPoints>();
        }
    
        public int OID { get; set; }
        public string Name { get; set; }
        public Nullable<System.DateTime> Created { get; set; }
        public Nullable<System.DateTime> Updated { get; set; }
        public Nullable<bool> PollingActive { get; set; }
        public Nullable<System.DateTime> PollingStartTime { get; set; }
        public Nullable<System.DateTime> PollingEndTime { get; set; }
        /// <summary>
        /// The interval is kept as a DateTime? rather than a TimeSpan, so it is read and written as
        /// a date-time value.
        /// </summary>
        public Nullable<System.DateTime> PollingIntervalTime { get; set; }
        public Nullable<bool> AllDay { get; set; }
        public string ModemPhoneNumber { get; set; }
        public string HostName { get; set; }
        public Nullable<short> IPPort { get; set; }
        public string IPEncryptionKey { get; set; }
        public string Note { get; set; }
        public Nullable<int> CV72Version { get; set; }
        public string ModemRemoteAccessCode { get; set; }
        /// <summary>
        /// An int?, the same type as efGatewayConnectors.OID, and sits alongside the
        /// GatewayConnectors navigation.
        /// </summary>
        public Nullable<int> ConnectionOID { get; set; }
        public System.Guid Guid { get; set; }
    
        public virtual efGatewayConnectors GatewayConnectors { get; set; }
        /// <summary>
        /// Virtual, so EF6 can wrap it in a proxy that loads the control points on first access
        /// when lazy loading is on.
        /// </summary>
        public virtual ICollection<efControlPoints> KPunkter { get; set; }

    }
}
