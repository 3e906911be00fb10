/*
 * Holds one logged-in operator, the group whose rights apply to it, and a rights object built from
 * that group. Readers get clones of the operator and group, while the Update methods change the
 * held objects in place. CreatePseudo picks the group from the requested access level, and Dispose
 * drops the references.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.UnilockCommonResources;

namespace Syvoto.UniLock.Common.CommonClassLib.Operators
{
    public class OperatorLogin : IDisposable
    {
        private bool m_IsDisposed;
        private DomOperator m_Operator;
        private DomOperatorGroup m_OperatorGroup;

        /// <summary>
        /// Both read through the Operator getter, so each call clones the operator. After Dispose
        /// that getter returns null and these throw NullReferenceException.
        /// </summary>
        public long ID => Operator.OID;

        public bool CanTimeout => Operator.AutoLogoutEnabled;

        /// <summary>
        /// AutoLogoutDelay is in minutes, so the built-in default of 15 gives 900 seconds.
        /// </summary>
        public int TimeoutSeconds => Operator.AutoLogoutDelay * 60;

        /// <summary>
        /// True only when each side lists the other. It reads the fields, not clones, so it
        /// reflects the Update methods.
        /// </summary>
        public bool ValidSession =>
            m_Operator.Memberships.Contains(m_OperatorGroup.OID) &&
            m_OperatorGroup.Members.Contains(m_Operator.OID);

        public OperatorRights Permissions { get; private set; }
        public Guid? ActiveMembershipGuid { get; }

        public DomOperator Operator
        {
            get
            {
                var op = m_Operator;
                return op == null ? null : op.Clone();
            }
            private set => m_Operator = value;
        }

        public DomOperatorGroup OperatorGroup
        {
            get
            {
                var op = m_OperatorGroup;
                return op == null ? null : op.Clone();
            }
            private set => m_OperatorGroup = value;
        }

        internal OperatorLogin(DomOperator domOperator, DomOperatorGroup operatorGroup)
        {
            Operator = domOperator ?? throw new ArgumentNullException(nameof(domOperator));
            OperatorGroup = operatorGroup ?? throw new ArgumentNullException(nameof(operatorGroup));
            // A group with null rights falls back to the read-only template. An empty list is kept
            // as given.
            var operatorRights = operatorGroup.OperatorRights ??
                                 OperatorRights.CreateTemplateRights(AccessRight.ReadOnly);
            Permissions = new OperatorRights(operatorRights);
            // Read once here, so later changes to the operator do not update it.
            ActiveMembershipGuid = Operator.LastUsedMembershipGuid;
        }

        public void UpdateOperatorName(string name)
        {
            m_Operator.ObjectName = name;
        }

        public void UpdateOperatorGroupName(string name)
        {
            m_OperatorGroup.ObjectName = name;
        }
        
        /// <summary>
        /// Stores the caller's list itself, so later changes to that list show up in ValidSession.
        /// </summary>
        public void UpdateOperatorGroupMembers(List<long> memberList)
        {
            m_OperatorGroup.Members = memberList;
        }

        public void UpdateOperatorMemberships(List<long> membershipList)
        {
            m_Operator.Memberships = membershipList;
        }

        public void Dispose()
        {
            // The flag makes repeat calls return at once, because Permissions is already null
            // after the first call.
            if (m_IsDisposed) return;
            Permissions.Dispose();
            Permissions = null;
            Operator = null;
            OperatorGroup = null;
            m_IsDisposed = true;
        }

        internal static OperatorLogin CreatePseudo(DomOperator Operator, AccessRight rightsType)
        {
            // ReadOnly and any lower AccessRight value get a throwaway group with this operator as
            // sole member and an empty rights list. Anything higher shares the built-in group with
            // its full-control rights.
            if (rightsType <= AccessRight.ReadOnly)
            {
                var domOperatorGroup = new DomOperatorGroup
                {
                    Members = new List<long>
                    {
                         Operator.OID
                    },
                    OperatorRights = new List<DomOperatorRight>()
                };
                domOperatorGroup.ObjectName = UnilockResources.UniLockOperator_LoggedOut;
                var operatorGroup = domOperatorGroup;
                return new OperatorLogin(Operator, operatorGroup);
            }
            return new OperatorLogin(Operator, BuiltInOperatorGroup.Instance);
        }
    }
}
