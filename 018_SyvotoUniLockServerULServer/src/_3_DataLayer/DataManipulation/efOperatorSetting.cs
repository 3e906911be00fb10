/*
 * Entity Framework 6 entity for one operator setting, stored per session configuration,
 * WindowNumber and optional InstanceId. Its values are split by type into six child collections of
 * name/value elements, and each element points back through OperatorSettingsId. The class and its
 * element collections are internal, so only this assembly can use them.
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

    internal partial class efOperatorSetting
    {
        /// <summary>
        /// Starts all six element collections as empty HashSets, so values of any type can be added
        /// before the setting is saved.
        /// </summary>
        public efOperatorSetting()
        {
            this.BoolElements = new HashSet<efOperatorSettingsBoolElement>();
            this.DatetimeElements = new HashSet<efOperatorSettingsDatetimeElement>();
            this.OidElements = new HashSet<efOperatorSettingsOidElement>();
            this.StringElements = new HashSet<efOperatorSettingsStringElement>();
            this.DoubleElements = new HashSet<efOperatorSettingsDoubleElement>();
            this.LongElements = new HashSet<efOperatorSettingsLongElement>();
        }
    
        /// <summary>
        /// A long, the type that every element class holds in OperatorSettingsId.
        /// </summary>
        public long Id { get; set; }
        /// <summary>
        /// A long here but an int in efOperatorSessionActiveWindows, so copying a value from here
        /// to there needs an explicit cast, while the other direction converts implicitly.
        /// </summary>
        public long WindowNumber { get; set; }
        /// <summary>
        /// A long?, so a setting can exist without an InstanceId.
        /// </summary>
        public Nullable<long> InstanceId { get; set; }
        /// <summary>
        /// A long, the same type as efOperatorSessionConfigurations.OID.
        /// </summary>
        public long OperatorSessionConfiguration_OID { get; set; }
    
        /// <summary>
        /// Each element collection is internal because its element class is internal.
        /// </summary>
        internal virtual ICollection<efOperatorSettingsBoolElement> BoolElements { get; set; }
        internal virtual ICollection<efOperatorSettingsDatetimeElement> DatetimeElements { get; set; }
        internal virtual ICollection<efOperatorSettingsOidElement> OidElements { get; set; }
        internal virtual ICollection<efOperatorSettingsStringElement> StringElements { get; set; }
        internal virtual ICollection<efOperatorSettingsDoubleElement> DoubleElements { get; set; }
        internal virtual ICollection<efOperatorSettingsLongElement> LongElements { get; set; }
        public virtual efOperatorSessionConfigurations OperatorSessionConfigurations { get; set; }
    }
}
