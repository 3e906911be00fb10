/*
 * Checks whether the operator behind a session may make a change, and loads operators and operator
 * groups for validation code. Each manipulator is held as Lazy and is resolved only on first use.
 * GetSessionOperatorInfo resolves the operator and group, rejects a deleted operator or a group
 * that does not list the operator, and stores the group on the session. VerifySufficientRights
 * builds on it to compare the group's right for an object type pair with a required level.
 */
using System;

using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.CommonClassLib.Operators;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Validation.Exceptions;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Validation
{
    public class ManipulatorValidationHelper : IManipulatorValidationHelper
    {
        private readonly Lazy<IOperatorManipulator> m_OperatorManipulator;
        private readonly Lazy<IOperatorGroupManipulator> m_OperatorGroupManipulator;
        private readonly Lazy<IOperatorModuleSetupManipulator> m_OperatorModuleManipulator;

        public ManipulatorValidationHelper(Lazy<IOperatorManipulator> operatorManipulator, Lazy<IOperatorGroupManipulator> operatorGroupManipulator, Lazy<IOperatorModuleSetupManipulator> operatorModuleManipulator)
        {
            this.m_OperatorManipulator = operatorManipulator;
            this.m_OperatorGroupManipulator = operatorGroupManipulator;
            this.m_OperatorModuleManipulator = operatorModuleManipulator;
        }

        /// <summary>
        /// Loads the module setup on every read, with no caching here; a missing setup counts as
        /// disabled.
        /// </summary>
        public bool OperatorModuleEnabled
        {
            get
            {
                this.m_OperatorModuleManipulator.Value.Load(out var setup);
                return setup?.Enabled ?? false;
            }
        }

        /// <summary>
        /// Only Regular groups are checked, so any other group type passes without its rights being
        /// looked at. The right must match both the parent and the specific type, and a missing
        /// entry throws just as a level below requiredLevel does.
        /// </summary>
        public void VerifySufficientRights(dbSessionInfo sessionInfo, UniLockObjectType parentRightsType, UniLockObjectType specificRightsType, AccessRight requiredLevel = AccessRight.Manage)
        {
            var sessionOperatorInfo = GetSessionOperatorInfo(sessionInfo).operatorGroup;

            var rights = sessionOperatorInfo.OperatorRights.Find(x => x.RightObjectType == parentRightsType && x.SubRightObjectType == specificRightsType);
            if (sessionOperatorInfo.GroupType == OperatorGroupType.Regular)
            {
                if (rights == null || rights.AccessRight < requiredLevel)
                { throw new InsufficientOperatorRights("You do not have the necessary rights to make these changes"); }
            }
        }

        public (DomOperator @operator, DomOperatorGroup operatorGroup) GetSessionOperatorInfo(dbSessionInfo sessionInfo)
        {
            if (sessionInfo == null)
            { throw new ArgumentNullException(nameof(sessionInfo)); }

            DomOperator @operator;
            DomOperatorGroup operatorGroup;

            // Automatic users are not loaded from storage: the operator comes from UniLockOperator
            // by guid and the group is the built-in one, which must still list that operator's OID
            // below.
            if (sessionInfo.OperatorType == OperatorType.UniLockAutomaticUser)
            {
                @operator = UniLockOperator.GetUniLockOperator(sessionInfo.OperatorGuid);
                operatorGroup = BuiltInOperatorGroup.Instance;
            }
            else
            {
                this.m_OperatorManipulator.Value.Load(out @operator, out operatorGroup, sessionInfo.OperatorGuid, sessionInfo.OperatorGroupOID);
            }

            if (@operator == null)
            { throw new OperatorValidationException(OperatorValidationError.OperatorDeleted, "Operator has been deleted", null); }

            // A null Members list fails this check just like a missing OID, because the result is
            // compared with true.
            if (operatorGroup == null || operatorGroup.Members?.Contains(@operator.OID) != true)
            { throw new OperatorGroupImpersonationException("Operator is not a member of the specified OperatorGroup"); }

            // Reached only after both checks pass, so this method stores only a group that passed
            // them on the session.
            sessionInfo.SetOperatorGroup(operatorGroup);

            return (@operator, operatorGroup);
        }

        public DomOperatorGroup LoadOperatorGroup(long operatorGroupOid)
        {
            this.m_OperatorGroupManipulator.Value.LoadOperatorGroup(out var operatorGroup, operatorGroupOid);
            return operatorGroup;
        }

        public DomOperatorGroup LoadOperatorGroup(Guid operatorGroupGuid)
        {
            this.m_OperatorGroupManipulator.Value.LoadOperatorGroup(out var operatorGroup, operatorGroupGuid);
            return operatorGroup;
        }

        public DomOperator LoadOperator(long operatorOid)
        {
            this.m_OperatorManipulator.Value.Load(out var @operator, operatorOid);
            return @operator;
        }

        public DomOperator LoadOperator(Guid operatorGuid)
        {
            this.m_OperatorManipulator.Value.Load(out var @operator, operatorGuid);
            return @operator;
        }

        /// <summary>
        /// Loads all groups and returns the first of Administrator type, or null when there is
        /// none.
        /// </summary>
        public DomOperatorGroup LoadAdminOperatorGroup()
        {
            this.m_OperatorGroupManipulator.Value.LoadAll(out var operatorGroups);
            return operatorGroups.Find(x => x.GroupType == OperatorGroupType.Administrator);
        }
    }
}
