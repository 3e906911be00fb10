using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using Syvoto.UniLock.Common.CommonClassLib.PersonSearchName;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataExchange.Common;
using Syvoto.UniLock.Common.Types.DataExchange.Import.ActiveDirectoryIntegration;
using Syvoto.UniLock.Common.Types.DataExchange.Import.DriverSetup;
using Syvoto.UniLock.Common.Types.DataExchange.Import.WinkasIntegration;
using Syvoto.UniLock.Common.Types.DataExchange.Import.WinkasIntegration.Api;
using Syvoto.UniLock.Common.Types.LiveDataTypes;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Person;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.ActiveDirectoryIntegration;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.Common;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.WinkasIntegration;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation;
using UniLock.Tests.LogsFields;
using UniLock.Tests.Server;
using Xunit;

namespace UniLock.Tests.DataExchange
{
    public class ImportPersonGroupTests
    {
        private static readonly long Group = UniLockOID.GetBaseOID(UniLockObjectType.PersonGruppe) + 3;

        /// <summary>
        /// The server with one person group, "Hal", in its person-group table; the imports read their group lists through the data layer.
        /// Other calls go to answer first.
        /// </summary>
        private static IBusinessLayerFactory Server(Func<string, object[], object> answer = null)
        {
            var groups = new DataTable();
            groups.Columns.Add("OID", typeof(int));
            groups.Columns.Add("Navn", typeof(string));
            groups.Rows.Add((int)Group, "Hal");
            var data = new DataRepositoryMssql(new RecordingSqlProvider(new List<string>(), null, text => text.StartsWith("SELECT OID,Navn FROM PersonGrupper ") ? groups : null));
            return InterfaceFake<IBusinessLayerFactory>.Create((name, args) =>
            {
                if (name != "GetOidDictionary")
                    return answer?.Invoke(name, args);
                var result = data.GetOIDDictionary(out var oids, (UniLockObjectType)args[1]);
                args[0] = oids;
                return result;
            });
        }

        /// <summary>A Winkas channel with resource "7" mapped to the person group.</summary>
        private static ImportDriverSetupWinkas WinkasChannel()
        {
            var resource = new ImportWinkasResource(1, "7", "Hal", new SortedList<uint, ImportSubObjectPrioritized> { [0] = new ImportSubObjectPrioritized(Group) }, new List<ImportSubObject>());
            return new ImportDriverSetupWinkas(DataExchangeChannelNumber.ChannelA, true, "u", "p", "1", new SortedList<uint, ImportWinkasResource> { [0] = resource });
        }

        /// <summary>The server's search-name setup (empty) and persons (none), the Winkas service's answer to the events request, and the person saves, recorded by name.</summary>
        private static object Winkas(string name, object[] args, string events, List<string> saved)
        {
            switch (name)
            {
                case "Load" when args.Length == 1:
                    args[0] = new List<DomPersonMasterFieldSetup>();
                    return UniLockDBResult.OK;
                case "Load" when args.Length == 8:
                    // The booking owners are not in the database yet.
                    args[1] = new LDPersonMasterData(); args[2] = new List<dbNoegle>(); args[3] = new List<dbPersonDirectAccessRight>(); args[4] = new List<PersonGroupMembership>(); args[5] = new List<dbGyldighedsPeriode>();
                    return new UniLockDBResult(UniLockDBResultEnums.PersonNotFound, string.Empty, string.Empty);
                case "GetEvents":
                    return events;
                case "Save" when args[0] is LDPerson person:
                    saved.Add(person.Name);
                    return UniLockDBResult.OK;
            }
            return null;
        }

        /// <summary>
        /// A Winkas run whose response books resource "7" for two owners (new to the database) saves both, named by the
        /// search name the import's own generator builds (ImportWinkas.Execute -> ProcessPersons).
        /// </summary>
        [Fact]
        public void AWinkasRunSavesEveryBookingOwnerUnderTheirName()
        {
            const string events = "{\"Resources\":[{\"Id\":7,\"ResourceCalendarbookings\":[{\"ResourceCalendarbooking\":{\"Subject\":\"Badminton\"},\"BookingOwners\":[" +
                "{\"OwnerId\":17,\"FirstName\":\"Bo\",\"LastName\":\"Hansen\",\"Key\":\"1234\"},{\"OwnerId\":18,\"FirstName\":\"Ida\",\"LastName\":\"Berg\",\"Key\":\"5678\"}]}]}]}";
            var saved = new List<string>();

            new ImportWinkas(Server((name, args) => Winkas(name, args, events, saved)), WinkasChannel(), null, false, false).Execute();

            Assert.Equal(new[] { "Bo Hansen", "Ida Berg" }, saved);
        }

