/*
 * Copies a DAS group's name, OID and OverDasOid into a selectable item whose ToString returns the
 * name for display. Fill converts a list of groups into items one to one, keeping their order.
 * ValidSelection starts true for each new item.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Common.CommonClassLib.DAS
{
    /// <summary>
    /// dbDASGroupIndexItem
    /// </summary>
    public class dbDASGroupIndexItem
    {
        public string Name
        {
            get; private set;   
        }

        public long OID
        {
            get; private set;   
        }

        public long OverDasOID
        {
            get; private set;
        }

        /// <summary>
        /// The internal setter means only this assembly, and CommonTestClassLib through its
        /// internals access, can change it.
        /// </summary>
        public bool ValidSelection { get; internal set; }

        /// <summary>
        /// dbDASGroupIndexItem
        /// </summary>
        public dbDASGroupIndexItem(dbDASGroup dasGroup)
        {
            this.Name        = dasGroup.ObjectName;
            this.OID         = dasGroup.OID;
            this.OverDasOID  = dasGroup.OverDasOid;

            this.ValidSelection = true; 
        }

        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Fill - static
        /// </summary>
        internal static List<dbDASGroupIndexItem> Fill(List<dbDASGroup> DASGroups)
        {
            List<dbDASGroupIndexItem> list = new List<dbDASGroupIndexItem>();

            // An empty list yields an empty result; a null list throws when the loop starts.
            foreach (dbDASGroup DasGroup in DASGroups)
            {
                list.Add(new dbDASGroupIndexItem(DasGroup));
            }

            return list;
        }
    }
}
