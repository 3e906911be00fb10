/*
 * Entity Framework 6 entity for a gateway connector. It holds connection settings
 * (ConnectionMethod, COMPort, ModemSetupOID and polling fields) under an int OID and a Guid, plus
 * the set of efGateways attached to it.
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

    public partial class efGatewayConnectors
    {
        /// <summary>
        /// Starts Gateways as an empty HashSet, so a new connector can take gateways before EF6 has
        /// loaded anything and without a null check.
        /// </summary>
        public efGatewayConnectors()
        {
            this.Gateways = new HashSet<efGateways>();
        }
    
        public Nullable<byte> ConnectionMethod { get; set; }
        public Nullable<byte> COMPort { get; set; }
        /// <summary>
        /// An int?, the same type as efModemSetups.OID; null leaves it unset.
        /// </summary>
        public Nullable<int> ModemSetupOID { get; set; }
        public int OID { get; set; }
        /// <summary>
        /// PollingActive also appears on efGateways, where it is a separate column.
        /// </summary>
        public Nullable<bool> PollingActive { get; set; }
        public Nullable<int> PollingMethod { get; set; }
        public System.Guid Guid { get; set; }
    
        public virtual ICollection<efGateways> Gateways { get; set; }

    }
}
