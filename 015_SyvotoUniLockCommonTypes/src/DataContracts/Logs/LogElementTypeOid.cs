/*
 * Wraps one ElementOidValues member as an IElementType. TypeValue returns its integer, which
 * ElementListContainer compares when finding, replacing and removing elements.
 */
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.Helper;

namespace Syvoto.UniLock.Common.Types.DataContracts.Logs
{
    [DataContract(Namespace = Constants.SYVOTO_NAMESPACE)]
    public class LogElementTypeOid : IElementType
    {
        [DataMember] private readonly ElementOidValues m_Value;

        public LogElementTypeOid(ElementOidValues value)
        {
            m_Value = value;
        }

        public int TypeValue
        {
            get { return (int) m_Value; }
        }
    }
}
