/*
 * Passes a system item and a status value to event handlers. Info is typed as object, and the
 * KnownType attribute lets SystemInfoItemStatus values in it be handled by the data contract
 * serializer.
 */
using System;
using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataContracts.SystemStatus
{
    [DataContract(Namespace = NamespaceConstants.GLOBAL_DATACONTRACT_NAMESPACE_ATTR)]
    [KnownType(typeof(SystemInfoItemStatus))]
    public class SystemInfoEventArgs : EventArgs
    {
        public SystemInfoEventArgs(UniLockSystemItem item, object info, bool newValue = false)
        {
            Item = item;
            Info = info;
            // NewValue is false when the caller leaves it out.
            NewValue = newValue;
        }

        public UniLockSystemItem Item { get; private set; }
        /// <summary>
        /// Generic SystemInfoItemStatus flag. Should be one of those.
        /// </summary>
        public object Info { get; private set; }

        public bool NewValue { get; private set; }
    }
}
