/*
 * Describes an operator as a serializable data contract: login name, password, auto-logout
 * settings, membership ids, an external id, an operator type and optional creator references. The
 * constructor sets the object type, gives the name, login name and password a max length of 50
 * through the base name limit and two DomString wrappers, starts with an empty membership list and
 * sets the auto-logout delay to 15. LoginName and Password only read and write the Value of those
 * wrappers.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
    /// <summary>
    /// DomOperator
    /// </summary>

    [DataContract(Namespace = "http://vendor.example/datacontracts/2010/02/03"), KnownType(typeof(DomOperator))]
    public class DomOperator : DomainBaseNote
    {
        #region Constructors
        /// <summary>
        /// Default constructor
        /// </summary>
        public DomOperator()
            : base()
        {
            this.ObjectType = UniLockObjectType.Operator;
            this.SetNameMaxLength(50);
            // The wrappers are built here and the fields are readonly, so LoginName and Password
            // can be used straight after construction without a null check.
            this.m_LoginName = new DomString { MaxLength = 50 };
            this.m_Password = new DomString { MaxLength = 50 };
            this.Memberships = new List<long>();
            this.AutoLogoutDelay = 15;
        }
        #endregion // Constructors

        #region Properties
        /// <summary>
        /// The DomString field, not the LoginName property, is the data member, so the whole
        /// wrapper is what gets serialized.
        /// </summary>
        [DataMember]
        private readonly DomString m_LoginName;
        public string LoginName
        {
            get => this.m_LoginName.Value;

            set => this.m_LoginName.Value = value;
        }

        [DataMember]
        private readonly DomString m_Password;
        public string Password
        {
            get => this.m_Password.Value;

            set => this.m_Password.Value = value;
        }

        [DataMember]
        public Guid Guid { get; set; }

        [DataMember]
        public bool AutoLogoutEnabled { get; set; }

        [DataMember]
        public int AutoLogoutDelay { get; set; }

        [DataMember]
        public List<long> Memberships { get; set; }

        [DataMember]
        public string ExternalId { get; set; }

        [DataMember]
        public OperatorType OperatorType { get; set; }

        [DataMember]
        public Guid? LastUsedMembershipGuid { get; set; }

        [DataMember]
        public int? ProgramCreator { get; set; }

        [DataMember]
        public long? OperatorCreator { get; set; }

        #endregion // Properties
    }  // DomOperator
} // namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
