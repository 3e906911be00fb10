/*
 * Checks that XmlImport's update of a shared exception period finds the stored period by its name.
 * The handler's Load is served by the server's SharedExceptionPeriodManipulator over a
 * SharedExceptionCache. The handler passes the import's key and DaoUniqueField through unchanged
 * and returns the manipulator's result and out period. It also notes whether any load succeeded
 * with OID 31.
 */
using System.IO;
using System.Text;
using Syvoto.UniLock.Common.CommonClassLib.DataExchange.Import;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Cache;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using UniLock.Tests.LogsFields;
using Xunit;

namespace UniLock.Tests.DataExchange
{
    public class XmlSharedExceptionPeriodTests
    {
        [Fact]
        public void TheXmlImportFindsAStoredSharedExceptionPeriodByItsName()
        {
            const string xml = "<UniLockData><SharedExceptionPeriods><SharedExceptionPeriod><Name Value=\"Sommerferie\"/><Mode Value=\"Update\"/>" +
                               "<Note Value=\"Lukket\"/></SharedExceptionPeriod></SharedExceptionPeriods></UniLockData>";
            // The server's period load over its cache, which holds the stored period.
            var cache = new SharedExceptionCache();
            // The cached period's name must match the file's Name value exactly.
            cache.AddOrUpdate(new dbSharedExceptionPeriod(50) { OID = 31, ObjectName = "Sommerferie" });
            // The factory answers every call with null; the period to find is in the cache passed
            // alongside it.
            var periods = new SharedExceptionPeriodManipulator(InterfaceFake<IBusinessLayerFactory>.Create((name, args) => null), cache);
            bool found = false;
            var handler = InterfaceFake<IDataManipulationHandler>.Create((name, args) =>
            {
                if (name == "Load" && args.Length == 3 && args[2] is DaoUniqueField field)
                {
                    var result = periods.Load(out var period, args[1], field);
                    args[0] = period;
                    // The |= keeps found true once any load has hit, even if later loads miss.
                    found |= result.IsOk && period?.OID == 31;
                    return result;
                }
                return null;
            });

            new XmlImport(new MemoryStream(Encoding.UTF8.GetBytes(xml)), handler, null, false, false).Execute(new ImportSetupXml(false));

            Assert.True(found);
        }
    }
}
