/*
 * A log entry element holding an Int64. It shares its value type with LogEntryElementOid and is
 * told apart by its class and its LogElementTypeNumber.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Syvoto.UniLock.Common.Types.Helper;

namespace Syvoto.UniLock.Common.Types.DataContracts.Logs
{
    [DataContract(Namespace = Constants.SYVOTO_NAMESPACE)]
    public class LogEntryElementNumber : LogEntryElement<Int64>
    {
        public LogEntryElementNumber(LogElementTypeNumber elementType, Int64 value)
        {
            ElementType = elementType;
            Value = value;
        }
    }
}
