/*
 * Records one person's membership of a group as a data contract: the person and group OIDs, the
 * group's name and Guid, a priority, a validity period type, an optional shared exception period
 * id and an exception container. The constructor sets the TypeName and ObjectType inherited from
 * dbBaseType. It also gives each new instance an empty ExceptionPeriodsContainer.
 */
using System;
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.DataContracts.ExceptionPeriods;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    public class PersonGroupMembership : dbBaseType
    {
        #region Constructor

        public PersonGroupMembership()
            : base()
        {
            TypeName = "PersonGroupMembership";
            // Only instances built through this constructor start with a container. The public
            // setter can still replace it, including with null.
            this.ExceptionContainer = new ExceptionPeriodsContainer();
            this.ObjectType = UniLockObjectType.PersonGroupMembership;
        }

        #endregion
        #region Properties

        [DataMember]
        public long PersonOid
        {
            get;
            set;
        }
        [DataMember]
        public int Priority
        {
            get;
            set;
        }
        [DataMember]
        public long GroupOid
        {
            get;
            set;
        }
        [DataMember]
        public string GroupName
        {
            get;
            set;
        }
        [DataMember]
        public ValidityPeriodType ValidityPeriodType
        {
            get;
            set;
        }
        /// <summary>
        /// Nullable, so null means no shared exception period id is set.
        /// </summary>
        [DataMember]
        public long? SharedExceptionPeriodId
        {
            get;
            set;
        }

        [DataMember]
        public Guid GroupGuid
        {
            get;
            set;
        }

        [DataMember]
        public ExceptionPeriodsContainer ExceptionContainer
        {
            get;
            set;
        }

        #endregion
    }
}
