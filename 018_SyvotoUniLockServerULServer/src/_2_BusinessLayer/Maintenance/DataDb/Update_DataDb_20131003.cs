using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;

using ColumnSetup = Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation.ColumnSetup;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.DataDb
{
    /// <summary>
    /// Opdaterer databasen til en struktur, hvor pollerens brugerkonti kan have en ekstern mappe slået til
    /// </summary>
    internal class Update_DataDb_20131003 : DataDbUpdate
    {
        /// <summary>
        /// Execute databaseopdatering
        /// </summary>
        public override void Execute()
        {
            // The column is nullable, so existing accounts read null rather than false until the
            // column is set.
            ColumnSetup colSetup = new ColumnSetup("ExternalFolderEnabled", ULDataType.Bit, true);

            // PollerUserAccount must already exist, which the 20130911 step ensures, so this step
            // must run after it.
            SchemaManipulator.AddColumns(DatabaseType, "PollerUserAccount", colSetup);
        }
    }
}
