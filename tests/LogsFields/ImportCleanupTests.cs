/*
 * Runs the import cleanup against faked data-layer interfaces to show that it deletes a person the
 * same import created. The person is made by the import's person editor, whose lookup callback
 * reports no match, so LoadCreate stamps a new person with the import's creator values. The fake
 * person store returns that person only when the creator filters passed to LoadFromCreator match
 * its stamp. The fake object manipulator records every delete it is asked for.
 */
using System.Collections.Generic;
using System.Linq;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataExchange.Import.DriverSetup;
using Syvoto.UniLock.Common.Types.LiveDataTypes;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.WinkasIntegration;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Xunit;

namespace UniLock.Tests.LogsFields
{
    public class ImportCleanupTests
    {
        // A person the Winkas import creates is stamped by the import's person editor; the Winkas
        // cleanup asks the person store for its import's persons (ProgramCreator = n, as the server's
        // SQL does) and deletes the one no booking keeps.
        [Fact]
        public void CleanupFindsAndDeletesThePersonTheImportCreated()
        {
            var setup = new ImportDriverSetupWinkas();
            // The delegate stands in for the person lookup: it sets every out collection to an
            // empty list and returns PersonNotFound, so LoadCreate creates a person instead of
            // loading one.
            var editPerson = new ImportEditPersonWinkasBooking(setup, null, (out dbPerson p, out LDPersonMasterData m, out List<dbNoegle> k, out List<dbPersonDirectAccessRight> d,
                out List<PersonGroupMembership> g, out List<dbGyldighedsPeriode> v, PersonUniqueField f, object value) =>
            {
                p = null; m = new LDPersonMasterData(); k = new List<dbNoegle>(); d = new List<dbPersonDirectAccessRight>(); g = new List<PersonGroupMembership>(); v = new List<dbGyldighedsPeriode>();
                return new UniLockDBResult(UniLockDBResultEnums.PersonNotFound, string.Empty, string.Empty);
            }).LoadCreate(setup.GetOperatorCreator(), PersonUniqueField.StamdataField01, "W-17", false);
            dbPerson imported = editPerson.Person;
            // The OID is set by hand because no database assigns one; the delete assertion expects
            // this value.
            imported.OID = 17;
            imported.ObjectName = "Hansen";

            var deleted = new List<long>();
            var persons = InterfaceFake<IPersonManipulator>.Create((name, args) =>
            {
                if (name == "LoadFromCreator")
                {
                    // The out list goes back through args[0]. args[1] and args[2] carry the
                    // program creator and the operator creator list, so a person stamped with
                    // other creator values would leave the list empty and nothing would be
                    // deleted.
                    args[0] = new[] { imported }.Where(p => p.ProgramCreator == (ProgramCreator)args[1] && ((List<long>)args[2]).Contains(p.OperatorCreator)).ToList();
                    return UniLockDBResult.OK;
                }
                return UniLockDBResult.Error;
            });
            var objects = InterfaceFake<IULObjectManipulator>.Create((name, args) => { deleted.Add((long)args[0]); return UniLockDBResult.OK; });
            // get_Person gets the person fake; every other member gets the object fake that
            // records deletes.
            var handler = InterfaceFake<IDataManipulationHandler>.Create((name, args) => name == "get_Person" ? (object)persons : objects);
            var database = InterfaceFake<IDatabaseFactory>.Create((name, args) => handler);
            var biz = InterfaceFake<IBusinessLayerFactory>.Create((name, args) => name == "GetDatabaseFactory" ? database : null);

            new CleanupWinkas(biz, setup, null, false, false).Execute();

            // Exactly one delete, for OID 17, shows the stamped person was found and removed once.
            Assert.Equal(new long[] { 17 }, deleted);
        }
    }
}
