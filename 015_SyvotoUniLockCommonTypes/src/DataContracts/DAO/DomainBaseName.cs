/*
 * Adds an object name stored in a serialized DomString. ObjectName forwards to it, and subclasses
 * can cap its length through SetNameMaxLength.
 */
using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    public class DomainBaseName : DomainBaseId, IDomainObject, IObjectType, IBaseType, IObjectId, IdbBaseTypeName
    {
        /// <summary>
        /// Serialized in place of ObjectName, which has no DataMember, so the cap is serialized
        /// together with the value.
        /// </summary>
        [DataMember]
        private readonly DomString m_Name;

        public DomainBaseName()
        {
            m_Name = new DomString();
        }

        public string ObjectName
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

        /// <summary>
        /// Lowering the cap shortens a name that is already set. Setting 0 removes the cap but does
        /// not restore text already cut.
        /// </summary>
        protected void SetNameMaxLength(uint maxLength)
        {
            m_Name.MaxLength = maxLength;
        }
    }
}
