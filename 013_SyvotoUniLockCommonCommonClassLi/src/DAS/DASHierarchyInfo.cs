/*
 * Holds the alarm groups, either passed to the constructor or loaded through the shared service
 * client when none are given. It offers the groups that may be chosen as a parent for a given
 * group. That group and every group below it in the OverDasOid chain are left out, and a "none"
 * entry with OID 0 is added.
 */
using System.Collections.Generic;
using System.Linq;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.CommonClassLib.DAS
{

    public class DASHierarchyInfo
    {
        /// <summary>
        /// Replaced as a whole by UpdateGroups; the Groups property returns this same list.
        /// </summary>
        private List<dbDASGroup> m_dasGroups;

        public DASHierarchyInfo(List<dbDASGroup> Groups = null)
        {
            if (Groups == null)
            {
                // Only a null argument causes a service load; an empty list is kept as given.
                UpdateGroups();
            }
            else
            {
                m_dasGroups = Groups;
            }
        }

        public void UpdateGroups()
        {
            m_dasGroups = new List<dbDASGroup>();

            List<dbBaseTypeDOM> dasGroups;
            ULServiceClient.UniqueInstance.Data.LoadAllPersistedULObjects(UniLockObjectType.DASGroup, out dasGroups);
            foreach (var item in dasGroups)
            {
                // The "as" cast stores null for any loaded object that is not a dbDASGroup.
                m_dasGroups.Add(item as dbDASGroup);
            }
        }


        public List<dbDASGroupIndexItem> GetAvailableDASGroups(long OIDCurrentDas)
        {
            // Works on a copy, so removing the current group does not touch m_dasGroups.
            var ret = m_dasGroups.ToList();

            // SingleOrDefault throws if two groups share the OID; if none matches, Remove(null)
            // changes nothing.
            ret.Remove(ret.SingleOrDefault(n => n.OID == OIDCurrentDas));

            var dasIndexItems = dbDASGroupIndexItem.Fill(ret);

            // Example: A(1, over 0), B(2, over 1), C(3, over 2), D(4, over 0) with current 1: A
            // was removed above, B and C are marked invalid here, so D and "none" are returned.
            FindSubDAS(OIDCurrentDas, dasIndexItems);
            var emptyItem = new dbDASGroup
            {
                OID = 0,
                OverDasOid = 0,
                ObjectName = Common.UnilockCommonResources.UnilockResources.DEFAULT_TEXT_NONE
            };
            // OID 0 is the same value top-level groups use for OverDasOid, so choosing this entry
            // means no parent.
            var item = new dbDASGroupIndexItem(emptyItem);
            dasIndexItems.Add(item);
            dasIndexItems = dasIndexItems.Where(n => n.ValidSelection).ToList();
            return dasIndexItems.OrderBy(n => n.Name).ToList();
        }

        private void FindSubDAS(long OIDOverDAS, List<dbDASGroupIndexItem> DasIndexItems)
        {
            // Walks depth first through every group under OIDOverDAS. Groups with OverDasOID 0 are
            // skipped, so a current OID of 0 marks nothing.
            foreach (var item in DasIndexItems.Where(n => n.OverDasOID == OIDOverDAS && n.OverDasOID != 0))
            {
                item.ValidSelection = false;
                FindSubDAS(item.OID, DasIndexItems);

            }
        }

        public List<dbDASGroup> Groups
        {
            get { return m_dasGroups; }
        }
    }
}
