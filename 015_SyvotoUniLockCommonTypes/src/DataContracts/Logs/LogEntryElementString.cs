/*
 * A log entry element holding a string, which may be null. The constructor accepts only a
 * LogElementTypeString as its element type.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Syvoto.UniLock.Common.Types.Helper;

namespace Syvoto.UniLock.Common.Types.DataContracts.Logs
{
    [DataContract(Namespace = Constants.SYVOTO_NAMESPACE )]
    public class LogEntryElementString : LogEntryElement<String>
    {
        public LogEntryElementString(LogElementTypeString elementType, String value)
        {
            ElementType = elementType;
            Value = value;
        }
    }
}
