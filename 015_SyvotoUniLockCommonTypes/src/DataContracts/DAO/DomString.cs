/*
 * Wraps a string with an optional length cap. A MaxLength of 0 means no cap; any other value makes
 * the Value setter shorten input through the Truncate extension.
 */
using System.Runtime.Serialization;
using Syvoto.SharedLibrary.TypeExtensions;

namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    public class DomString
    {
        [DataMember]
        public string Value
        {
            get
            {
                return m_Value;
            }
            set
            {
                m_Value = TruncateIfMaxLengthIsSpecified(value);
            }
        }

        [DataMember]
        public uint MaxLength
        {
            get
            {
                return m_MaxLength;
            }

            set
            {
                // The assignment inside the comparison stores the new cap and compares it with the
                // old one. Only on a change is the current value sent back through the setter, so
                // it is shortened under the new cap. Raising the cap later does not bring back
                // characters already cut.
                if (m_MaxLength != (m_MaxLength = value))
                {
                    Value = m_Value;
                }
            }
        }

        private string TruncateIfMaxLengthIsSpecified(string value)
        {
            if (!IsMaxLengthSpecified())
            {
                return value;
            }

            // Null passes through unchanged instead of reaching the extension method.
            if (value == null)
            {
                return null;
            }

            return value.Truncate(((int)MaxLength));
        }

        private bool IsMaxLengthSpecified()
        {
            return MaxLength != 0;
        }

        private string m_Value;
        private uint m_MaxLength;
    }
}
