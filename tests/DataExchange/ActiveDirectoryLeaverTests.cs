/*
 * Runs ActiveDirectoryImport's persons step for a channel set to deactivate leavers, with one
 * earlier-imported person and no directory entries, and records every business-layer call. A
 * single InterfaceFake answers all calls. It remembers the last property getter, so each Load can
 * be matched to its manipulator. The person with OID 42 loads with empty keys, rights, groups and
 * periods.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataExchange.Common;
using Syvoto.UniLock.Common.Types.DataExchange.Import.ActiveDirectoryIntegration;
using Syvoto.UniLock.Common.Types.DataExchange.Import.DriverSetup;
using Syvoto.UniLock.Common.Types.LiveDataTypes;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Person;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.ActiveDirectoryIntegration;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using UniLock.Tests.LogsFields;
using Xunit;

namespace UniLock.Tests.DataExchange
{
    public class ActiveDirectoryLeaverTests
    {
        [Fact]
        public void ALeaverIsKeptWhenTheChannelDeactivatesPersons()
        {
            // The channel as the editor saves it with "deactivate the person" chosen.
            var setup = new ImportDriverSetupActiveDirectory(DataExchangeChannelNumber.ChannelA, true, "dc.example", "svc", string.Empty,
                ActiveDirectorySynchronizationMode.ManuelFiltering, false, string.Empty, MasterDataFieldNumber.Field01, string.Empty,
                new List<ImportActiveDirectoryGroup>(), string.Empty, string.Empty, ActiveDirectoryPersonDeletionMode.Deactivate,
                false, new SortedList<uint, ImportActiveDirectoryGroupAccessRights>(), false,
                new SortedList<uint, ImportActiveDirectoryGroupOperatorGroups>(), new Dictionary<ActiveDirectorySourceFieldId, string>());
            var calls = new List<string>();
            // Holds the name of the last property getter called, so a following Load can be told
            // apart by the manipulator fetched just before it.
            string manipulator = null;
            var server = InterfaceFake<IBusinessLayerFactory>.Create((name, args) =>
            {
                calls.Add(name);
                // Every getter overwrites manipulator, so the first two Load cases match only when
                // their own getter was the most recent call.
                if (name.StartsWith("get_"))
                    manipulator = name;
                switch (name)
                {
                    case "Load" when manipulator == "get_EnvironmentSetup":
                        args[0] = new dbIndstillingsOmgivelse();
                        return UniLockDBResult.OK;
                    case "Load" when manipulator == "get_PersonSearchNameSetup":
                        args[0] = new List<DomPersonMasterFieldSetup>();
                        return UniLockDBResult.OK;
                    // The stored person, loaded by its OID.
                    case "Load" when args.Length == 8 && Equals(args[7], 42L):
                        args[0] = new dbPerson { OID = 42, ObjectName = "Leaver" };
                        args[1] = new LDPersonMasterData();
                        args[2] = new List<dbNoegle>();
                        args[3] = new List<dbPersonDirectAccessRight>();
                        args[4] = new List<PersonGroupMembership>();
                        args[5] = new List<dbGyldighedsPeriode>();
                        return UniLockDBResult.OK;
                }
                // Every other call, Save and Delete included, gets null and is only recorded in
                // calls.
                return null;
            });

            // A full run whose directory search found nobody: the person this channel imported
            // earlier is a leaver.
            var runSetup = new ImportSetupActiveDirectory(true, true, null, null);
            var synchronization = InterfaceFake<IActiveDirectorySynchronization>.Create((name, args) => name == "get_ImportSetup" ? runSetup : null);
            // The import's ImportSetupActiveDirectory is the same runSetup the synchronization
            // fake returns, so both see one run setup.
            var import = new ActiveDirectoryImport(server, setup, null, false, false) { ImportSetupActiveDirectory = runSetup };
            // The key and Oid match the OID the fake's Load answers to, so the leaver found here
            // is the person loaded above.
            var importedPersons = new Dictionary<long, dbLitePerson> { [42] = new dbLitePerson { Oid = 42, Name = "Leaver", FieldText = "guid-42" } };

            // Execute's persons step (Execute itself cannot be compiled under Mono, whose
            // System.DirectoryServices lacks the exceptions it catches).
            var processPersons = typeof(ActiveDirectoryImport).GetMethod("ProcessPersons", BindingFlags.Instance | BindingFlags.NonPublic);
            // The third parameter's type is not named in the test, so an instance of it is created
            // through its parameterless constructor.
            var noDirectoryEntries = Activator.CreateInstance(processPersons.GetParameters()[2].ParameterType);
            // Arguments follow ProcessPersons' declared order: the synchronization, the
            // earlier-imported persons, the directory entries, an empty dictionary and 5L.
            processPersons.Invoke(import, new object[] { synchronization, importedPersons, noDirectoryEntries, new Dictionary<long, dbLitePerson>(), 5L });

            // Kept (saved without its keys and PIN), not deleted.
            Assert.Contains("Save", calls);
            // Save present and Delete absent is what separates the Deactivate mode from deletion.
            Assert.DoesNotContain("Delete", calls);
        }
    }
}
