/*
 * Creates GroupAccessRightsValidityPeriods, keyed by Person_OID, PersonGroup_OID and Priority,
 * with an optional Period_OID. It adds a foreign key from Person_OID to Personer.OID and a
 * separate non-unique, non-clustered index on Person_OID.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.DataDb
{
  internal class Update_DataDb_20180423 : DataDbUpdate
  {

    public override void Execute()
    {

      List<ColumnSetup> columns = new List<ColumnSetup>()
      {
        new ColumnSetup("Person_OID", ULDataType.Int),
        new ColumnSetup("PersonGroup_OID", ULDataType.Int),
        new ColumnSetup("Priority", ULDataType.Int),
        new ColumnSetup("Period_OID", ULDataType.Int, true),
      };
      PrimaryKeySetup pk = new PrimaryKeySetup(PrimaryKeySetup.GetDefaultName("GroupAccessRightsValidityPeriods"), new List<string> { "Person_OID", "PersonGroup_OID", "Priority" });
      // Both key actions are Cascade, so changing or deleting a Personer row carries through to
      // its rows in this table.
      ForeignKeySetup fk = new ForeignKeySetup(ULForeignKeyAction.Cascade                                             , ULForeignKeyAction.Cascade
                                            , ForeignKeySetup.GetDefaultName("GroupAccessRightsValidityPeriods", "Personer"), "Person_OID", "Personer", "OID");
      SchemaManipulator.CreateTable(DatabaseType, "GroupAccessRightsValidityPeriods", columns, pk, fk);
      // The index is added after CreateTable because it needs the table; Person_OID gets its own
      // index even though it also leads the primary key.
      IndexSetup indexSetup = new IndexSetup(IndexSetup.GetDefaultName("GroupAccessRightsValidityPeriods", "Person_OID", false)
                                                      , ULIndexKeyType.NonClustered
                                                      , "Person_OID"
                                                      , isUnique: false);
      SchemaManipulator.AddIndexes(DatabaseType, "GroupAccessRightsValidityPeriods", indexSetup);
    }
  }
}
