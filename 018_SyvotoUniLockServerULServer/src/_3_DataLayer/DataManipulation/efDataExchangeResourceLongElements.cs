/*
 * Entity for a numbered, typed, nullable long value that belongs to the resource whose Guid equals
 * DataExchangeResource_GUID.
 */
namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation
{
    using System;

    public class efDataExchangeResourceLongElements
    {
        public System.Guid DataExchangeResource_GUID { get; set; }
        public int Number { get; set; }
        public int Type { get; set; }
        public Nullable<long> Value { get; set; }
        public virtual efDataExchangeResources DataExchangeResources { get; set; }
    }
}
