/*
 * Repository contract for operator group memberships, all looked up by GUID. It loads one
 * membership by its own GUID or by an operator and group pair, lists by operator or by group, or
 * everything. Saves take a whole list for one group or one operator. With no access modifier the
 * interface is internal.
 */
using System;
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.OperatorGroupMembershipRepository
{
    interface IOperatorGroupMembershipRepository
    {
        OperatorGroupMembership LoadMembership(Guid operatorGuid, Guid operatorGroupGuid);
        IList<OperatorGroupMembership> LoadMembershipsByOperatorGroup(Guid operatorGroupGuid);
        void SaveMembershipsForOperatorGroup(Guid operatorGroupGuid, IList<OperatorGroupMembership> operatorGroupMemberships);
        IList<OperatorGroupMembership> LoadMembershipsByOperator(Guid operatorGuid);
        void SaveMembershipForOperator(Guid operatorGuid, IList<OperatorGroupMembership> operatorMemberships);
        OperatorGroupMembership LoadMembership(Guid guid);
        IEnumerable<OperatorGroupMembership> LoadAllOperatorGroupMemberships();
    }
}
