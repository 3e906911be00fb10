/*
 * Stands in for the operator data layer with one in-memory administrator. Only the lookups by
 * login name and by Guid work; both build the administrator's group anew on each call. The group
 * gets the top-level WebAPI and Person rights from the default rights tree, plus any rights passed
 * to the constructor. Every other member throws NotSupportedException, so a test that reaches one
 * fails at once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Syvoto.SharedLibrary.Crypto;
using Syvoto.UniLock.AdgangsEditor.Operators;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace UniLock.Tests.WebApi
{
    /// <summary>One administrator, "admin" with password "secret", whose group may use the Web API.</summary>
    internal class WebApiOperators : IOperatorManipulator
    {
        /// <summary>
        /// Static, so every instance and every test in the process share the same operator and
        /// Guid. The password is stored in the form produced by ULEncryption.EncryptWithUniLockKey,
        /// not as plain text.
        /// </summary>
        private static readonly DomOperator Admin = new DomOperator { Guid = Guid.NewGuid(), ObjectName = "Admin", LoginName = "admin", Password = ULEncryption.EncryptWithUniLockKey("secret", true) };
        /// <summary>
        /// Extra rights appended to the admin group; empty when the constructor gets no arguments.
        /// </summary>
        private readonly DomOperatorRight[] m_MoreRights;

        public WebApiOperators(params DomOperatorRight[] moreRights)
        {
            // With params, a call without arguments passes an empty array, so AddRange below gets
            // no null.
            m_MoreRights = moreRights;
        }

        /// <summary>
        /// The group as the editor's operator group window stores it: one right per row of its rights
        /// tree, as (parent node, node), with "All" (ObjectOperatorGroups.CollectRights); here the
        /// top-level WebAPI and Person rows, and the rights a test adds.
        /// </summary>
        private DomOperatorGroup AdminGroup()
        {
            var group = new DomOperatorGroup { GroupType = OperatorGroupType.Administrator };
            // Parent.Parent == null keeps rows whose parent is a tree root. For example, a WebAPI
            // row under a root node is stored as (root type, WebApi).
            foreach (OperatorTreeRight row in OperatorRightsTree.CreateDefaultTree().GetAllRightsList()
                .Where(row => row.Parent.Parent == null && (row.ObjectType == UniLockObjectType.WebApi || row.ObjectType == UniLockObjectType.Person)))
                group.OperatorRights.Add(new DomOperatorRight { RightObjectType = row.Parent.ObjectType, SubRightObjectType = row.ObjectType, AccessRight = AccessRight.All });
            // Extra rights come after the tree rows; a duplicate of a tree right is kept, not
            // merged.
            group.OperatorRights.AddRange(m_MoreRights);
            // A new group object is returned on each call, so changes a caller makes to it do not
            // carry over to later loads.
            return group;
        }

        public UniLockDBResult LoadFromUserName(out DomOperator domOperator, out DomOperatorGroup domOperatorGroup, string loginName)
        {
            // String == compares ordinally, so "Admin" or "ADMIN" is not found.
            bool found = loginName == Admin.LoginName;
            domOperator = found ? Admin : null;
            domOperatorGroup = found ? AdminGroup() : null;
            // OK is returned even when no operator matches; callers see that case only through the
            // null outputs.
            return UniLockDBResult.OK;
        }

        public UniLockDBResult Load(out DomOperator domOperator, out DomOperatorGroup domOperatorGroup, Guid id, long? operatorGroupId = null, bool allowValidationExceptionsThrough = false)
        {
            // A Guid other than the admin's maps to a null login name, which never matches, so the
            // outputs are null. operatorGroupId and the last flag are ignored.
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
