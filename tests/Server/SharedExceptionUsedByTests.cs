/*
 * Checks that SharedExceptionPeriodManipulator.LoadUsedBy, given a period's name, first resolves
 * the name to the period's OID and then lists the persons using that OID. One local function
 * answers every fake call by member name, for the business-layer factory and for the internal
 * data-manipulation handler alike. The handler interface is looked up by its full name in the
 * server assembly, and InterfaceFake is closed over it with MakeGenericType.
 */
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Cache;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using UniLock.Tests.LogsFields;
using Xunit;

namespace UniLock.Tests.Server
{
    /// <summary>
    /// The used-by list of a shared exception period, asked for by the period's name: the name is
    /// looked up among the shared exception periods.
    /// </summary>
    public class SharedExceptionUsedByTests
    {
        [Fact]
        public void APersonUsingASharedExceptionPeriodIsListedWhenThePeriodIsNamed()
        {
            const long period = 31, person = 4711;
            // Answer captures this variable, so GetDataManipulationFactory returns the handler
            // only once it is assigned after the function is declared.
            object handling = null;
            object Answer(string name, object[] args)
            {
                switch (name)
                {
                    case "GetDataManipulationFactory":
                        return handling;
                    // Any other name or object type gets EmptyResultSet, so the lookup depends on
                    // both the name and the SharedExceptionPeriod type.
                    case "GetDomOIDFromName":
                        // The data database holds one shared exception period of that name.
                        if ((string)args[0] != "Sommerferie" || (UniLockObjectType)args[1] != UniLockObjectType.SharedExceptionPeriod)
                            return UniLockDBResult.EmptyResultSet;
                        // The OID goes out through the third argument.
                        args[2] = period;
                        return UniLockDBResult.OK;
                    case "UsingSharedException":
                        args[1] = new dbOIDDictionary();
                        return UniLockDBResult.OK;
                    case "LoadDataExchangesUsingSharedExceptionPeriod":
                        args[2] = new dbOIDDictionary();
                        return UniLockDBResult.OK;
                    case "LoadPersonsUsingSharedExceptionPeriod":
                        var persons = new dbOIDDictionary();
                        // The person appears only when asked about OID 31, so the final assert
                        // also proves the name was turned into that OID first.
                        if ((long)args[0] == period)
                            persons.Elements[person] = "Bo";
                        args[1] = persons;
                        return UniLockDBResult.OK;
                }
                // Members not in the switch get null.
                return null;
            }
            var internalHandler = typeof(SharedExceptionPeriodManipulator).Assembly.GetType("Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation.IDataManipulationHandlerInternal");
            handling = typeof(InterfaceFake<>).MakeGenericType(internalHandler).GetMethod("Create").Invoke(null, new object[] { (System.Func<string, object[], object>)Answer });
            var periods = new SharedExceptionPeriodManipulator(InterfaceFake<IBusinessLayerFactory>.Create(Answer), new SharedExceptionCache());

            Assert.True(periods.LoadUsedBy(out var usedBy, "Sommerferie", DaoUniqueField.Name).IsOk);
            Assert.Equal("Bo", usedBy.GetObjects(UniLockObjectType.Person).Elements[person]);
        }
    }
}
