/*
 * The top of a log document: UniLock info, the log kind and an item list serialized as LogItems.
 * The list is a private field exposed only through Count and a read-only view, so callers of these
 * members cannot add or remove items.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.Interfaces;

namespace Syvoto.UniLock.Common.Types.LogFile.Contents
{
    [CollectionDataContract(Name = "LogItems", Namespace = "")]
    [KnownType(typeof(LogFileItem))]
    public class LogFileItemContainer : List<LogFileItem>
    {
        public LogFileItemContainer() : base() {}
    }

    [DataContract(Name = "UniLockData", Namespace = "")]
    [KnownType(typeof(LogFileUniLockInfo))]
    [KnownType(typeof(LogFileFieldKind))]
    [KnownType(typeof(LogFileItemContainer))]
    public class LogFileRoot
    {
        public LogFileRoot(LogFileUniLockInfo uniLockInfo, LogFileKind kind)
        {
            UniLockInfo = uniLockInfo;
            Kind = new LogFileFieldKind(kind);
            m_Items = new LogFileItemContainer();
        }

        /// <summary>
        /// Defaults to a fresh LogFileUniLockInfo and LogFileKind.Unknown.
        /// </summary>
        public LogFileRoot() : this(new LogFileUniLockInfo(), LogFileKind.Unknown)
        {
        }

        [DataMember(Name = "UniLockInfo", Order = 1)]
        public LogFileUniLockInfo UniLockInfo { get; private set; }

        [DataMember(Name = "LogKind", Order = 2)]
        public LogFileFieldKind Kind { get; private set; }

        [DataMember(Name = "LogItems", Order = 3)]
        private LogFileItemContainer m_Items;

        public int Count
        {
            get { return m_Items.Count; }
        }

        public IEnumerable<LogFileItem> ToEnumerable()
        {
            // AsReadOnly wraps rather than copies, so the view reflects later changes to the list
            // and cannot be cast back to modify it.
            return m_Items.AsReadOnly();
        }

    }
}
