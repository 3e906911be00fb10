/*
 * Runs an XML import of one door over the server's GeneralObjectManipulator and checks that the
 * door's Polling Location name is turned into the OID of the stored locality with that name. The
 * locality names come from a gateway repository registered in a Unity container. The test puts
 * that container into UnityConfiguration's private static field for the run and clears it
 * afterwards. The data handler hands out the manipulator and records the saved control point.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using Syvoto.UniLock.Common.CommonClassLib.DataExchange.Import;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.Gateways;
using UniLock.Tests.Commands;
using UniLock.Tests.LogsFields;
using Unity;
using Xunit;

namespace UniLock.Tests.DataExchange
{
    public class XmlImportLookupTests
    {
        /// <summary>
        /// A door whose PollingLocation names a stored locality is saved with that locality's OID; the import finds it
        /// through the server's GeneralObjectManipulator, which reads localities from the gateway repository.
        /// </summary>
        [Fact]
        public void AnImportedControlPointGetsTheStoredLocalityItNames()
        {
            const string xml = "<UniLockData><Doors><Door><Name Value=\"Hovedindgang\"/><Mode Value=\"Create\"/>" +
                               "<Identification><Polling Location=\"Kælder\"/></Identification></Door></Doors></UniLockData>";
            // An OID two above the locality base; this is the value the saved door must carry.
            long locality = UniLockOID.GetBaseOID(UniLockObjectType.Lokalitet) + 2;
            // Private static field reached through reflection; the container set into it is where
            // the server code finds IGatewayRepository during the import.
            var field = typeof(UnityConfiguration).GetField("m_ContainerInstance", BindingFlags.NonPublic | BindingFlags.Static);
            var container = new UnityContainer();
            container.RegisterInstance(Fake.Create<IGatewayRepository>(new Dictionary<string, Func<object[], object>>
            {
                ["GetOidDictionary"] = a => { a[0] = new dbOIDDictionary(new Dictionary<long, string> { [locality] = "Kælder" }); return UniLockDBResult.OK; }
            }));
            field.SetValue(null, container);
            var general = new GeneralObjectManipulator(new DomObjectManipulator(), InterfaceFake<IULObjectManipulatorServer>.Create((name, args) => null));
            dbKPunkt saved = null;
            var handler = InterfaceFake<IDataManipulationHandler>.Create((name, args) =>
            {
                // get_GeneralObject is the property getter's name, so reading the handler's
                // GeneralObject yields the real manipulator.
                if (name == "get_GeneralObject")
                    return general;
                if (name == "Save" && args[0] is dbKPunkt controlPoint)
                    saved = controlPoint;
                return null;
            });
            try
            {
                new XmlImport(new MemoryStream(Encoding.UTF8.GetBytes(xml)), handler, null, false, false).Execute(new ImportSetupXml(false));
            }
            finally
            {
                // Cleared in finally so the container does not remain in the static field for
                // later tests, even when Execute throws.
                field.SetValue(null, null);
            }

            // If no door was saved, saved is null and this line fails with a
            // NullReferenceException.
            Assert.Equal(locality, saved.LocalityOID);
        }
    }
}
