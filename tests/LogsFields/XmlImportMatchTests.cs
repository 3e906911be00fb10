using System.Collections.Generic;
using System.IO;
using System.Text;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.DataExchange.Import;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.License;
using Syvoto.UniLock.Common.Types.LiveDataTypes;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Manager;
using Xunit;

namespace UniLock.Tests.LogsFields
{
    public class XmlImportMatchTests
    {
        // An XML import identifies its person by "StamdataField12" (master-data field 14, XML user
        // field 13); the server's person load turns the unique field it is asked for into the
        // master-data column by UniLockTypeConversion, and must find the stored person by it.
        [Fact]
        public void PersonIsFoundByTheMasterDataFieldTheXmlNames()
        {
            const string xml = "<UniLockData><Persons><Person><Name Value=\"Hansen\"/><Mode Value=\"Update\"/>" +
                               "<IdentificationField Value=\"StamdataField12\"/><UserData><UserField ID=\"13\" Value=\"E-77\"/></UserData></Person></Persons></UniLockData>";
            var stored = new LDPersonMasterData { [MasterDataFieldNumber.Field14] = "E-77" };
            bool found = false;
            var handler = InterfaceFake<IDataManipulationHandler>.Create((name, args) =>
            {
                if (name == "Load" && args.Length == 8 && args[6] is PersonUniqueField field)
                {
                    var column = UniLockTypeConversion.UniqueFieldToMasterDataField(field);
                    found |= column.HasValue && stored.ContainsKey(column.Value) && Equals(stored[column.Value], args[7]);
                    return UniLockDBResult.Error;
                }
                return null;
            });

            // The server's licence client with no licence rights: the import stays limited to ten persons.
            ULLicensePoller.CreateClient(InterfaceFake<ILicenseManipulator>.Create((name, args) =>
            {
                args[0] = new dbLicense { IsDemo = false };
                args[2] = new List<ProgramRight>();
                return null;
            }));
            ULLicense.Instance.GetRightsFromCfgFile(SoftwareNumber.UniLockServer, 256);
            new XmlImport(new MemoryStream(Encoding.UTF8.GetBytes(xml)), handler, null, false, false).Execute(new ImportSetupXml(true));

            Assert.True(found);
        }
    }
}
