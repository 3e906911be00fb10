/*
 * A log entry element holding an Int64. It shares its value type with LogEntryElementNumber and is
 * told apart by its class and its LogElementTypeOid.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Syvoto.UniLock.Common.Types.Helper;

namespace Syvoto.UniLock.Common.Types.DataContracts.Logs
{
    [DataContract(Namespace = Constants.SYVOTO_NAMESPACE )]
    public class LogEntryElementOid : LogEntryElement<Int64>
    {
        public LogEntryElementOid(LogElementTypeOid elementType, Int64 value)
        {
            ElementType = elementType;
            Value = value;
        }
    }
}
