/*
 * Runs CsvImport over a two-line temporary file against a fake data handler: a bulk deletion row,
 * then one person row. The fake answers the setup loads and lists two stored persons on
 * LoadFromCreator, clearing the importer's Running flag at that moment. It records every long OID
 * passed to Delete.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Syvoto.UniLock.Common.CommonClassLib.DataExchange.Import;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using UniLock.Tests.LogsFields;
using Xunit;

namespace UniLock.Tests.DataExchange
{
    /// <summary>The CSV person import (CsvImport) with a bulk deletion row, stopped by the operator.</summary>
    public class CsvImportStopTests
    {
        /// <summary>An import stopped before its person rows are read deletes none of the stored persons.</summary>
        [Fact]
        public void AStoppedImportWithADeletionRowDeletesNoStoredPerson()
        {
            // A GUID in the name keeps repeated or parallel runs from sharing a file.
            string file = Path.Combine(Path.GetTempPath(), "unilock-import-" + Guid.NewGuid().ToString("N") + ".csv");
            File.WriteAllText(file, "12,,30\r\n10,2,Anna,Hansen\r\n");
            // Declared before the fake is built, so the LoadFromCreator handler can reach the
            // importer and clear Running.
            CsvImport importer = null;
            var deleted = new List<long>();
            try
            {
                importer = new CsvImport(file, InterfaceFake<IDataManipulationHandler>.Create((name, args) =>
                {
                    if (name == "get_EnvironmentSetup")
                        return InterfaceFake<IEnvironmentSetupManipulator>.Create((n, a) =>
                        {
                            a[0] = new dbIndstillingsOmgivelse();
                            return UniLockDBResult.OK;
                        });
                    if (name == "get_PersonSearchNameSetup")
                        return InterfaceFake<IPersonSearchNameSetupManipulator>.Create((n, a) =>
                        {
                            a[0] = new List<DomPersonMasterFieldSetup>();
                            return UniLockDBResult.OK;
                        });
                    if (name == "LoadFromCreator")
                    {
                        args[0] = new List<dbPerson> { new dbPerson { OID = 11, ObjectName = "Anna Hansen" }, new dbPerson { OID = 12, ObjectName = "Bo Jensen" } };
                        // The operator stops the import while the persons to delete are being listed.
                        importer.Running = false;
                        return UniLockDBResult.OK;
                    }
                    // Only Delete calls whose first argument is a long are recorded as deletions.
                    if (name == "Delete" && args[0] is long oid)
                    {
                        deleted.Add(oid);
                        return UniLockDBResult.OK;
                    }
                    return null;
                }), null, false, false);
                importer.Execute();
            }
            finally
            {
                // The finally removes the file even when Execute throws, and the assertion runs
                // only after that.
                File.Delete(file);
            }

            // Both stored persons, OIDs 11 and 12, were listed, so an empty list shows that
            // clearing Running halted the deletion.
            Assert.Empty(deleted);
        }
    }
}
