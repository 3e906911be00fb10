/*
 * Unit tests for the common class library: each test builds a small input the way the editor or
 * server would, calls one library routine and checks what comes back. The tests share no state.
 * Anything that touches the disk gets its own GUID-named path under the temp folder, so runs
 * cannot see each other's files.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.BindingSources;
using Syvoto.UniLock.Common.CommonClassLib.DataExchange.Import;
using Syvoto.UniLock.Common.CommonClassLib.PersistenceInfo;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.License;
using Syvoto.UniLock.Common.UnilockCommonResources;
using Xunit;

namespace UniLock.Tests.Common
{
    public class CommonClassLibJobTests
    {
        [Fact]
        public void WithoutALicenceFileTheHeaderIsNotRead()
        {
            // As the editor's licence check reads a cfg file that is not there: no header, no rights.
            var result = ProgramLicense.GetFileHeader(Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".cfg"), out CfgFileInfo info);

            // Only failure is checked here, not which error code is returned, so any non-success
            // result passes.
            Assert.NotEqual(LicenseResult.NoError, result);
            // The out parameter is still filled when the file is missing, and its editor name
            // reads as empty.
            Assert.Equal(string.Empty, info.CfgEditorName);
        }

        [Fact]
        public void TheServersResultCodesGetTheirOwnMessages()
        {
            // The server returns PINCodeNotUnique and Forbidden; the editor shows the texts the
            // message factory keeps for them, not the raw code names.
            var pin = PersistenceMessageFactory.GetPersistenceMessage(PersistenceAction.Save, UniLockDBResultEnums.PINCodeNotUnique, (IPersistenceObjectInfo)null);
            var forbidden = PersistenceMessageFactory.GetPersistenceMessage(PersistenceAction.Save, UniLockDBResultEnums.Forbidden, (IPersistenceObjectInfo)null);
            // Forbidden and PermissionDenied come back as separate codes and are expected to map
            // to different resource texts.
            var permission = PersistenceMessageFactory.GetPersistenceMessage(PersistenceAction.Save, UniLockDBResultEnums.PermissionDenied, (IPersistenceObjectInfo)null);

            // Contains rather than Equal, so the factory may wrap the resource text in more words
            // without breaking the test.
            Assert.Contains(UnilockResources.DATA_MANIPULATION_INFO_PERSON_PIN_CODE_UNIQNESS, pin);
            Assert.Contains(UnilockResources.DATA_MANIPULATION_INFO_NOT_ALLOWED, forbidden);
            Assert.Contains(UnilockResources.Forbidden_MissingRights, permission);
        }

        [Fact]
        public void ImportedNormalAndBackupKeysTakeTheFirstTwoKeySlots()
        {
            // As the XML import stores a person's keys when the file names the backup key active.
            var keys = new List<dbNoegle>();
            var personKey = new PersonKey();

            // Both calls pass KeyActiveNumber.Backup, so only the key created as Backup should end
            // up active, even though the Normal key is stored first.
            personKey.Create(keys, KeyNumber.Normal, "1234", "Hardcoded", "", KeyActiveNumber.Backup);
            personKey.Create(keys, KeyNumber.Backup, "5678", "Hardcoded", "", KeyActiveNumber.Backup);

            // The Normal key is expected in slot 0 and the Backup key in slot 1, whatever order
            // the list was filled in.
            Assert.Equal(new[] { 0, 1 }, keys.Select(k => (int)k.NoegleNummer).ToArray());
            Assert.Equal(new[] { false, true }, keys.Select(k => k.Aktiv).ToArray());
        }

        [Fact]
        public void AnOidIsDescribedByItsObjectType()
        {
            var danish = CultureInfo.GetCultureInfo("da-DK");

            // The OID is the type's base OID plus an offset; the description is expected to depend
            // only on the object type, not on the offset.
            var person = new OIDInfo(UniLockOID.GetBaseOID(UniLockObjectType.Person) + 7, danish);
            var controlPoint = new OIDInfo(UniLockOID.GetBaseOID(UniLockObjectType.KPunkt) + 1, danish);

            Assert.Equal("Person", person.Description);
            Assert.Equal("k-punktet", controlPoint.SpecificObjectDescription);
        }

        [Fact]
        public void BackupCleanupKeepsTheNewestFoldersOfTheSource()
        {
            var root = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N")));
            // The finally block deletes the whole temp tree even when an assertion throws.
            try
            {
                foreach (var name in new[] { "20240101120000 (Scheduled)", "20240102120000 (Scheduled)", "20240103120000 (Scheduled)", "20240101120000 (Manual)" })
                {
                    root.CreateSubdirectory(name);
                }

                // The Scheduled source has three folders and a keep count of 2, so only the
                // Scheduled folder whose name sorts first goes; the Manual folder belongs to
                // another source and stays.
                UTDatabase.CleanupBackupFolders(root.FullName, BackupSource.Scheduled, 2);

                // GetDirectories promises no order, so the names are sorted ordinally before
                // comparing.
                Assert.Equal(new[] { "20240101120000 (Manual)", "20240102120000 (Scheduled)", "20240103120000 (Scheduled)" },
                    root.GetDirectories().Select(d => d.Name).OrderBy(n => n, StringComparer.Ordinal).ToArray());
            }
            finally
            {
                root.Delete(true);
            }
        }

        [Fact]
        public void ARowAddedWhenTheMasterDetailSourceIsInitializedIsKept()
        {
            var source = new MasterDetailBindingSource();
            var master = new DataTableSetup("Doors", new List<DataColumnSetup> { new DataColumnSetup("Oid", typeof(long)) }, 0, 0, new SortingSetup(0, ListSortDirection.Ascending));
            var detail = new DataTableSetup("Logs", new List<DataColumnSetup> { new DataColumnSetup("Oid", typeof(long)), new DataColumnSetup("DoorOid", typeof(long)) }, 1, 0, new SortingSetup(0, ListSortDirection.Ascending));
            // This handler runs inside Initialize and adds a master row while the source is still
            // being set up.
            source.Initialized += () => source.AddOrUpdateRow(master, new DataRowSetup(new PrimaryKeySetup(7L), new Dictionary<string, object> { ["Oid"] = 7L }));

            source.Initialize(master, detail, "DoorLogs");

            // A count of 1 shows that the row added during initialization was not cleared once
            // Initialize finished.
            Assert.Equal(1, source.Compute(master, "Count(Oid)", null));
        }
    }
}
