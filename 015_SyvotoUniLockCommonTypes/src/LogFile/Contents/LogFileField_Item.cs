/*
 * Describes one log entry: its index, time, object field, name, function and result, set once in
 * the constructor and serialized in that order. The KnownType list lets DataContractSerializer
 * accept the derived object and result fields in the base-typed ObjectType and Result members. A
 * new subclass of LogFileFieldObjectBase or LogFileFieldResult must be listed there too, or
 * serializing an entry that holds it fails.
 */
using System;
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.Interfaces;

namespace Syvoto.UniLock.Common.Types.LogFile.Contents
{
    public interface ILogFileItem : IValueBase
    {
        int Index { get; }
        DateTime Time { get; }
        LogFileFieldObjectBase ObjectType { get; }
        string Name { get; }
        LogFileFieldFunction Function { get; }
        LogFileFieldResult Result { get; }
    }

    [DataContract(Name = "LogItem", Namespace = "")]
    [KnownType(typeof(LogFileFieldObjectBase))]
    [KnownType(typeof(LogFileFieldObject))]
    [KnownType(typeof(LogFileFieldObjectExtended))]
    [KnownType(typeof(LogFileFieldFunction))]
    [KnownType(typeof(LogFileFieldResult))]
    [KnownType(typeof(LogFileFieldResultReport))]
    [KnownType(typeof(LogFileFieldResultSummary))]
    public class LogFileItem : ILogFileItem
    {
        /// <summary>
        /// No argument is checked; null fields are stored as given.
        /// </summary>
        public LogFileItem(int index, DateTime time, LogFileFieldObjectBase objectType, string name, LogFileFieldFunction function, LogFileFieldResult result)
        {
            Index = index;
            Time = time;
            ObjectType = objectType;
            Name = name;
            Function = function;
            Result = result;
        }

        #region ILogFileItem Members

        [DataMember(Name = "Index", Order = 1)]
        public int Index { get; private set; }

        [DataMember(Name = "Time", Order = 2)]
        public DateTime Time { get; private set; }

        /// <summary>
        /// Declared as the base type so any of the three object-field types can be stored.
        /// </summary>
        [DataMember(Name = "ObjectType", Order = 3)]
        public LogFileFieldObjectBase ObjectType { get; private set; }

        [DataMember(Name = "Name", Order = 4)]
        public string Name { get; private set; }

        [DataMember(Name = "Function", Order = 5)]
        public LogFileFieldFunction Function { get; private set; }

        [DataMember(Name = "Result", Order = 6)]
        public LogFileFieldResult Result { get; private set; }

        #endregion
    }
}
