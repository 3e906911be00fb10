/*
 * Entity Framework 6 entity for a modem setup: name, created and updated times, an initialization
 * string, an Editable flag, and an optional IP host and port. Its int OID has the same type as
 * efGatewayConnectors.ModemSetupOID.
 */
namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation
{
    using EntityFramework.Utilities;
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    using System.Data.Entity.Validation;

    public partial class efModemSetups
    {
        public int OID { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Created and Updated are non-nullable, so they read DateTime.MinValue until set.
        /// </summary>
        public System.DateTime Created { get; set; }
        public System.DateTime Updated { get; set; }
        public string InitializationString { get; set; }
        public bool Editable { get; set; }
        public string IPHostname { get; set; }
        public Nullable<short> IPPort { get; set; }
    }
}
