/*
 * Builds and shares one group object that holds every built-in operator, with full-control
 * template rights and the built-in group type. Instance creates it on first read. Its constructor
 * reads UniLockOperator.BuiltInOperators, so building the group also brings each built-in operator
 * singleton into existence. The `new` getter-only properties hide the base setters only when the
 * object is used through this type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.CommonClassLib.Operators
{
    public class BuiltInOperatorGroup : DomOperatorGroup
    {
        private class BuiltInOperatorGroupSingleton
        {
            internal static BuiltInOperatorGroup Singleton;
        }

        protected BuiltInOperatorGroup()
        {
            base.Guid = Guid.Parse("89ca4a03-c14b-4ddd-9759-3e06d407c9ae");
            // Last OID of the G range. Every built-in operator lists this same value as its only
            // membership, so OperatorLogin.ValidSession holds for them.
            base.OID = UniLockOID.GetLastOID(UniLockObjectType.G);
            base.ObjectName = "Built-In Operator Group";
            // Copies the OIDs in the order of the BuiltInOperators list.
            base.Members = UniLockOperator.BuiltInOperators.Select(x => x.OID).ToList();
            base.OperatorRights = CommonClassLib.Operators.OperatorRights.CreateTemplateRights(AccessRight.FullControl).ToList();
            base.GroupType = OperatorGroupType.BuiltIn;
        }

        public static BuiltInOperatorGroup Instance
        {
            get
            {
                if (BuiltInOperatorGroupSingleton.Singleton == null)
                {
                    New();
                }
                return BuiltInOperatorGroupSingleton.Singleton;
            }
        }

        public new long OID => base.OID;
        public new Guid Guid => base.Guid;
        public new string ObjectName => base.ObjectName;
        public new OperatorGroupType GroupType => base.GroupType;
        public new List<long> Members => base.Members;

        public new List<DomOperatorRight> OperatorRights => base.OperatorRights;

        private static readonly object _lockObject = new object();

        private static void New()
        {
            lock (_lockObject)
            {
                BuiltInOperatorGroupSingleton.Singleton = new BuiltInOperatorGroup();
            }
        }
    }
}
