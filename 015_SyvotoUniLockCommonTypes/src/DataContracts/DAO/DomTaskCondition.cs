/*
 * Base class for task conditions. It holds the owning task's id, an optional logic operator and a
 * name kept in a DomString capped at 50 characters.
 */
using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    public class DomTaskCondition : DomainBase
    {
        /// <summary>
        /// Only this field carries the name in serialized form; the Name property has no DataMember
        /// and simply forwards to it.
        /// </summary>
        [DataMember]
        protected readonly DomString m_Name;

        public DomTaskCondition()
        {
            m_Name = new DomString { MaxLength = 50 };
        }

        /// <summary>
        /// Computed and not serialized; subclasses override it to report their kind.
        /// </summary>
        public virtual TaskConditionType Type => TaskConditionType.Unknown;

        [DataMember]
        public long TaskId { get; set; }

        public string Name
        {
            get
            {
                return m_Name.Value;
            }
            set
            {
                m_Name.Value = value;
            }
        }

        [DataMember]
        public TaskConditionLogicOperator? Operator { get; set; }
    }
}
