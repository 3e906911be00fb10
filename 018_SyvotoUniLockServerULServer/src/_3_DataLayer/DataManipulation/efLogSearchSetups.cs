/*
 * Entity Framework 6 entity for a named log search setup with a Type code. It belongs to an
 * operator session configuration and holds its efLogSearchParameters.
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

    public partial class efLogSearchSetups
    {
        /// <summary>
        /// Starts LogSearchParameters as an empty HashSet, so parameters can be added to a new
        /// setup before it is saved.
        /// </summary>
        public efLogSearchSetups()
        {
            this.LogSearchParameters = new HashSet<efLogSearchParameters>();
        }
    
        /// <summary>
        /// A long, the same type as efOperatorSessionConfigurations.OID.
        /// </summary>
        public long OperatorSessionConfiguration_OID { get; set; }
        public int OID { get; set; }
        public int Type { get; set; }
        public string Name { get; set; }
    
        public virtual ICollection<efLogSearchParameters> LogSearchParameters { get; set; }
        public virtual efOperatorSessionConfigurations OperatorSessionConfigurations { get; set; }

    }
}
