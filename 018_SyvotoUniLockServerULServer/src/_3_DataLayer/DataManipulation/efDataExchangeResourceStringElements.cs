/*
 * Holds one string element of a data-exchange resource as an Entity Framework 6 entity. It has a
 * Number, a Type code and a text Value, and is tied to its parent by DataExchangeResource_GUID and
 * the DataExchangeResources navigation.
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

    public partial class efDataExchangeResourceStringElements
    {
        public System.Guid DataExchangeResource_GUID { get; set; }
        public int Number { get; set; }
        public int Type { get; set; }
        public string Value { get; set; }
    
        /// <summary>
        /// Virtual, so EF6 can override it in a runtime proxy and load the parent on first access
        /// when lazy loading is on.
        /// </summary>
        public virtual efDataExchangeResources DataExchangeResources { get; set; }
    }
}
