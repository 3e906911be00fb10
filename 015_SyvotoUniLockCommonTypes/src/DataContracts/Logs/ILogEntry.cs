/*
 * Describes a log entry: its OID, PC time, log number and show and save flags. It also holds typed
 * values keyed by the six element enums of this namespace, for OIDs, numbers, strings, date-times,
 * bools and Guids. Each kind has the same three members: a getter that takes a fallback argument,
 * a getter with a nullable result, and a setter that takes a nullable value. ContainsAnyElements
 * and GetElementListFromType let callers look at the elements as ILogEntryElement items.
 */
using System;
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types.DataContracts.Logs
{
    public interface ILogEntry
    {
        Int64 Oid { get; set; }
        DateTime PcDateTime { get; set; }
        PollingLogNumber LogNumber { get; set; }
        Boolean ShowLog { get; set; }
        Boolean SaveLog { get; set; }

        // Methods related to ElementOid values: ElementOidValues enum
        Int64 GetOidValue(ElementOidValues elementType, Int64 notFoundValue);
        /// <summary>
        /// Unlike the overload above, this getter returns a Nullable, so the result itself can
        /// stand for "no value" without a fallback argument.
        /// </summary>
        Int64? GetOidValue(ElementOidValues oidElementValue);
        void SetOidValue(ElementOidValues oidElementValue, Int64? value);

        // Methods related to ElementNumber values: ElementNumberValues enum
        Int64 GetNumberValue(ElementNumberValues elementType, Int64 notFoundValue);
        Int64? GetNumberValue(ElementNumberValues numberElementValue);
        void SetNumberValue(ElementNumberValues numberElementValue, Int64? value);

        // Methods related to ElementString values: ElementStringValues enum
        String GetStringValue(ElementStringValues elementType, string notFoundValue);
        String GetStringValue(ElementStringValues stringElementValue);
        void SetStringValue(ElementStringValues stringElementValue, String value);

        // Methods related to ElementDatetime values: ElementDatetimeValues enum
        DateTime GetDatetimeValue(ElementDatetimeValues elementType, DateTime notFoundValue);
        DateTime? GetDatetimeValue(ElementDatetimeValues datetimeElementValue);
        void SetDatetimeValue(ElementDatetimeValues datetimeElementValue, DateTime? value);

        // Methods related to ElementBool values: ElementBoolValues enum
        Boolean GetBoolValue(ElementBoolValues elementType, Boolean notFoundValue);
        Boolean? GetBoolValue(ElementBoolValues boolElementValue);
        void SetBoolValue(ElementBoolValues boolElementValue, Boolean? value);

        // Methods related to ElementGuid values: ElementGuidValues enum
        Guid GetGuidValue(ElementGuidValues elementType, Guid notFoundValue);
        Guid? GetGuidValue(ElementGuidValues guidElementValue);
        /// <summary>
        /// The Guid setter is the only setter that also takes a UniLockObjectType.
        /// </summary>
        void SetGuidValue(ElementGuidValues guidElementValue, Guid? value, UniLockObjectType objectType);

        // Helpermethods
        Boolean ContainsAnyElements { get; }
        /// <summary>
        /// Takes a System.Type, not an enum value, to choose which kind of element to list.
        /// </summary>
        IEnumerable<ILogEntryElement> GetElementListFromType(Type elementType);
    }
}
