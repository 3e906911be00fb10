/*
 * Gives every built-in operator the same fixed settings: built-in type, empty password, no auto
 * logout and membership in the built-in group only.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.CommonClassLib.Operators
{
    public abstract class UniLockOperatorBase : DomOperator
    {
        protected UniLockOperatorBase(long oid, Guid guid, string objectName, string loginName)
        {
            base.OID = oid;
            base.Guid = guid;
            base.ObjectName = objectName;
            base.OperatorType = OperatorType.BuiltIn;
            LoginName = loginName;
            Password = string.Empty;
            AutoLogoutEnabled = false;
            // Last OID of the G range, the same value BuiltInOperatorGroup uses as its own OID.
            Memberships = new List<long> { UniLockOID.GetLastOID(UniLockObjectType.G) };
            // Both timestamps take the local time at construction, which for the singletons is
            // their first Instance read.
            UpdatedTime = DateTime.Now;
            AutoLogoutDelay = 15;
            Note = string.Empty;
            CreatedTime = DateTime.Now;
        }

        /// <summary>
        /// These hide the base properties with getter-only versions, so code typed as a built-in
        /// operator cannot reassign its identity.
        /// </summary>
        [DataMember]
        public new long OID => base.OID;

        [DataMember]
        public new Guid Guid => base.Guid;

        [DataMember]
        public new string ObjectName => base.ObjectName;

        [DataMember]
        public new OperatorType OperatorType => base.OperatorType;
    }
}
