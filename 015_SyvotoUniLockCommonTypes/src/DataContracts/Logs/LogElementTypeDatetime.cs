/*
 * Wraps one ElementDatetimeValues member and exposes its integer as TypeValue for element
 * matching. The static WebApi_CertificateExpireDateTime property builds a new wrapper for
 * WebAPICertificateExpireDate on every read.
 */
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.Helper;

namespace Syvoto.UniLock.Common.Types.DataContracts.Logs
{
    [DataContract(Namespace = Constants.SYVOTO_NAMESPACE)]
    public class LogElementTypeDatetime : IElementType
    {
        [DataMember] private readonly ElementDatetimeValues m_Value;

        public LogElementTypeDatetime(ElementDatetimeValues value)
        {
            m_Value = value;
        }

        public int TypeValue
        {
            get { return (int) m_Value; }
        }

        public static LogElementTypeDatetime WebApi_CertificateExpireDateTime => new LogElementTypeDatetime(ElementDatetimeValues.WebAPICertificateExpireDate);
    }
}
