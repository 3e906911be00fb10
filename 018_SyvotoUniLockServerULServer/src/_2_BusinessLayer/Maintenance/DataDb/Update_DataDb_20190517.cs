/*
 * Moves the columns of OperatorImportInformation onto Operators, and runs only while that table
 * exists. It first adds four columns to Operators when needed. Each operator then gets either its
 * import row's values or fixed defaults, and is saved by OID. The import table is dropped at the
 * end.
 */
using System.Collections.Generic;
using System.Linq;
using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Maintenance;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.DataDb
{
    class Update_DataDb_20190517 : DataDbUpdate
    {
        public override void Execute()
        {
            // The import table is dropped last and serves as the marker that this update has not
            // finished, so a run that fails part-way keeps its rows and the next run moves them.
            if (SchemaManipulator.ExistingTable(DatabaseType, "OperatorImportInformation"))
            {
                List<ColumnSetup> columnSetupList = new List<ColumnSetup>();
                columnSetupList.Add(new ColumnSetup("ProgramCreator", ULDataType.Int));
                columnSetupList.Add(new ColumnSetup("OperatorCreator", ULDataType.BigInt));
                columnSetupList.Add(new ColumnSetup("OperatorType", ULDataType.Int));
                columnSetupList.Add(new ColumnSetup("ExternalId", ULDataType.NVarChar(50)));

                // Only OperatorCreator is checked because all four columns are added in one call.
                // A rerun after a later failure therefore does not add them again.
                if (!SchemaManipulator.ExistingColumn(DatabaseType, "Operators", "OperatorCreator"))
                {
                    SchemaManipulator.AddColumns(DatabaseType, "Operators", columnSetupList);
                }
                RawDataLayerWrapped.LoadBaseTypeObjects(out IRawBaseTypeObjects rawOperators, 27u, DatabaseType, "Operators");
                RawDataLayerWrapped.LoadBaseTypeObjects(out IRawBaseTypeObjects rawImportInformations, 0u, DatabaseType, "OperatorImportInformation");

                // Keys are Operator_OID values unboxed as long. A second import row for the same
                // operator makes ToDictionary throw before any operator is saved.
                Dictionary<long, IRawBaseTypeObject> importInformationsByOperatorOID = rawImportInformations.ToDictionary(x => (long)x["Operator_OID"]);
                foreach (var operatorPair in rawOperators.ToDictionary(x => (long)x["OID"]))
                {
                    var operatorOid = operatorPair.Key;
                    var singleOperator = operatorPair.Value;

                    if (importInformationsByOperatorOID.TryGetValue(operatorOid, out var info))
                    {
                        var programCreator = (int)info["ProgramCreator"];
                        // A ProgramCreator of 0 is stored as 1 (0 gives 1, 3 stays 3), matching
                        // the default used for operators without an import row.
                        singleOperator["ProgramCreator"] = programCreator == 0 ? 1 : programCreator;
                        singleOperator["OperatorCreator"] = info["OperatorCreator"];
                        singleOperator["OperatorType"] = info["OperatorType"];
                        singleOperator["ExternalId"] = info["ExternalId"];
                    }
                    else
                    {
                        // Operators with no import row get defaults, so every loaded operator has
                        // all four new columns set by this loop.
                        singleOperator["ProgramCreator"] = 1;
                        singleOperator["OperatorCreator"] = 0;
                        singleOperator["OperatorType"] = 0;
                        singleOperator["ExternalId"] = null;
                    }

                    // The condition selects the stored operator by its OID, for example OID=42.
                    RawDataLayerWrapped.SaveBaseTypeObject(singleOperator, DatabaseType, "Operators", $"OID={operatorOid}");
                }

                // Until here the table's rows are the only stored copy.
                SchemaManipulator.DropTable(DatabaseType, "OperatorImportInformation");
            }
        }
    }
}
