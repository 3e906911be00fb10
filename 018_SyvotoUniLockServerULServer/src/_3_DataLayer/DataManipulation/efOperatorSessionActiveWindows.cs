/*
 * Entity Framework 6 entity that records an active window of an operator session configuration:
 * its WindowNumber, InstanceId and a byte Priority.
 */
namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation
{
    using EntityFramework.Utilities;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    using System.Data.Entity.Validation;

    public partial class efOperatorSessionActiveWindows
    {
        /// <summary>
        /// A long, the same type as efOperatorSessionConfigurations.OID.
        /// </summary>
        public long OperatorSessionConfiguration_OID { get; set; }
        /// <summary>
        /// A byte, so values run from 0 to 255.
        /// </summary>
        public byte Priority { get; set; }
        public int WindowNumber { get; set; }
        public long InstanceId { get; set; }
    
        public virtual efOperatorSessionConfigurations OperatorSessionConfigurations { get; set; }
    }
}
