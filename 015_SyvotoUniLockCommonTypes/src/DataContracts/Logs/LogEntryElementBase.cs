using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

using Syvoto.SharedLibrary.WCF;
using Syvoto.UniLock.Common.Types.Helper;

namespace Syvoto.UniLock.Common.Types.DataContracts.Logs
{
    /// <summary>
    /// Base log element; ElementType decides which entry it is and which lookup in
    /// ElementListContainer finds it.
    /// </summary>
    [DataContract(Namespace = Constants.SYVOTO_NAMESPACE)]
    public class LogEntryElementBase : SerializableObject, ILogEntryElement
    {
        private long m_LogEntryId;
        private IElementType m_ElementType;

        [DataMember]
        public Int64 LogEntryId
        {
            get { return m_LogEntryId; }
            set
            {
                    m_LogEntryId = value;
            }
        }
        /// <summary>
        /// Instance of a object that implements a interface of IElementtype.
        /// This one is important, because it utilizes both Oid, number, string, bool and datetype elements. Can Also be extended with new type of elements
        /// The ElementType is important when deserializing.
        /// </summary>
        [DataMember]
        public IElementType ElementType
        {
            get { return m_ElementType; }
            set
            {
                m_ElementType = value;
            }
        }

        protected override void Init()
        {
        }
    }
}
