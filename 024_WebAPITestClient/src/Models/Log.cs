/*
 * Shapes a log entry as the service sends it: a description plus typed lists of object references,
 * flags, times, numbers and strings, each element tagged by its own type enum. Most members are
 * nullable, so an absent value can be told apart from a zero or false.
 */
using System;
using System.Collections.Generic;

namespace WebAPITestClient.Models
{
    /// <summary>
    /// A log entry as the service's logging endpoints and hubs send it.
    /// </summary>
    public class Log
    {
        /// <summary>
        /// TimeStamp alone is not nullable, so a missing time becomes DateTime's default rather
        /// than null.
        /// </summary>
        public long? Id { get; set; }
        public DateTime TimeStamp { get; set; }
        public WebAPILogCategory? Category { get; set; }
        public WebAPILogType? Type { get; set; }
        public bool? IsAlarm { get; set; }
        public LogDescription Description { get; set; }
        public List<LogObjectReferenceElement> ObjectReferences { get; set; }
        public List<LogBoolElement> Bools { get; set; }
        public List<LogDateTimeElement> DateTimes { get; set; }
        public List<LogNumberElement> Numbers { get; set; }
        public List<LogStringElement> Strings { get; set; }
    }

    public class LogDescription
    {
        public string Action { get; set; }
        public string Info { get; set; }
        public string Where { get; set; }
        public string Who { get; set; }
    }

    /// <summary>
    /// Points at a service object by Guid and object type only. Unlike ObjectReference, it carries
    /// no name.
    /// </summary>
    public class LogObjectReference
    {
        public Guid? Guid { get; set; }
        public WebAPIUniLockObjectType? ObjectType { get; set; }
    }

    public class LogObjectReferenceElement
    {
        public WebAPILogObjectReferenceType? Type { get; set; }
        public LogObjectReference Value { get; set; }
    }

    public class LogBoolElement
    {
        public WebAPILogBoolType? Type { get; set; }
        public bool? Value { get; set; }
    }

    public class LogDateTimeElement
    {
        public WebAPILogDateTimeType? Type { get; set; }
        public DateTime? Value { get; set; }
    }

    public class LogNumberElement
    {
        public WebAPILogNumberType? Type { get; set; }
        public long? Value { get; set; }
    }

    public class LogStringElement
    {
        public WebAPILogStringType? Type { get; set; }
        public string Value { get; set; }
    }
}
