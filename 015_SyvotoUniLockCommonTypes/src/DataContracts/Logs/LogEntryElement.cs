/*
 * Generic base for typed log entry elements. It adds a serialized Value of type T to the
 * LogEntryId and ElementType carried by LogEntryElementBase.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Syvoto.UniLock.Common.Types.Helper;

namespace Syvoto.UniLock.Common.Types.DataContracts.Logs
{
    [DataContract(Namespace = Constants.SYVOTO_NAMESPACE)]
    public abstract class LogEntryElement<T> : LogEntryElementBase
    {
        private T m_Value;

        [DataMember]
        public T Value
        {
            get { return m_Value; }
            set
            {
                m_Value = value;
            }
        }
    }
}
