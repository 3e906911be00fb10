/*
 * Wraps one ElementBoolValues member as an IElementType. TypeValue returns its integer, which
 * ElementListContainer compares when finding, replacing and removing elements.
 */
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.Helper;

namespace Syvoto.UniLock.Common.Types.DataContracts.Logs
{
    [DataContract(Namespace = Constants.SYVOTO_NAMESPACE)]
    public class LogElementTypeBool : IElementType
    {
        [DataMember] private readonly ElementBoolValues m_Value;

        public LogElementTypeBool(ElementBoolValues value)
        {
            m_Value = value;
        }

        public int TypeValue
        {
            get { return (int) m_Value; }
        }
    }
}
