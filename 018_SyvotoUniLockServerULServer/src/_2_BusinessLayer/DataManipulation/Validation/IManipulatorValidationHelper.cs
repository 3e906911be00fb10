using System;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Validation
{
    /// <summary>
    /// Checks operator rights for the session and loads operators and operator groups by oid or
    /// guid.
    /// </summary>
    public interface IManipulatorValidationHelper
    {
        /// <summary> Returns true if the operator module is enabled </summary>
        bool OperatorModuleEnabled { get; }

        /// <summary>
        /// Ensures that an operator has the sufficient rights of a specified type.
        /// <para>Cannot edit other operators rights, without a specific right being defined.</para>
        /// </summary>
        /// <param name="parentRightsType">The right type/table the operator should have. I.e. UniLockObjectType.AdgangsRettighedArealer</param>
        /// <param name="specificRightsType">The specific area/controlpoint/etc right the operator should have. I.e. UniLockObjectType.Sted</param>
        /// <param name="requiredLevel">The required level of the right the operator should have</param>
        void VerifySufficientRights(dbSessionInfo sessionInfo, UniLockObjectType parentRightsType, UniLockObjectType specificRightsType, AccessRight requiredLevel = AccessRight.Edit);
        /// <summary> Returns the operator information if there is any, based on which function is running </summary>
        (DomOperator @operator, DomOperatorGroup operatorGroup) GetSessionOperatorInfo(dbSessionInfo sessionInfo);
        /// <summary>
        /// Overloads taking an oid and taking a Guid load the same kind of object, so either key
        /// can be used.
        /// </summary>
        DomOperatorGroup LoadOperatorGroup(long operatorGroupOid);
        DomOperator LoadOperator(long operatorOid);
        DomOperatorGroup LoadOperatorGroup(Guid operatorGroupGuid);
        DomOperator LoadOperator(Guid operatorGuid);
        /// <summary>
        /// Loads the built-in admin operator group, which is not looked up by key.
        /// </summary>
        DomOperatorGroup LoadAdminOperatorGroup();
    }
}
