/*
 * Describes an operator group as a serializable contract with its Guid, group type, member ids and
 * operator rights, with the inherited name capped at 50 characters.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    [KnownType(typeof(DomOperatorGroup))]
    public class DomOperatorGroup : DomainBaseNote
    {
        public DomOperatorGroup()
        {
            ObjectType = UniLockObjectType.OperatorGroup;
            // Sets the shared DomString cap, so names assigned later are cut to 50 characters. A
            // name already set would be cut as soon as the cap changes from 0.
            SetNameMaxLength(50);
        }

        [DataMember]
        public Guid Guid { get; set; }

        [DataMember]
        public OperatorGroupType GroupType { get; set; }

        [DataMember]
        public List<long> Members
        {
            get
            {
                // Creates the list on first read, so readers never get null, even after the setter
                // or deserialization left the field null.
                return m_Members ?? (m_Members = new List<long>());
            }

            set
            {
                m_Members = value;
            }
        }

        [DataMember]
        public List<DomOperatorRight> OperatorRights
        {
            get
            {
                return m_OperatorRights ?? (m_OperatorRights = new List<DomOperatorRight>());
            }

            set
            {
                m_OperatorRights = value;
            }
        }

        private List<long> m_Members;
        private List<DomOperatorRight> m_OperatorRights;
    }
}