        /// <summary>
        /// A booking of a resource the channel maps to a person group, read by the import's person editor, goes through the
        /// import's access step (UpdateAffectedPersons); the import saves only persons ShouldUpdateCreatePerson accepts.
        /// </summary>
        [Fact]
        public void AWinkasBookingOwnerGetsTheBookedResourcesPersonGroup()
        {
            var setup = WinkasChannel();
            var import = new ImportWinkas(Server((name, args) => Winkas(name, args, null, null)), setup, null, false, false);
            // The import's own search-name generator and person load (the booking owner is not in the database yet).
            MethodInfo Own(string name) => typeof(ImportWinkas).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic);
            var person = new ImportEditPersonWinkasBooking(setup, (IPersonSearchNameGenerator)Own("GetPersonSearchNameGenerator").Invoke(import, null),
                (LoadPersonDelegate)Own("GetLoadPersonDelegate").Invoke(import, null));
            var editPersons = new Dictionary<string, ImportEditPerson>();
            person.LoadCreate("7", new WinkasJsonCalendarbooking { Subject = "Badminton" }, new WinkasJsonBookingOwner { OwnerId = 17, FirstName = "Bo", LastName = "Hansen", Key = "1234" }, ref editPersons);
            var persons = editPersons.Values.ToList();

            Own("UpdateAffectedPersons").Invoke(import, new object[] { person, persons });

            // The persons the import goes on to save (ProcessPersons' filter) and their groups.
            Assert.Equal(new[] { Group }, Assert.Single(persons.Where(person.ShouldUpdateCreatePerson)).GroupAccessRights.Select(r => r.GroupOid));
        }

        /// <summary>
        /// A person the directory import brought in earlier, member of the person group its directory group maps to, goes through
        /// the import's step for the persons found in the directory (UpdateAffectedPersons) or for leavers it keeps (LoadDeletedPersons).
        /// </summary>
        [Theory]
        [InlineData("UpdateAffectedPersons")]
        [InlineData("LoadDeletedPersons")]
        public void ADirectoryPersonKeepsItsPersonGroup(string step)
        {
            var adGroup = new ImportActiveDirectoryGroupAccessRights(1, "cn=staff", "Staff", new SortedList<uint, ImportSubObjectPrioritized> { [0] = new ImportSubObjectPrioritized(Group) });
            var setup = new ImportDriverSetupActiveDirectory(DataExchangeChannelNumber.ChannelA, true, "dc.example", "svc", string.Empty,
                ActiveDirectorySynchronizationMode.ManuelFiltering, false, string.Empty, MasterDataFieldNumber.Field01, string.Empty,
                new List<ImportActiveDirectoryGroup>(), string.Empty, string.Empty, ActiveDirectoryPersonDeletionMode.RemoveMasterdatafields,
                true, new SortedList<uint, ImportActiveDirectoryGroupAccessRights> { [0] = adGroup }, false,
                new SortedList<uint, ImportActiveDirectoryGroupOperatorGroups>(), new Dictionary<ActiveDirectorySourceFieldId, string>());
            var import = new ActiveDirectoryImport(Server(), setup, null, false, false);
            var person = new ImportEditPersonActiveDirectoryAccessor(setup, null, (out dbPerson p, out LDPersonMasterData m, out List<dbNoegle> k, out List<dbPersonDirectAccessRight> d,
                out List<PersonGroupMembership> g, out List<dbGyldighedsPeriode> v, PersonUniqueField f, object value) =>
            {
                p = new dbPerson { OID = 42, ObjectName = "Bo" }; m = new LDPersonMasterData(); k = new List<dbNoegle>(); d = new List<dbPersonDirectAccessRight>();
                g = new List<PersonGroupMembership> { new PersonGroupMembership { GroupOid = Group, GroupName = "Hal" } }; v = new List<dbGyldighedsPeriode>();
                return UniLockDBResult.OK;
            }, 5, new Dictionary<string, string>(), null);
            var editPersons = new Dictionary<string, ImportEditPerson>();
            var importedPersons = new Dictionary<long, dbLitePerson> { [42] = new dbLitePerson { Oid = 42, Name = "Bo", FieldText = "guid-42" } };

            var method = typeof(ActiveDirectoryImport).GetMethod(step, BindingFlags.Instance | BindingFlags.NonPublic);
            if (step == "UpdateAffectedPersons")
            {
                editPersons["guid-42"] = ((IImportEditPersonBase)person).LoadCreate(5, PersonUniqueField.Oid, 42L, false, true, true);
                method.Invoke(import, new object[] { person, editPersons, importedPersons });
            }
            else
                method.Invoke(import, new object[] { editPersons, person, importedPersons });

            // The groups the import saves the person with.
            Assert.Equal(new[] { Group }, editPersons.Values.Single().GroupAccessRights.Select(r => r.GroupOid));
        }
    }
}
