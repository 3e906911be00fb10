/*
 * A log field naming a UniLockObjectType, serialized as its integer Value and its enum name as
 * Text, after the base Message.
 */
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types.LogFile.Contents
{
    [DataContract(Name = "LogObjectType", Namespace = "")]
    public class LogFileFieldObject : LogFileFieldObjectBase
    {
        public LogFileFieldObject(UniLockObjectType value, string message) : base(message)
        {
            Value = (int)value;
            Text = value.ToString();
        }

        /// <summary>
        /// Orders 2 and 3 follow the base class's Message at Order 1.
        /// </summary>
        [DataMember(Name = "Value", Order = 2)]
        public int Value { get; private set; }

        [DataMember(Name = "Text", Order = 3)]
        public string Text { get; private set; }
    }
}
