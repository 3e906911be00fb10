using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;


namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.DataDb
{
    /// <summary>
    /// Change migration script for the DataDb database to allow no connection database user.
    /// </summary>
    class Update_DataDb_20190626 : DataDbUpdate
    {
        public override void Execute()
        {
            // Existing NULL passwords have to be replaced with an empty string first; otherwise
            // making the column non-null would fail on those rows.
            string sql = @"UPDATE Operators SET Password = '' where Password IS NULL";
            SchemaManipulator.ExecuteNonQuery(DatabaseType, sql);

            // The column becomes non-null. From here on, operators without a password store an
            // empty string.
            SchemaManipulator.AlterColumns(DatabaseType, "Operators", new ColumnAlter("Password", false));
        }
    }
}
