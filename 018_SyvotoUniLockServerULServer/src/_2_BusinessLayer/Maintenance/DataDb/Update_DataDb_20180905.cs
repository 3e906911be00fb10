/*
 * Removes validity-period rows that have no period (Period_OID 0) when their person has exactly
 * one exception-list entry at the same priority spanning 1800-01-01 to 9998-12-31, and removes
 * that entry too. All rows of GroupAccessRightsValidityPeriods are loaded first. For each
 * candidate, the ExceptionList is then queried by person OID and priority. Both deletes use where
 * clauses built from the row's own values.
 */
using System;
using System.Linq;

using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Maintenance;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.DataDb
{
    internal class Update_DataDb_20180905 : DataDbUpdate
    {
        public Update_DataDb_20180905()
            : base(TimeSpan.FromMinutes(20))
        {
        }

        public override void Execute()
        {
            IRawBaseTypeObjects accessRightValidityPeriods;
            RawDataLayerWrapped.LoadBaseTypeObjects(out accessRightValidityPeriods, 0, DatabaseType, "GroupAccessRightsValidityPeriods", null, null);

            foreach (IRawBaseTypeObject accessRightValidityPeriod in accessRightValidityPeriods)
            {
                int periodOid = (int)accessRightValidityPeriod["Period_OID"];
                int personOid = (int)accessRightValidityPeriod["Person_OID"];
                int groupOid = (int)accessRightValidityPeriod["PersonGroup_OID"];
                int priority = (int)accessRightValidityPeriod["Priority"];

                if (periodOid == 0)
                {
                    // For person 7 at priority 2 this gives "OwnerOid=7 AND OwnerPriority=2", and
                    // the same clause later selects the exception rows to delete.
                    string exceptionListWhereClausePerson = string.Format("OwnerOid={0} AND OwnerPriority={1}", personOid, priority);
                    IRawBaseTypeObjects exceptionListRecords;
                    RawDataLayerWrapped.LoadBaseTypeObjects(out exceptionListRecords, 0, DatabaseType, "ExceptionList", exceptionListWhereClausePerson, null);
                    // With no matching exception row, or with more than one, the validity-period
                    // row is left untouched.
                    if (exceptionListRecords.Count == 1)
                    {
                        IRawBaseTypeObject exceptionListRecord = exceptionListRecords.First();
                        if ((DateTime)exceptionListRecord["PeriodBegin"] == new DateTime(1800, 1, 1) &&
                            (DateTime)exceptionListRecord["PeriodEnd"] == new DateTime(9998, 12, 31))
                        {
                            // Period_OID is not part of this clause, so every row for this person,
                            // group and priority is deleted, not only the one with period 0.
                            string accessRightValidityPeriodWhereClause = string.Format("Person_OID={0} AND PersonGroup_OID={1} AND Priority={2}",
                                personOid,
                                groupOid,
                                priority);
                            RawDataLayerWrapped.DeleteBaseTypeObjects(DatabaseType, "GroupAccessRightsValidityPeriods", accessRightValidityPeriodWhereClause);

                            RawDataLayerWrapped.DeleteBaseTypeObjects(DatabaseType, "ExceptionList", exceptionListWhereClausePerson);
                        }
                    }
                }
            }
        }
    }
}
