using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;

using ColumnSetup = Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation.ColumnSetup;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.DataDb
{
    /// <summary>
    /// Opdaterer databasen til en struktur, hvor en operatør kan have administratorrettigheder
    /// </summary>
    internal class Update_DataDb_20131009 : DataDbUpdate
    {
        /// <summary>
        /// Execute databaseopdatering
        /// </summary>
        public override void Execute()
        {
            // The column is nullable, so existing operators get null in AdministratorRights and
            // not an explicit value.
            ColumnSetup colSetup = new ColumnSetup("AdministratorRights", ULDataType.Bit, true);

            // This only alters the schema. No existing operator is given rights here.
            SchemaManipulator.AddColumns(DatabaseType, "Operatoerer", colSetup);
        }
    }
}
