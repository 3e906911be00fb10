/*
 * Builds an IntegrationFactory on fakes whose database side hands back one saved Active Directory
 * channel setup, then asks the factory for that channel's connection. The setup's address must
 * come back as an LDAP path. A failing call on the connection must then come from contacting the
 * directory, not from the factory's own check.
 */
using System;
using System.Collections.Generic;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataExchange.Common;
using Syvoto.UniLock.Common.Types.DataExchange.Import.ActiveDirectoryIntegration;
using Syvoto.UniLock.Common.Types.DataExchange.Import.DriverSetup;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using UniLock.Tests.Commands;
using Xunit;

namespace UniLock.Tests.DataExchange
{
    public class ActiveDirectoryConnectionTests
    {
        [Fact]
        public void TheFactorysConnectionOfAnActiveDirectoryChannelGoesToItsDirectory()
        {
            // The channel as the editor saves it: its domain and service account.
            var setup = new ImportDriverSetupActiveDirectory(DataExchangeChannelNumber.ChannelA, true, "127.0.0.1:1", "svc-unilock", string.Empty,
                ActiveDirectorySynchronizationMode.FromDomainRoot, false, string.Empty, MasterDataFieldNumber.Field01, string.Empty,
                new List<ImportActiveDirectoryGroup>(), string.Empty, "(objectClass=user)", ActiveDirectoryPersonDeletionMode.Delete,
                false, new SortedList<uint, ImportActiveDirectoryGroupAccessRights>(), false,
                new SortedList<uint, ImportActiveDirectoryGroupOperatorGroups>(), new Dictionary<ActiveDirectorySourceFieldId, string>());
            // The fakes are nested in the order the factory reaches them: the database factory,
            // then the data manipulation handler, then DataImport, then Load. Load writes a
            // one-item setup list into its first argument and returns OK.
            var data = Fake.Create<IDataManipulationHandler>(new Dictionary<string, Func<object[], object>>
            {
                ["get_DataImport"] = a => Fake.Create<IDataImportChannelManipulator>(new Dictionary<string, Func<object[], object>>
                {
                    ["Load"] = b => { b[0] = new List<ImportDriverSetup> { setup }; return UniLockDBResult.OK; }
                })
            });
            var database = Fake.Create<IDatabaseFactory>(new Dictionary<string, Func<object[], object>> { ["GetDataManipulationFactory"] = a => data });
            // Only the database and business-layer factories are given; the other four constructor
            // arguments are null.
            var factory = new IntegrationFactory(null, database, Fake.Create<IBusinessLayerFactory>(null), null, null, null);

            var connection = factory.GetActiveDirectoryConnection(DataExchangeChannelNumber.ChannelA);

            Assert.Equal("LDAP://127.0.0.1:1", connection.DomainPath);
            // Nothing answers there: the bind itself fails, not the factory's connection check.
            var fault = Record.Exception(() => connection.GetDirectoryEntryCount(string.Empty, "(objectClass=user)"));
            Assert.NotNull(fault);
            // The check goes by type name, so the test needs no reference to that exception type.
            Assert.DoesNotContain("ServiceLocalException", fault.GetType().Name);
        }
    }
}
