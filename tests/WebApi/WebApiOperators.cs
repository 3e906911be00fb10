using System;
using System.Collections.Generic;
using Syvoto.SharedLibrary.Crypto;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace UniLock.Tests.WebApi
{
    /// <summary>One administrator, "admin" with password "secret", whose group may use the Web API.</summary>
    internal class WebApiOperators : IOperatorManipulator
    {
        private static readonly DomOperator Admin = new DomOperator { Guid = Guid.NewGuid(), ObjectName = "Admin", LoginName = "admin", Password = ULEncryption.EncryptWithUniLockKey("secret", true) };

        private static DomOperatorGroup AdminGroup()
        {
            var group = new DomOperatorGroup { GroupType = OperatorGroupType.Administrator };
            group.OperatorRights.Add(new DomOperatorRight { RightObjectType = UniLockObjectType.PartitionDevice, SubRightObjectType = UniLockObjectType.BadgePersonalOperator, AccessRight = AccessRight.Write });
            group.OperatorRights.Add(new DomOperatorRight { RightObjectType = UniLockObjectType.WebAPI, SubRightObjectType = UniLockObjectType.WebAPI, AccessRight = AccessRight.Read });
            group.OperatorRights.Add(new DomOperatorRight { RightObjectType = UniLockObjectType.WebApiOperatorRightBase, SubRightObjectType = UniLockObjectType.WebApiOperatorRightBase, AccessRight = AccessRight.Read });
            group.OperatorRights.Add(new DomOperatorRight { RightObjectType = UniLockObjectType.Person, SubRightObjectType = UniLockObjectType.Person, AccessRight = AccessRight.Read });
            return group;
        }

        public UniLockDBResult LoadFromUserName(out DomOperator domOperator, out DomOperatorGroup domOperatorGroup, string loginName)
        {
            bool found = loginName == Admin.LoginName;
            domOperator = found ? Admin : null;
            domOperatorGroup = found ? AdminGroup() : null;
            return UniLockDBResult.OK;
        }

        public UniLockDBResult Load(out DomOperator domOperator, out DomOperatorGroup domOperatorGroup, Guid id, long? operatorGroupId = null, bool allowValidationExceptionsThrough = false)
        {
            return LoadFromUserName(out domOperator, out domOperatorGroup, id == Admin.Guid ? Admin.LoginName : null);
        }

        public UniLockDBResult Save(out long operatorId, DomOperator Operator, dbSessionInfo sessionInfo, bool saveToLog = true, bool showLog = true) => throw new NotSupportedException();
        public UniLockDBResult Delete(long operatorId, dbSessionInfo sessionInfo, bool saveToLog = true, bool showLog = true) => throw new NotSupportedException();
        public UniLockDBResult LoadAll(out List<DomOperator> operators) => throw new NotSupportedException();
        public UniLockDBResult LoadAll(out List<DomOperator> operators, ProgramCreator programCreator, long operatorCreator) => throw new NotSupportedException();
        public UniLockDBResult Load(out DomOperator domOperator, out DomOperatorGroup domOperatorGroup, long operatorId, long? operatorGroupId = null, bool allowValidationExceptionsThrough = false) => throw new NotSupportedException();
        public UniLockDBResult LoadFromLogin(out DomOperator domOperator, out DomOperatorGroup domOperatorGroup, string loginName, string password = "", OperatorAuthenticationType authType = OperatorAuthenticationType.Password, long? operatorGroupId = null) => throw new NotSupportedException();
        public UniLockDBResult GetName(dbSessionInfo sessionInfo, out string operatorName) => throw new NotSupportedException();
        public UniLockDBResult ChangePassword(string oldLoginName, string oldPassword, string newLoginName, string newPassword) => throw new NotSupportedException();
        public UniLockDBResult Load(out DomOperator domOperator, long operatorId) => throw new NotSupportedException();
        public UniLockDBResult Load(out DomOperator domOperator, Guid operatorId) => throw new NotSupportedException();
        public UniLockDBResult SaveInternal(out long operatorId, DomOperator Operator, dbSessionInfo sessionInfo, bool saveToLog = true, bool showLog = true) => throw new NotSupportedException();
        public UniLockDBResult DeleteInternal(long operatorId, dbSessionInfo sessionInfo, bool saveToLog = true, bool showLog = true) => throw new NotSupportedException();
        public UniLockDBResult PerformSearch(string searchText, out dbOIDDictionary result) => throw new NotSupportedException();
        public UniLockDBResult ResetAdminPassword() => throw new NotSupportedException();
    }
}
