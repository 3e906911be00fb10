/*
 * Runs DatabaseBackupManipulator.Save against the real MSSQL data repository, which sits over a
 * recording SQL provider and is reached through a chain of fakes. The test checks which DELETE
 * statements the save issues.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Syvoto.UniLock.Common.CommonClassLib.Operators;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.Factory;
using UniLock.Tests.Commands;
using Xunit;

namespace UniLock.Tests.Server
{
    public class BackupSettingsSaveTests
    {
        /// <summary>
        /// The first save of the backup settings (DatabaseBackupManipulator.Save, from the setup page and the timed
        /// backup) clears only the backup settings' own tables before writing them.
        /// </summary>
        [Fact]
        public void TheFirstBackupSettingsSaveDeletesOnlyFromTheBackupSettingsTables()
        {
            var sql = new List<string>();
            // sql collects the statements the provider receives, and DBNull.Value is the
            // provider's answer.
            var data = new DataRepositoryMssql(new RecordingSqlProvider(sql, DBNull.Value));
            // The fakes chain the database factory, the data-layer factory and the operation
            // factory, so that GetDataManipulator returns the real repository.
            var database = Fake.Create<IDatabaseFactory>(new Dictionary<string, Func<object[], object>>
            {
                ["GetDataLayerFactory"] = a => Fake.Create<IDataLayerFactory>(new Dictionary<string, Func<object[], object>>
                {
                    ["GetOperationFactory"] = b => Fake.Create<IDataLayerOperationFactory>(new Dictionary<string, Func<object[], object>> { ["GetDataManipulator"] = c => data })
                })
            });
            var backup = new DatabaseBackupManipulator(Fake.Create<IBusinessLayerFactory>(new Dictionary<string, Func<object[], object>> { ["GetDatabaseFactory"] = a => database }));
            var automatic = new dbAutoBackupSetting();

            // A fresh automatic setting is passed by ref; the session is the built-in system
            // operator on PC1, and both flags are false.
            backup.Save(ref automatic, new dbBackupSettings(), new dbSessionInfo(SystemOperator.Instance, BuiltInOperatorGroup.Instance, "PC1"), false, false);

            // The order and count are exact: backup settings first, then automatic settings, and a
            // DELETE from any other table fails the test.
            Assert.Equal(new[] { "DELETE FROM DatabaseBackupSettings", "DELETE FROM AutoBackupSettings" }, sql.Where(s => s.StartsWith("DELETE")));
        }
    }
}
