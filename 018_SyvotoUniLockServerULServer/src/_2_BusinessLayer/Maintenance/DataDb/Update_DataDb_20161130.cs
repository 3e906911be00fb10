/*
 * Splits location links shared by several rows in Lokaliteter so that each location gets its own
 * row in LokalitetsForbindelser. Locations are first grouped by LokalitetsForbindelse_OID, and all
 * links are indexed by OID. A link qualifies when more than one location uses it and its
 * PollingMetode is 0. For each qualifying link, every location gets a copy of the link under a
 * fresh OID, and the original link row is then deleted.
 */
using System.Collections.Generic;
using System.Linq;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Maintenance;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.DataDb
{
    internal class Update_DataDb_20161130 : DataDbUpdate
    {
        public override void Execute()
        {
            Dictionary<uint, IRawBaseTypeObjects> locationLinkOids = new Dictionary<uint, IRawBaseTypeObjects>();
            RawDataLayerWrapped.LoadBaseTypeObjects(out IRawBaseTypeObjects locations, 21, DatabaseType, "Lokaliteter");
            foreach (IRawBaseTypeObject location in locations)
            {
                try
                {
                    // Any location whose LokalitetsForbindelse_OID cannot be parsed as a uint is
                    // skipped by the catch, so it is never regrouped.
                    uint oid = uint.Parse(location["LokalitetsForbindelse_OID"].ToString());
                    if (!locationLinkOids.TryGetValue(oid, out IRawBaseTypeObjects locationsList))
                    {
                        locationsList = new RawBaseTypeObjects();
                    }
                    locationsList.Add(location);
                    locationLinkOids[oid] = locationsList;
                }
                catch
                {
                    continue;
                }
            }

            Dictionary<uint, IRawBaseTypeObject> locationLinks = new Dictionary<uint, IRawBaseTypeObject>();
            RawDataLayerWrapped.LoadBaseTypeObjects(out IRawBaseTypeObjects allLinks, 22, DatabaseType, "LokalitetsForbindelser");
            foreach (IRawBaseTypeObject linkItem in allLinks)
            {
                locationLinks[uint.Parse(linkItem["OID"].ToString())] = linkItem;
            }

            // Only groups with at least two locations are handled. A group whose link OID has no
            // loaded link row, or whose link has a PollingMetode other than 0, is left unchanged.
            foreach (KeyValuePair<uint, IRawBaseTypeObjects> oidItem in locationLinkOids.Where(v => v.Value.Count > 1))
            {
                if (!locationLinks.TryGetValue(oidItem.Key, out IRawBaseTypeObject rootLink))
                {
                    continue;
                }

                if (uint.Parse(rootLink["PollingMetode"].ToString()) != 0)
                {
                    continue;
                }

                object oldLinkOid = rootLink["OID"];
                foreach (IRawBaseTypeObject location in oidItem.Value)
                {
                    // The same rootLink object is saved again on each pass with a new OID. With
                    // three locations on link 5, the loop writes three new link rows, and link 5
                    // itself is deleted afterwards.
                    RawDataLayerWrapped.GetNextOid(out long newOid, "LokalitetsForbindelser", 22);
                    RawDataLayerWrapped.DeleteBaseTypeObjects(DatabaseType, "Lokaliteter", "OID", location["OID"]);
                    ((IDictionary<string, object>)rootLink)["OID"] = newOid;
                    RawDataLayerWrapped.SaveBaseTypeObject(rootLink, DatabaseType, "LokalitetsForbindelser");
                    ((IDictionary<string, object>)location)["LokalitetsForbindelse_OID"] = newOid;
                    RawDataLayerWrapped.SaveBaseTypeObject(location, DatabaseType, "Lokaliteter");
                }
                RawDataLayerWrapped.DeleteBaseTypeObjects(DatabaseType, "LokalitetsForbindelser", "OID", oldLinkOid);
            }
        }
    }
}
