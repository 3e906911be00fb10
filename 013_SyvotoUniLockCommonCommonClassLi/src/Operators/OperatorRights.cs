/*
 * Answers permission questions for the current operator from a list of DomOperatorRight rows. Each
 * row pairs a parent object type with a sub-object type and an AccessRight. An admin session, read
 * from OperatorSession, bypasses the list in GetForObject, CanCreateDeleteOnObject and
 * HasAccessToObject, but the tab and panel queries always read the list. GetForObject is the
 * single-row lookup that CanCreateDeleteOnObject and CompliesWithAccessRight build on, while
 * HasAccessToObject scans for any non-None row under rules chosen per object type. The static
 * CreateTemplateRights builds a whole tree of rows with one uniform right, and
 * GetParentToChildPanel encodes part of that tree as child-to-parent links.
 */
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.SharedLibrary.Tracing;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Syvoto.UniLock.Common.CommonClassLib.Operators
{
    /// <summary>
    /// The only state is the permission list reference and a disposed flag. Dispose releases
    /// nothing else; it just clears the reference, so the no-list answers apply from then on.
    /// </summary>
    public class OperatorRights : IDisposable
    {
        #region Private fields

        /// <summary>
        /// Rows keyed by (RightObjectType, SubRightObjectType). It may be null, either because the
        /// constructor was given null or because Dispose ran. GetForObject and HasAccessToObject
        /// check for null, but GetTabPageRight and GetPanelPageRight need it to be non-null.
        /// </summary>
        private IEnumerable<DomOperatorRight> m_CurrentPermissionSet;
        /// <summary>
        /// Makes Dispose idempotent. No other method reads this flag; they only see the null list.
        /// </summary>
        private bool m_Disposed = false;

        #endregion

        #region Constructor / destructor

        /// <summary>
        /// Internal, so instances come only from within this assembly. The caller's list is stored
        /// by reference rather than copied, so later changes to that list show up in every query
        /// made through this object.
        /// </summary>
        internal OperatorRights(IList<DomOperatorRight> currentPermissionSet)
        {
            m_CurrentPermissionSet = currentPermissionSet;
        }

        #endregion

        #region Methods

        /// <summary>
        /// True means the operator may create or delete objects of the given type. The decision
        /// uses the row whose sub-object is CsOperator, not a row for the object itself.
        /// </summary>
        public bool CanCreateDeleteOnObject(UniLockObjectType objectType)
        {
            // Admin sessions may always create and delete, without consulting the list.
            if (OperatorSession.IsAdminSession)
                return true;

            // Looks up the (objectType, CsOperator) row, for example (CsAdOperators, CsOperator)
            // from the template tree.
            AccessRight right = GetForObject(objectType, UniLockObjectType.CsOperator);

            // Only rights outside None, ReadOnly and NotSet pass. So a missing row (NotSet), a
            // null list (None) or a ReadOnly row gives false, and for example FullRight gives
            // true.
            return (right != AccessRight.None && right != AccessRight.ReadOnly && right != AccessRight.NotSet);
        }

        /// <summary>
        /// Returns the right stored for one exact (objectType, subobjectType) pair. It
        /// distinguishes three outcomes: FullRight for admins, NotSet when the list exists but has
        /// no usable matching row, and None when there is no list at all.
        /// </summary>
        public AccessRight GetForObject(UniLockObjectType objectType, UniLockObjectType subobjectType)
        {
            // Admin sessions get FullRight for every pair. This is why CompliesWithAccessRight is
            // true for admins only when FullRight is the wanted right.
            if (OperatorSession.IsAdminSession)
                return AccessRight.FullRight;
            
            // Stays null unless exactly one row matches, so the return below falls through to
            // NotSet both on no match and on a failed lookup.
            DomOperatorRight right = null;
            if (m_CurrentPermissionSet != null)
            {
                // SingleOrDefault throws when more than one row has the same pair. The catch turns
                // that, or any exception from the predicate, into a traced error and a NotSet
                // result. Any list given to this class must therefore keep each pair unique.
                try
                {
                    right = m_CurrentPermissionSet.SingleOrDefault(n => n.RightObjectType == objectType && n.SubRightObjectType == subobjectType);
                }
                catch (Exception ex)
                {
                    // The error is only traced and not rethrown, so callers always get an
                    // AccessRight back.
                    SyvotoTrace.Tracer.TraceErrorWithMethodInfo(ex.ToString());
                }

                // With a list present, an absent pair reads as NotSet rather than None.
                // CanCreateDeleteOnObject treats both as denied, but CompliesWithAccessRight can
                // tell them apart.
                return right != null ? right.AccessRight : AccessRight.NotSet;
            }
            // A null list, for example after Dispose, reports None for every pair in a non-admin
            // session.
            return AccessRight.None;
        }

        /// <summary>
        /// Lists every row under a parent type as (sub-object type, right) pairs, keeping rows
        /// whose right is None. Admin sessions get no special case here. The query is lazy: the
        /// list reference is taken now, but rows are filtered only when the result is enumerated.
        /// </summary>
        public IEnumerable<KeyValuePair<UniLockObjectType, AccessRight>> GetTabPageRight(UniLockObjectType objectType)
        {
            // Needs a non-null list; Where is called directly on the field with no guard.
            // Duplicate sub-types under one parent would yield duplicate keys, because the pairs
            // are not grouped.
            return m_CurrentPermissionSet.Where(n => n.RightObjectType == objectType).
                Select(n => new KeyValuePair<UniLockObjectType, AccessRight>(n.SubRightObjectType, n.AccessRight));
        }

        /// <summary>
        /// Returns the rows that control one panel as (child type, right) pairs. Three child types
        /// are redirected to a single shared row, and every other child uses its exact parent/child
        /// row.
        /// </summary>
        public IEnumerable<KeyValuePair<UniLockObjectType, AccessRight>> GetPanelPageRight(UniLockObjectType parentType, UniLockObjectType childType)
        {
            // CsSysOperator, UnilockFeatureGenaral and UnilockFeatureGenaralContainer all take
            // their right from the (CsPreference, CsSysOperator) row, and parentType is ignored.
            if (childType == UniLockObjectType.CsSysOperator || childType == UniLockObjectType.UnilockFeatureGenaral || childType == UniLockObjectType.UnilockFeatureGenaralContainer)
            {
                 // None rows are dropped here, so a None right yields an empty sequence rather
                 // than a None pair. The key is always CsSysOperator. For example, asking for
                 // UnilockFeatureGenaral when that row is ReadOnly yields (CsSysOperator,
                 // ReadOnly).
                 return m_CurrentPermissionSet.
                    Where(n => n.RightObjectType == UniLockObjectType.CsPreference && n.SubRightObjectType == UniLockObjectType.CsSysOperator && n.AccessRight != AccessRight.None).
                    Select(n => new KeyValuePair<UniLockObjectType, AccessRight>(n.SubRightObjectType, n.AccessRight));
            }
            else
            {
                // Unlike the redirected case, None rows are kept here, so the caller receives
                // (childType, None) and must handle it itself.
                return m_CurrentPermissionSet.
                    Where(n => n.RightObjectType == parentType && n.SubRightObjectType == childType).
                    Select(n => new KeyValuePair<UniLockObjectType, AccessRight>(n.SubRightObjectType, n.AccessRight));
            }
        }
        #endregion

        /// <summary>
        /// Decides whether an object type may be shown at all. The answer is true when some row
        /// related to the type grants anything other than None, so a NotSet or ReadOnly row counts
        /// as access.
        /// </summary>
        public bool HasAccessToObject(UniLockObjectType objectType)
        {
            //ignores privilages for No-RightsObject
            if (OperatorSession.IsAdminSession || objectType == UniLockObjectType.CsClient || objectType == UniLockObjectType.AckOutbox)
                return true;

            // Without a list, only the types handled above are accessible.
            if (m_CurrentPermissionSet == null)
                return false;

            // Starts as false, so a type with no matching rows, or a lookup that throws, reports
            // no access.
            bool hasAccess = false;
            try
            {
                // The site node is visible if any of its child areas is. This branch checks rows
                // whose parent is CsPreference, UnilockDetails or UnisightDetails, not the
                // (UniLockChipCardSite, …) rows themselves.
                if (objectType == UniLockObjectType.UniLockChipCardSite)
                {
                    // The compound |= evaluates all three Any calls even after one returns true,
                    // and ORs their results together.
                    hasAccess |= m_CurrentPermissionSet.Any(n => n.RightObjectType == UniLockObjectType.CsPreference && n.AccessRight != AccessRight.None);
                    hasAccess |= m_CurrentPermissionSet.Any(n => n.RightObjectType == UniLockObjectType.UnilockDetails && n.AccessRight != AccessRight.None);
                    hasAccess |= m_CurrentPermissionSet.Any(n => n.RightObjectType == UniLockObjectType.UnisightDetails && n.AccessRight != AccessRight.None);
                }
                else if (objectType == UniLockObjectType.DevEventLocalMessages || objectType == UniLockObjectType.MachineLog ||
                    objectType == UniLockObjectType.CsAdCertificate || objectType == UniLockObjectType.CsAdAlertConfig ||
                    objectType == UniLockObjectType.CrmAcknowledgements ||
                    objectType == UniLockObjectType.UnilockFeatureServiceLogs || objectType == UniLockObjectType.UnilockFeatureDocumentXchangeServer ||
                    objectType == UniLockObjectType.UniLockFeatureFeatureInstallation || objectType == UniLockObjectType.CsAdPwdPolicies)
                {
                    // These types are judged only by their own (ApplicationRoot, type) row. This
                    // matches the ApplicationRoot rows at the end of CreateTemplateRights; rows
                    // for them under other parents do not count.
                    hasAccess = m_CurrentPermissionSet.Any(n => n.RightObjectType == UniLockObjectType.ApplicationRoot && n.SubRightObjectType == objectType && n.AccessRight != AccessRight.None);
                }
                else if (objectType == UniLockObjectType.CsAdPublish)
                {
                    // Publish uses its self-paired (CsAdPublish, CsAdPublish) row. Its other child
                    // row, CsTcpFrameStructure, cannot grant visibility.
                    hasAccess = m_CurrentPermissionSet.Any(n => n.RightObjectType == UniLockObjectType.CsAdPublish && n.SubRightObjectType == UniLockObjectType.CsAdPublish && n.AccessRight != AccessRight.None);
                }
                else
                {
                    // Any row whose parent is the type grants access. For example, CsAdOperators
                    // is visible if just its CsJobs child row is ReadOnly, even when its
                    // CsOperator row is None.
                    hasAccess = m_CurrentPermissionSet.Any(n => n.RightObjectType == objectType && n.AccessRight != AccessRight.None);
                }
            }
            catch (Exception ex)
            {
                // Failures are traced and then read as no access, so this method returns normally.
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo(ex.ToString());
                hasAccess = false;
            }

            return hasAccess;
        }

        /// <summary>
        /// This is an exact equality test, not a "at least" comparison, so FullRight does not
        /// satisfy a ReadOnly request. Asking for NotSet matches a pair that has no row, or a
        /// lookup that failed on duplicates.
        /// </summary>
        public bool CompliesWithAccessRight(UniLockObjectType objectType, UniLockObjectType subobjectType, AccessRight wantedRight)
        {
            return GetForObject(objectType, subobjectType) == wantedRight;
        }

        public void Dispose()
        {
            // A second call does nothing. Dispose only clears the list reference, and the caller's
            // list itself is left intact.
            if (!m_Disposed)
            {
                // After this, GetForObject returns None and HasAccessToObject and
                // CanCreateDeleteOnObject return false for non-admin sessions, while the tab and
                // panel queries can no longer run.
                m_CurrentPermissionSet = null;
                m_Disposed = true;
            }
        }

        /// <summary>
        /// Maps a panel type to its parent in the site subtree built by CreateTemplateRights.
        /// Repeated calls walk up the tree until None. For example, UnilockFeatureServiceLogs goes
        /// to UnilockFeatureDocumentXchangeService, then UnisightDetails, then UniLockChipCardSite,
        /// then ApplicationRoot, then None.
        /// </summary>
        public UniLockObjectType GetParentToChildPanel(UniLockObjectType childPanelType)
        {
            // Types without a case, including ApplicationRoot and every type outside the site
            // subtree, fall through to None. A loop walking upward therefore ends there.
            UniLockObjectType objectType = UniLockObjectType.None;

            switch (childPanelType)
            {
                // The site node hangs directly under the application root, as in the template's
                // (ApplicationRoot, UniLockChipCardSite) row.
                case UniLockObjectType.UniLockChipCardSite:
                    objectType = UniLockObjectType.ApplicationRoot;
                    break;
                // Preferences is a child of the site node, as are UnilockDetails and
                // UnisightDetails below.
                case UniLockObjectType.CsPreference:
                    objectType = UniLockObjectType.UniLockChipCardSite;
                    break;
                // These are the children listed under CsPreference in the template. They include
                // the three types that GetPanelPageRight redirects to the CsSysOperator row.
                case UniLockObjectType.CsOperatorGroup:
                case UniLockObjectType.UnilockFeatureNonstandardPrintDialogSettings:
                case UniLockObjectType.UnilockFeatureVirtualPrinterSettings:
                case UniLockObjectType.UnilockFeatureKeyboardShortcuts:
                case UniLockObjectType.UnilockFeatureIoModuleIndexAndPinout:
                case UniLockObjectType.CsSysOperator:
                case UniLockObjectType.UnilockFeatureGenaralContainer:
                case UniLockObjectType.UnilockFeatureGenaral:
                    objectType = UniLockObjectType.CsPreference;
                    break;
                // UnilockDetails sits directly under the site node, like CsPreference above.
                case UniLockObjectType.UnilockDetails:
                    objectType = UniLockObjectType.UniLockChipCardSite;
                    break;
                // These are the children of UnilockDetails in the template tree.
                case UniLockObjectType.UnilockFeatureIdentificationPriority:
                case UniLockObjectType.UnilockFeatureIdentificationOverrule:
                case UniLockObjectType.UnilockFeatureSharedUserIdentification:
                case UniLockObjectType.UnilockFeatureOtherIdentification:
                case UniLockObjectType.UnilockFeatureUserAuthenticationContainer:
                case UniLockObjectType.UnilockFeatureSFTpmReader:
                case UniLockObjectType.CsDoubleTrustRelationShip:
                    objectType = UniLockObjectType.UnilockDetails;
                    break;
                // UnisightDetails is likewise a direct child of the site node.
                case UniLockObjectType.UnisightDetails:
                    objectType = UniLockObjectType.UniLockChipCardSite;
                    break;
                // These are the children of UnisightDetails, including the document exchange
                // service that has children of its own.
                case UniLockObjectType.UnilockFeatureNotificationEmailReport:
                case UniLockObjectType.UnilockFeatureClientUsb:
                case UniLockObjectType.UnilockFeatureKenUsb:
                case UniLockObjectType.UnilockFeatureLibrariesContainer:
                case UniLockObjectType.Printers:
                case UniLockObjectType.UnilockFeatureSmtpServer:
                case UniLockObjectType.UnilockFeatureDocumentXchangeService:
                    objectType = UniLockObjectType.UnisightDetails;
                    break;
                // These two also have ApplicationRoot rows in the template, but for panel
                // navigation they are placed under the document exchange service.
                case UniLockObjectType.UnilockFeatureServiceLogs:
                case UniLockObjectType.UnilockFeatureDocumentXchangeServer:
                    objectType = UniLockObjectType.UnilockFeatureDocumentXchangeService;
                    break;
            }

            // Returns None when no case matched.
            return objectType;
        }

        /// <param name="operatorGroupId">If set the OperatorGroupId of each item will be set to this value</param>
        public static IList<DomOperatorRight> CreateTemplateRights(AccessRight rightType, Guid? operatorGroupId = null)
        {
            // A new list is built on every call, so callers may change or store the result freely.
            List<DomOperatorRight> rightsTemplate = new List<DomOperatorRight>();
            #region Rights
                // The indentation shows the tree: each row is (parent, child), and a parent's own
                // row comes before its children's rows. Every row gets the same rightType and
                // group id, so the template grants one uniform right, such as all None or all
                // FullRight. Each (parent, child) pair must appear only once, because GetForObject
                // uses SingleOrDefault.
                rightsTemplate.AddRange(new DomOperatorRight[]
                    {
                        CreateAccessPrivilege(UniLockObjectType.None, UniLockObjectType.ApplicationRoot, rightType, operatorGroupId),
                            CreateAccessPrivilege(UniLockObjectType.ApplicationRoot, UniLockObjectType.CsAdOperators, rightType, operatorGroupId),
                                CreateAccessPrivilege(UniLockObjectType.CsAdOperators, UniLockObjectType.CsOperator, rightType, operatorGroupId),
                                CreateAccessPrivilege(UniLockObjectType.CsAdOperators, UniLockObjectType.CsOperatorGroup, rightType, operatorGroupId),
                                CreateAccessPrivilege(UniLockObjectType.CsAdOperators, UniLockObjectType.CsOperatorPrinters, rightType, operatorGroupId),
                                CreateAccessPrivilege(UniLockObjectType.CsAdOperators, UniLockObjectType.CsOperatorPrinterGroups, rightType, operatorGroupId),
                                CreateAccessPrivilege(UniLockObjectType.CsAdOperators, UniLockObjectType.CsJobs, rightType, operatorGroupId),
                                CreateAccessPrivilege(UniLockObjectType.CsAdOperators, UniLockObjectType.UniLockChipCard, rightType, operatorGroupId),
                                CreateAccessPrivilege(UniLockObjectType.CsAdOperators, UniLockObjectType.CsOperatorPrivileges, rightType, operatorGroupId),
                            CreateAccessPrivilege(UniLockObjectType.ApplicationRoot, UniLockObjectType.CsAdDomains, rightType, operatorGroupId),
                                CreateAccessPrivilege(UniLockObjectType.CsAdDomains, UniLockObjectType.CsOperator, rightType, operatorGroupId),
                                CreateAccessPrivilege(UniLockObjectType.CsAdDomains, UniLockObjectType.CsJobs, rightType, operatorGroupId),
                                CreateAccessPrivilege(UniLockObjectType.CsAdDomains, UniLockObjectType.CsAdOperators, rightType, operatorGroupId),
                                CreateAccessPrivilege(UniLockObjectType.CsAdDomains, UniLockObjectType.CsAdNodes, rightType, operatorGroupId),
                                CreateAccessPrivilege(UniLockObjectType.CsAdDomains, UniLockObjectType.CsOperatorPrivileges, rightType, operatorGroupId),
                            CreateAccessPrivilege(UniLockObjectType.ApplicationRoot, UniLockObjectType.CsAdministrators, rightType, operatorGroupId),
                                CreateAccessPrivilege(UniLockObjectType.CsAdministrators, UniLockObjectType.CsOperator, rightType, operatorGroupId),
                                CreateAccessPrivilege(UniLockObjectType.CsAdministrators, UniLockObjectType.CsAdministratorGroup, rightType, operatorGroupId),
                                CreateAccessPrivilege(UniLockObjectType.CsAdministrators, UniLockObjectType.CsAdSubnodes, rightType, operatorGroupId),
                                CreateAccessPrivilege(UniLockObjectType.CsAdministrators, UniLockObjectType.CsAdAlias, rightType, operatorGroupId),
                                CreateAccessPrivilege(UniLockObjectType.CsAdministrators, UniLockObjectType.CsAdNodes, rightType, operatorGroupId),
                                CreateAccessPrivilege(UniLockObjectType.CsAdministrators, UniLockObjectType.CsOperatorPrivileges, rightType, operatorGroupId),
                            CreateAccessPrivilege(UniLockObjectType.ApplicationRoot, UniLockObjectType.CsPrintserver, rightType, operatorGroupId),
                                CreateAccessPrivilege(UniLockObjectType.CsPrintserver, UniLockObjectType.CsOperator, rightType, operatorGroupId),
                                CreateAccessPrivilege(UniLockObjectType.CsPrintserver, UniLockObjectType.CsPrintservers, rightType, operatorGroupId),
                                CreateAccessPrivilege(UniLockObjectType.CsPrintserver, UniLockObjectType.CsAdSubnodes, rightType, operatorGroupId),
                                CreateAccessPrivilege(UniLockObjectType.CsPrintserver, UniLockObjectType.CsAdAlias, rightType, operatorGroupId),
                                CreateAccessPrivilege(UniLockObjectType.CsPrintserver, UniLockObjectType.CsAdNodes, rightType, operatorGroupId),
                                CreateAccessPrivilege(UniLockObjectType.CsPrintserver, UniLockObjectType.CsOperatorPrivileges, rightType, operatorGroupId),
                            CreateAccessPrivilege(UniLockObjectType.ApplicationRoot, UniLockObjectType.CsAdAlias, rightType, operatorGroupId),
                                CreateAccessPrivilege(UniLockObjectType.CsAdAlias, UniLockObjectType.CsOperator, rightType, operatorGroupId),
                                CreateAccessPrivilege(UniLockObjectType.CsAdAlias, UniLockObjectType.CsAdAliasGroup, rightType, operatorGroupId),
                                CreateAccessPrivilege(UniLockObjectType.CsAdAlias, UniLockObjectType.CsAdSettings, rightType, operatorGroupId),
                                CreateAccessPrivilege(UniLockObjectType.CsAdAlias, UniLockObjectType.CsAdNodes, rightType, operatorGroupId),
                                CreateAccessPrivilege(UniLockObjectType.CsAdAlias, UniLockObjectType.CsOperatorPrivileges, rightType, operatorGroupId),
                            CreateAccessPrivilege(UniLockObjectType.ApplicationRoot, UniLockObjectType.CsAdSubnodes, rightType, operatorGroupId),
                                CreateAccessPrivilege(UniLockObjectType.CsAdSubnodes, UniLockObjectType.CsOperator, rightType, operatorGroupId),
                                CreateAccessPrivilege(UniLockObjectType.CsAdSubnodes, UniLockObjectType.CsAdministratorGroup, rightType, operatorGroupId),
                                CreateAccessPrivilege(UniLockObjectType.CsAdSubnodes, UniLockObjectType.DevLogHistory, rightType, operatorGroupId),
                                CreateAccessPrivilege(UniLockObjectType.CsAdSubnodes, UniLockObjectType.CsAdNodes, rightType, operatorGroupId),
                                CreateAccessPrivilege(UniLockObjectType.CsAdSubnodes, UniLockObjectType.CsOperatorPrivileges, rightType, operatorGroupId),
                            CreateAccessPrivilege(UniLockObjectType.ApplicationRoot, UniLockObjectType.UniLockChipCard, rightType, operatorGroupId),
                                CreateAccessPrivilege(UniLockObjectType.UniLockChipCard, UniLockObjectType.CsOperator, rightType, operatorGroupId),
                                CreateAccessPrivilege(UniLockObjectType.UniLockChipCard, UniLockObjectType.ClientDriverInfo, rightType, operatorGroupId),
                                CreateAccessPrivilege(UniLockObjectType.UniLockChipCard, UniLockObjectType.MyOperator, rightType, operatorGroupId),
                                CreateAccessPrivilege(UniLockObjectType.UniLockChipCard, UniLockObjectType.CsTransferToSubnodesJob, rightType, operatorGroupId),
                                CreateAccessPrivilege(UniLockObjectType.UniLockChipCard, UniLockObjectType.UniLockVaultCard, rightType, operatorGroupId),
                                CreateAccessPrivilege(UniLockObjectType.UniLockChipCard, UniLockObjectType.CsAdNodes, rightType, operatorGroupId),
                                CreateAccessPrivilege(UniLockObjectType.UniLockChipCard, UniLockObjectType.CsAdOperators, rightType, operatorGroupId),
                                CreateAccessPrivilege(UniLockObjectType.UniLockChipCard, UniLockObjectType.CsAdLogs, rightType, operatorGroupId),
                                CreateAccessPrivilege(UniLockObjectType.UniLockChipCard, UniLockObjectType.CsAdSynchronizationSchedule, rightType, operatorGroupId),
                                CreateAccessPrivilege(UniLockObjectType.UniLockChipCard, UniLockObjectType.CsAdSyncSettings, rightType, operatorGroupId),
                                CreateAccessPrivilege(UniLockObjectType.UniLockChipCard, UniLockObjectType.CsOperatorPrivileges, rightType, operatorGroupId),
                            CreateAccessPrivilege(UniLockObjectType.ApplicationRoot, UniLockObjectType.UniLockVaultCard, rightType, operatorGroupId),
                                CreateAccessPrivilege(UniLockObjectType.UniLockVaultCard, UniLockObjectType.CsOperator, rightType, operatorGroupId),
                                CreateAccessPrivilege(UniLockObjectType.UniLockVaultCard, UniLockObjectType.CsVirtualPrinters, rightType, operatorGroupId),
                                CreateAccessPrivilege(UniLockObjectType.UniLockVaultCard, UniLockObjectType.CsFavoritePrinters, rightType, operatorGroupId),
                                CreateAccessPrivilege(UniLockObjectType.UniLockVaultCard, UniLockObjectType.CsAdNodes, rightType, operatorGroupId),
                                CreateAccessPrivilege(UniLockObjectType.UniLockVaultCard, UniLockObjectType.CsOperatorPrivileges, rightType, operatorGroupId),
                            CreateAccessPrivilege(UniLockObjectType.ApplicationRoot, UniLockObjectType.CsSystemOptions, rightType, operatorGroupId),
                                CreateAccessPrivilege(UniLockObjectType.CsSystemOptions, UniLockObjectType.CsOperator, rightType, operatorGroupId),
                                CreateAccessPrivilege(UniLockObjectType.CsSystemOptions, UniLockObjectType.CsPrinterPorts, rightType, operatorGroupId),
                                CreateAccessPrivilege(UniLockObjectType.CsSystemOptions, UniLockObjectType.UniLockChipCard, rightType, operatorGroupId),
                                CreateAccessPrivilege(UniLockObjectType.CsSystemOptions, UniLockObjectType.CsOperatorPrivileges, rightType, operatorGroupId),
                            CreateAccessPrivilege(UniLockObjectType.ApplicationRoot, UniLockObjectType.CsSubNets, rightType, operatorGroupId),
                                CreateAccessPrivilege(UniLockObjectType.CsSubNets, UniLockObjectType.CsOperator, rightType, operatorGroupId),
                            CreateAccessPrivilege(UniLockObjectType.ApplicationRoot, UniLockObjectType.CsPrinterDrivers, rightType, operatorGroupId),
                                CreateAccessPrivilege(UniLockObjectType.CsPrinterDrivers, UniLockObjectType.CsOperator, rightType, operatorGroupId),
                                CreateAccessPrivilege(UniLockObjectType.CsPrinterDrivers, UniLockObjectType.CsOperatorPrivileges, rightType, operatorGroupId),
                            CreateAccessPrivilege(UniLockObjectType.ApplicationRoot, UniLockObjectType.Accountings, rightType, operatorGroupId),
                                CreateAccessPrivilege(UniLockObjectType.Accountings, UniLockObjectType.CsOperator, rightType, operatorGroupId),
                                CreateAccessPrivilege(UniLockObjectType.Accountings, UniLockObjectType.UniLockChipCard, rightType, operatorGroupId),
                                CreateAccessPrivilege(UniLockObjectType.Accountings, UniLockObjectType.AccCustomerContract, rightType, operatorGroupId),
                                CreateAccessPrivilege(UniLockObjectType.Accountings, UniLockObjectType.AccContractView, rightType, operatorGroupId),
                                CreateAccessPrivilege(UniLockObjectType.Accountings, UniLockObjectType.CsAdNodes, rightType, operatorGroupId),
                                CreateAccessPrivilege(UniLockObjectType.Accountings, UniLockObjectType.CsOperatorPrivileges, rightType, operatorGroupId),
                            CreateAccessPrivilege(UniLockObjectType.ApplicationRoot, UniLockObjectType.UniLockChipCardSite, rightType, operatorGroupId),
                                CreateAccessPrivilege(UniLockObjectType.UniLockChipCardSite, UniLockObjectType.CsPreference, rightType, operatorGroupId),
                                    CreateAccessPrivilege(UniLockObjectType.CsPreference, UniLockObjectType.CsOperatorGroup, rightType, operatorGroupId),
                                    CreateAccessPrivilege(UniLockObjectType.CsPreference, UniLockObjectType.UnilockFeatureVirtualPrinterSettings, rightType, operatorGroupId),
                                    CreateAccessPrivilege(UniLockObjectType.CsPreference, UniLockObjectType.UnilockFeatureKeyboardShortcuts, rightType, operatorGroupId),
                                    CreateAccessPrivilege(UniLockObjectType.CsPreference, UniLockObjectType.UnilockFeatureIoModuleIndexAndPinout, rightType, operatorGroupId),
                                    CreateAccessPrivilege(UniLockObjectType.CsPreference, UniLockObjectType.UnilockFeatureNonstandardPrintDialogSettings, rightType, operatorGroupId),
                                    CreateAccessPrivilege(UniLockObjectType.CsPreference, UniLockObjectType.CsSysOperator, rightType, operatorGroupId),
                                    CreateAccessPrivilege(UniLockObjectType.CsPreference, UniLockObjectType.UnilockFeatureGenaral, rightType, operatorGroupId),
                                    CreateAccessPrivilege(UniLockObjectType.CsPreference, UniLockObjectType.UnilockFeatureGenaralContainer, rightType, operatorGroupId),
                                CreateAccessPrivilege(UniLockObjectType.UniLockChipCardSite, UniLockObjectType.UnilockDetails, rightType, operatorGroupId),
                                    CreateAccessPrivilege(UniLockObjectType.UnilockDetails, UniLockObjectType.UnilockFeatureIdentificationPriority, rightType, operatorGroupId),
                                    CreateAccessPrivilege(UniLockObjectType.UnilockDetails, UniLockObjectType.UnilockFeatureIdentificationOverrule, rightType, operatorGroupId),
                                    CreateAccessPrivilege(UniLockObjectType.UnilockDetails, UniLockObjectType.UnilockFeatureSharedUserIdentification, rightType, operatorGroupId),
                                    CreateAccessPrivilege(UniLockObjectType.UnilockDetails, UniLockObjectType.UnilockFeatureSFTpmReader, rightType, operatorGroupId),
                                    CreateAccessPrivilege(UniLockObjectType.UnilockDetails, UniLockObjectType.UnilockFeatureOtherIdentification, rightType, operatorGroupId),
                                    CreateAccessPrivilege(UniLockObjectType.UnilockDetails, UniLockObjectType.UnilockFeatureUserAuthenticationContainer, rightType, operatorGroupId),
                                    CreateAccessPrivilege(UniLockObjectType.UnilockDetails, UniLockObjectType.CsDoubleTrustRelationShip, rightType, operatorGroupId),
                                CreateAccessPrivilege(UniLockObjectType.UniLockChipCardSite, UniLockObjectType.UnisightDetails, rightType, operatorGroupId),
                                    CreateAccessPrivilege(UniLockObjectType.UnisightDetails, UniLockObjectType.UnilockFeatureNotificationEmailReport, rightType, operatorGroupId),
                                    CreateAccessPrivilege(UniLockObjectType.UnisightDetails, UniLockObjectType.UnilockFeatureSmtpServer, rightType, operatorGroupId),
                                    CreateAccessPrivilege(UniLockObjectType.UnisightDetails, UniLockObjectType.UnilockFeatureClientUsb, rightType, operatorGroupId),
                                    CreateAccessPrivilege(UniLockObjectType.UnisightDetails, UniLockObjectType.UnilockFeatureKenUsb, rightType, operatorGroupId),
                                    CreateAccessPrivilege(UniLockObjectType.UnisightDetails, UniLockObjectType.UnilockFeatureLibrariesContainer, rightType, operatorGroupId),
                                    CreateAccessPrivilege(UniLockObjectType.UnisightDetails, UniLockObjectType.Printers, rightType, operatorGroupId),
                                    CreateAccessPrivilege(UniLockObjectType.UnisightDetails, UniLockObjectType.UnilockFeatureDocumentXchangeService, rightType, operatorGroupId),
                                        CreateAccessPrivilege(UniLockObjectType.UnilockFeatureDocumentXchangeService, UniLockObjectType.UnilockFeatureDocumentXchangeServer, rightType, operatorGroupId),
                                        CreateAccessPrivilege(UniLockObjectType.UnilockFeatureDocumentXchangeService, UniLockObjectType.UnilockFeatureServiceLogs, rightType, operatorGroupId),
                            CreateAccessPrivilege(UniLockObjectType.ApplicationRoot, UniLockObjectType.CsAdCertificate, rightType, operatorGroupId),
                            CreateAccessPrivilege(UniLockObjectType.ApplicationRoot, UniLockObjectType.DevEventLocalMessages, rightType, operatorGroupId),
                            CreateAccessPrivilege(UniLockObjectType.ApplicationRoot, UniLockObjectType.UniLockFeatureFeatureInstallation, rightType, operatorGroupId),
                            CreateAccessPrivilege(UniLockObjectType.ApplicationRoot, UniLockObjectType.CsAdPublish, rightType, operatorGroupId),
                                CreateAccessPrivilege(UniLockObjectType.CsAdPublish, UniLockObjectType.CsAdPublish, rightType, operatorGroupId),
                                CreateAccessPrivilege(UniLockObjectType.CsAdPublish, UniLockObjectType.CsTcpFrameStructure, rightType, operatorGroupId),
                            CreateAccessPrivilege(UniLockObjectType.ApplicationRoot, UniLockObjectType.MachineLog, rightType, operatorGroupId),
                            CreateAccessPrivilege(UniLockObjectType.ApplicationRoot, UniLockObjectType.CsAdAlertConfig, rightType, operatorGroupId),
                            CreateAccessPrivilege(UniLockObjectType.ApplicationRoot, UniLockObjectType.CrmAcknowledgements, rightType, operatorGroupId),
                            CreateAccessPrivilege(UniLockObjectType.ApplicationRoot, UniLockObjectType.CsAdPwdPolicies, rightType, operatorGroupId),
                            CreateAccessPrivilege(UniLockObjectType.ApplicationRoot, UniLockObjectType.UnilockFeatureServiceLogs, rightType, operatorGroupId),
                            CreateAccessPrivilege(UniLockObjectType.ApplicationRoot, UniLockObjectType.UnilockFeatureDocumentXchangeServer, rightType, operatorGroupId),
                    });
            #endregion
            // The root row is (None, ApplicationRoot), which matches GetParentToChildPanel mapping
            // ApplicationRoot to None.
            return rightsTemplate;
        }

        /// <summary>
        /// Builds one row. A null group id is stored as Guid.Empty, and any supplied id is stored
        /// as given.
        /// </summary>
        private static DomOperatorRight CreateAccessPrivilege(UniLockObjectType objectType, UniLockObjectType subobjectType, AccessRight rghtType, Guid? opGroupId)
        {
            // The object initializer sets all four fields that the lookups and templates rely on;
            // other DomOperatorRight members keep their defaults.
            return new DomOperatorRight()
            {
                RightObjectType = objectType, SubRightObjectType = subobjectType, AccessRight = rghtType,
                OperatorGroupId = opGroupId == null ? Guid.Empty : opGroupId.GetValueOrDefault()
            };
        }
    }
}
