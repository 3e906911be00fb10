/*
 * Checks that ObjectIdentifierCache turns the OID of a new operator group or operator into its
 * Guid when asked with the UL object types the membership saves use. The cache reads identifiers
 * through a general-object manipulator stub that knows one group and one operator. Every other
 * member of the stub throws.
 */
using System;
using System.Collections.Generic;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.Structs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.ClientMessaging;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Cache;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Cache.Base;
using Xunit;

namespace UniLock.Tests.Server
{
    /// <summary>
    /// OperatorGroupMembershipManipulator turns the group OIDs of an operator (and the operator OIDs of a group) into
    /// Guids through the identifier cache before it saves them; a Guid.Empty drops the membership.
    /// </summary>
    public class OperatorMembershipIdentifiersTests
    {
        /// <summary>
        /// New Guids on each run, so a match can only come from the stub.
        /// </summary>
        private static readonly Guid GroupGuid = Guid.NewGuid(), OperatorGuid = Guid.NewGuid();
        // The OIDs OperatorGroupRepository and OperatorRepository give new rows.
        private static readonly long GroupOid = UniLockOID.GetBaseOID(UniLockObjectType.OperatorGroup) + 1, OperatorOid = UniLockOID.GetBaseOID(UniLockObjectType.Operator) + 1;

        [Fact]
        public void TheMembershipsOfASavedOperatorAndGroupKeepTheirGuids()
        {
            // Built with null as its second dependency and a message handler over null.
            var cache = new ObjectIdentifierCache(new Identifiers(), null, new ServerToClientMessageHandler(null));
            // Called before any lookup, so the answers below have to come through the stub.
            GlobalCacheHandle.ClearCache();

            // SaveMembershipsForOperator asks for each group as OperatorGroupUL, SaveMembershipsForOperatorGroup for each member as OperatorUL.
            Assert.Equal(GroupGuid, cache.FromOidToGuid(GroupOid, UniLockObjectType.OperatorGroupUL));
            // The stub answers only Operator and OperatorGroup, so a Guid returned for OperatorUL
            // or OperatorGroupUL shows that the cache queried under the base type.
            Assert.Equal(OperatorGuid, cache.FromOidToGuid(OperatorOid, UniLockObjectType.OperatorUL));
        }

        private class Identifiers : IGeneralObjectManipulator
        {
            public UniLockDBResult GetObjectIdentifiers(out IEnumerable<ObjectIdentifiers> identifierList, UniLockObjectType objectType)
            {
                // Any other type gets an empty list with OK.
                identifierList = objectType == UniLockObjectType.OperatorGroup ? new[] { new ObjectIdentifiers { Guid = GroupGuid, Oid = GroupOid, Name = "Vagter" } }
                    : objectType == UniLockObjectType.Operator ? new[] { new ObjectIdentifiers { Guid = OperatorGuid, Oid = OperatorOid, Name = "Hanne" } }
                    : new ObjectIdentifiers[0];
                return UniLockDBResult.OK;
            }

            /// <summary>
            /// Throwing makes the test fail if the cache uses any member other than
            /// GetObjectIdentifiers.
            /// </summary>
            public UniLockDBResult GetOidDictionary(out dbOIDDictionary oidDictionary, UniLockObjectType objectType) => throw new NotSupportedException();
            public UniLockDBResult GetGuidDictionary(out Dictionary<Guid, string> guidDictionary, UniLockObjectType objectType) => throw new NotSupportedException();
            public UniLockDBResult GetName(out string name, long oid) => throw new NotSupportedException();
            public UniLockDBResult GetObjectCount(out int objectCount, UniLockObjectType objectType) => throw new NotSupportedException();
        }
    }
}
