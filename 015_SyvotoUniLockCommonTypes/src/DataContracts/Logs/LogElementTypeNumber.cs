/*
 * Wraps one ElementNumberValues member and exposes its integer as TypeValue for element matching.
 * The static WebAPI_Port property builds a new wrapper for the WebAPIPort member on every read.
 */
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.Helper;

namespace Syvoto.UniLock.Common.Types.DataContracts.Logs
{

    [DataContract(Namespace = Constants.SYVOTO_NAMESPACE)]
    public class LogElementTypeNumber : IElementType
    {
        [DataMember]
        private readonly ElementNumberValues m_Value;

        public LogElementTypeNumber(ElementNumberValues value)
        {
            m_Value = value;
        }

        public int TypeValue
        {
            get
            {
                return (int)m_Value;
            }
        }

        public static LogElementTypeNumber WebAPI_Port => new LogElementTypeNumber(ElementNumberValues.WebAPIPort);
    }
}
