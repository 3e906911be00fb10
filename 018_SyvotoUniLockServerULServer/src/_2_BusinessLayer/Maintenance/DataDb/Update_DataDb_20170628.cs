/*
 * Moves operator rights stored in OperatoerRettigheder from an old (ObjectType, UnderObjektType)
 * pair to a new pair, for two pairs in turn. Each call loads the whole table, groups rows by
 * operator, and then handles each operator separately. If the operator already holds the new pair,
 * the old row is deleted so the right is not stored twice. Otherwise the old row is rewritten in
 * place with the new values.
 */
using System.Collections.Generic;
using System.Linq;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Maintenance;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.DataDb
{
    internal class Update_DataDb_20170628 : DataDbUpdate
    {
        public override void Execute()
        {
            //Person/Person
            UpgradeUserRight(200, 200, 210, 210);
            //Person/Stel tid
            UpgradeUserRight(200, 315, 210, 315);
        }

        private void UpgradeUserRight(uint oldParentRight, uint oldChildRight, uint newParentRight, uint newChildRight)
        {
            IRawBaseTypeObjects userRights;
            // The table is reloaded on every call, so the second upgrade does not reuse rows from
            // the first.
            RawDataLayerWrapped.LoadBaseTypeObjects(out userRights, 30, DatabaseType, "OperatoerRettigheder", null, null);

            // Rows are grouped by Operatoer_OID so that each operator's rights can be checked
            // together.
            var groupedUserRights = userRights.GroupBy(r => (int) r["Operatoer_OID"]);

            foreach (var groupedUserRight in groupedUserRights)
            {
                // If the operator has no row with the old pair, this delete's selector matches no
                // row.
                if (groupedUserRight.Any(r =>
                    (int)r["ObjectType"] == newParentRight && (int)r["UnderObjektType"] == newChildRight))
                {
                    //Delete older right
                    var selector =
                        $"Operatoer_OID={groupedUserRight.Key} AND ObjectType = {oldParentRight} AND UnderObjektType={oldChildRight}";
                    RawDataLayerWrapped.DeleteBaseTypeObjects(DatabaseType, "OperatoerRettigheder",
                        selector);
                }
                else
                {
                    // Only the first row with the old pair is moved. Operators holding neither the
                    // old nor the new pair are left unchanged.
                    var userRight =
                        groupedUserRight.FirstOrDefault(r =>
                            (int)r["ObjectType"] == oldParentRight && (int)r["UnderObjektType"] == oldChildRight);

                    if (userRight != null)
                    {
                        ((IDictionary<string, object>)userRight)["ObjectType"] = newParentRight;
                        ((IDictionary<string, object>)userRight)["UnderObjektType"] = newChildRight;

                        // The selector has to use the old values, because the in-memory row
                        // already carries the new ones. For example, operator 7's row (200, 315)
                        // is found by 200/315 and saved as (210, 315).
                        string selector =
                            $"Operatoer_OID={groupedUserRight.Key} AND ObjectType = {oldParentRight} AND UnderObjektType={oldChildRight}";
                        RawDataLayerWrapped.SaveBaseTypeObject(userRight, DatabaseType,
                            "OperatoerRettigheder", selector);
                    }
                }
            }
        }
    }
}
