/*
 * Wraps one ElementGuidValues member as an IElementType. TypeValue returns its integer, which
 * ElementListContainer compares when finding, replacing and removing elements.
 */
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.Helper;

namespace Syvoto.UniLock.Common.Types.DataContracts.Logs
{
    [DataContract(Namespace = Constants.SYVOTO_NAMESPACE)]
    public class LogElementTypeGuid : IElementType
    {
        [DataMember] private readonly ElementGuidValues m_Value;

        public LogElementTypeGuid(ElementGuidValues value)
        {
            m_Value = value;
        }

        public int TypeValue
        {
            get { return (int) m_Value; }
        }
    }
}
