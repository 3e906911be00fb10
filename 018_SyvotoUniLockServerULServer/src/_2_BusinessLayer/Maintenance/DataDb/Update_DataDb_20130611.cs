using System.Collections.Generic;

using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;

using ColumnSetup = Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation.ColumnSetup;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.DataDb
{
    /// <summary>
    /// Opdaterer databasen til en struktur, der angiver om billeder hentes via et stamdatafelt
    /// </summary>
    internal class Update_DataDb_20130611 : DataDbUpdate
    {
        /// <summary>
        /// Execute databaseopdatering
        /// </summary>
        public override void Execute()
        {
            // Both columns are added as nullable, so rows already in IndstillingsOmgivelser get
            // null in them and need no default value.
            List<ColumnSetup> colSetups;

            colSetups = new List<ColumnSetup>()
            {
                new ColumnSetup("UseStamdataPicture", ULDataType.Bit, true),
                new ColumnSetup("StamdataPictureField", ULDataType.Int, true)
            };

            // This must run before the 20130807 step, which reads UseStamdataPicture and
            // StamdataPictureField from this table.
            SchemaManipulator.AddColumns(DatabaseType, "IndstillingsOmgivelser", colSetups);
        }
    }
}
