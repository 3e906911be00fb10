/*
 * Adds a non-unique index on the PCTid column of the log table, under the default index name.
 */
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.Db;
using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.LogDb
{
    internal class Update_LogDb_20120925 : LogDbUpdate
    {
        #region Methods

        public override void Execute()
        {
            IndexSetup index = new IndexSetup(IndexSetup.GetDefaultName(Strings.LogDb.TableName, false), ULIndexKeyType.NonUnique, Strings.LogDb.LogEntry.PCTid);

            // Checking for the name first lets this step run on a database that already has the
            // index without a duplicate-name failure.
            if (!SchemaManipulator.ExistingIndex(this.DatabaseType, Strings.LogDb.TableName, index.Name))
            {
                SchemaManipulator.AddIndexes(this.DatabaseType, Strings.LogDb.TableName, index);
            }
        }

        #endregion
    }
}
