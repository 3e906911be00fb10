/*
 * Wraps one ElementStringValues member and exposes its integer as TypeValue for element matching.
 * Two static properties each build a new wrapper on every read: WebApi_CertificateName for
 * WebAPICertificateName, and WebApi_ServerName for the Hostname member.
 */
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.Helper;

namespace Syvoto.UniLock.Common.Types.DataContracts.Logs
{
    [DataContract(Namespace = Constants.SYVOTO_NAMESPACE)]
    public class LogElementTypeString : IElementType
    {
        [DataMember] private ElementStringValues m_Value;

        public LogElementTypeString(ElementStringValues value)
        {
            m_Value = value;
        }

        public int TypeValue
        {
            get { return (int) m_Value; }
        }

        public static LogElementTypeString WebApi_CertificateName => new LogElementTypeString(ElementStringValues.WebAPICertificateName);

        public static LogElementTypeString WebApi_ServerName => new LogElementTypeString(ElementStringValues.Hostname);
    }
}
