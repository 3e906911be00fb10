/*
 * Entity Framework 6 entity for one DateTime value of an operator setting. The value is named by
 * ObjectName and ValueName and points back through OperatorSettingsId.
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

    internal partial class efOperatorSettingsDatetimeElement
    {
        public long OperatorSettingsId { get; set; }
        public string ObjectName { get; set; }
        public string ValueName { get; set; }
        /// <summary>
        /// Non-nullable, so an unset value reads DateTime.MinValue rather than null.
        /// </summary>
        public System.DateTime Value { get; set; }
    
        internal virtual efOperatorSetting OperatorSetting { get; set; }
    }
}
