using System;
using System.Collections.Generic;
using System.Reflection;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.CommonClassLib.ValidityPeriods;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.License;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Person;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Manager;
using UniLock.Tests.LogsFields;
using Xunit;

namespace UniLock.Tests.DataExchange
{
    public class XmlImportedValidityTests
    {
        [Theory]
        // The validity modes XmlImport gives a person for PeriodsOfValidityEnabled "true" and "false".
        [InlineData(ValidityValues.UnconditionallyValid)]
        [InlineData(ValidityValues.Invalid)]
        public void AnXmlImportedPersonInsideItsValidityPeriodHasValidKeys(ValidityValues imported)
        {
            var singleton = typeof(ULLicense).GetNestedType("ULLicenseSingleton", BindingFlags.NonPublic).GetField("instance");
            var before = singleton.GetValue(null);
            try
            {
                // The server's licence in its demo mode, which holds the validity right the key check asks for.
                ULLicensePoller.CreateClient(InterfaceFake<ILicenseManipulator>.Create((name, args) =>
                {
                    args[0] = new dbLicense { IsDemo = true };
                    args[2] = new List<ProgramRight>();
                    return null;
                }));
                ULLicense.Instance.GetRightsFromCfgFile(SoftwareNumber.UniLockServer, 256);
                var person = new LDPerson
                {
                    GyldighedsStyring = imported,
                    ValidityPeriods = new List<dbGyldighedsPeriode> { new dbGyldighedsPeriode { FromDateTime = DateTime.Now.AddDays(-1), ToDateTime = DateTime.Now.AddDays(1) } }
                };

                // The check ControlUnitSetupDataHandler makes before it sends a person's keys to a control unit.
                Assert.True(ValidityPeriodCalculator.CheckValid(person));
            }
            finally
            {
                singleton.SetValue(null, before);
            }
        }
    }
}
