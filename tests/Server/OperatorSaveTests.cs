/*
 * Exercises saving operators and groups, the refused deletion of the administrator, the Web API's
 * operator type mapping, the storing of group rights and the lookup of session configurations.
 * Each test gets a fresh list-backed group table and a fresh call log, because xUnit builds a new
 * instance of the class for each test. One delegate answers every faked store interface by member
 * name; it logs the name and returns canned rows for the administrator, so tests can check which
 * store operations ran. The two manipulators reach each other through the validation helper's
 * lazies, so both fields must be set before any test runs. Entity Framework queries run over
 * in-memory lists, and SaveChanges writes nothing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Core.EntityClient;
using System.Data.Entity.Infrastructure;
using System.Linq;
using System.Linq.Expressions;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.CommonClassLib.Operators;
using Syvoto.UniLock.Common.PollerCommunication.ClientMessaging;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.License;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.ActivityLog;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Cache;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Validation;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Manager;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Controllers;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoMappers.OperatorDtoMapper;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.Operator;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.OperatorGroup;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.OperatorSessionConfigurations;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.Factory;
using UniLock.Tests.LogsFields;
using Xunit;

namespace UniLock.Tests.Server
{
    /// <summary>
    /// The server's operator and operator-group manipulators, joined as the server joins them (the validation
    /// helper over the manipulators themselves), over the operator-group repository with its table in memory
    /// (no SQL Server here); the other stores are fakes. The administrators' group is the row the database
    /// update writes (GroupType 1) with the administrator (OperatorType 2) as its member.
    /// </summary>
    public class OperatorSaveTests
    {
        /// <summary>
        /// This object is static and shared by all tests. LoadOperator returns it for any OID, so
        /// Delete and AdminSession both see this operator.
        /// </summary>
        private static readonly DomOperator Admin = new DomOperator { OID = 3001, Guid = Guid.NewGuid(), ObjectName = "Admin", LoginName = "Admin", OperatorType = (OperatorType)2 };
        /// <summary>
        /// The only row the group table starts with. Its OID is what AdminSession loads, and the
        /// fakes report it as the administrator's only group.
        /// </summary>
        private static readonly efOperatorGroups AdminGroupRow = new efOperatorGroups { OID = 4001, Guid = Guid.NewGuid(), Name = "Administratoer", GroupType = 1 };

        /// <summary>
        /// Rows added in one test do not reach another test, but this row object itself is static
        /// and shared.
        /// </summary>
        private readonly MemorySet<efOperatorGroups> m_Groups = new MemorySet<efOperatorGroups>(AdminGroupRow);
        /// <summary>
        /// Holds the member name of every faked store call, in order. Tests clear it after setup so
        /// that only the calls of the action under test are checked.
        /// </summary>
        private readonly List<string> m_Calls = new List<string>();
        /// <summary>
        /// Set in the constructor after the validation helper is built. The helper's lazies read it
        /// only when first used.
        /// </summary>
        private readonly OperatorManipulator m_Operators;
        private readonly OperatorGroupManipulator m_OperatorGroups;

        public OperatorSaveTests()
        {
            // A single delegate serves every faked interface and matches on the member name alone.
            // Members of the same name on different interfaces therefore get the same answer, and
            // any name not listed returns null.
            Func<string, object[], object> stores = (name, args) =>
            {
                m_Calls.Add(name);
                switch (name)
                {
                    case "LoadOperator": return Admin;
                    // The argument-count guard picks the three-parameter overload, whose third
                    // argument receives the membership linking the administrator to its group.
                    case "LoadMembership" when args.Length == 3:
                        args[2] = new OperatorGroupMembership { Guid = Guid.NewGuid(), OperatorGuid = Admin.Guid, OperatorGroupGuid = AdminGroupRow.Guid };
                        return UniLockDBResult.OK;
                    // The group's only member is the administrator.
                    case "LoadMembershipsForOperatorGroup": args[1] = new List<long> { Admin.OID }; return UniLockDBResult.OK;
                    // The administrator belongs only to the administrators' group.
                    case "LoadMembershipsForOperator": args[1] = new List<long> { AdminGroupRow.OID }; return UniLockDBResult.OK;
                    // All three uniqueness and validity checks pass.
                    case "IsGuidUnique":
                    case "IsNameValid":
                    case "IsLoginNameValid": return UniLockDBResult.OK;
                    // Each request gets a new context over the same m_Groups list, so rows saved
                    // through one context are visible through the next.
                    case "GetUniLockDataContext": return new MemoryContext(m_Groups);
                    default: return null;
                }
            };
            // The lazies let the helper be built before the manipulators it wraps exist; building
            // them eagerly here would capture null fields.
            var validation = new ManipulatorValidationHelper(new Lazy<IOperatorManipulator>(() => m_Operators), new Lazy<IOperatorGroupManipulator>(() => m_OperatorGroups),
                new Lazy<IOperatorModuleSetupManipulator>(() => InterfaceFake<IOperatorModuleSetupManipulator>.Create(stores)));
            m_Operators = new OperatorManipulator(InterfaceFake<IOperatorRepository>.Create(stores), InterfaceFake<IOperatorGroupMembershipManipulator>.Create(stores),
                InterfaceFake<IOperatorCache>.Create(stores), validation, InterfaceFake<IOperatorActionManipulator>.Create(stores), InterfaceFake<IServerToClientMessageHandler>.Create(stores),
                InterfaceFake<IActivityLogHandler>.Create(stores), new Lazy<IObjectIdentifierCache>(() => InterfaceFake<IObjectIdentifierCache>.Create(stores)),
                InterfaceFake<IOperatorModuleSetupManipulator>.Create(stores));
            // Unlike the operator side, the group repository is the real one, so group saves reach
            // m_Groups.
            m_OperatorGroups = new OperatorGroupManipulator(InterfaceFake<IBusinessLayerFactory>.Create(stores),
                new OperatorGroupRepository(InterfaceFake<IDataLayerOperationFactory>.Create(stores)), InterfaceFake<IOperatorActionManipulator>.Create(stores),
                InterfaceFake<IServerToClientMessageHandler>.Create(stores), InterfaceFake<IOperatorGroupMembershipManipulator>.Create(stores),
                InterfaceFake<IOperatorGroupCache>.Create(stores), validation, new Lazy<IObjectIdentifierCache>(() => InterfaceFake<IObjectIdentifierCache>.Create(stores)));
        }

        /// <summary>
        /// Loads the group through the real manipulator, so the session carries the group as read
        /// from the in-memory row. The store calls made here are logged.
        /// </summary>
        private dbSessionInfo AdminSession()
        {
            m_OperatorGroups.LoadOperatorGroup(out DomOperatorGroup group, AdminGroupRow.OID);
            return new dbSessionInfo(Admin, group);
        }

        /// <summary>
        /// The administrators' group, and the server's own session (the one the "empty database" uses to
        /// create the default administrator and group), get the operator and the group to the stores.
        /// </summary>
        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void AdministratorsAndTheServerSaveOperatorsAndGroups(bool administrators)
        {
            // The server's licence client with no licence rights (the two-operator limit is checked).
            ULLicensePoller.CreateClient(InterfaceFake<ILicenseManipulator>.Create((name, args) =>
            {
                // Fills the first out argument with a non-demo licence and the third with an empty
                // rights list.
                args[0] = new dbLicense { IsDemo = false };
                args[2] = new List<ProgramRight>();
                return null;
            }));
            ULLicense.Instance.GetRightsFromCfgFile(SoftwareNumber.UniLockServer, 256);
            // The false case uses the system operator with the built-in group, no PC name, and the
            // Firmaplan program number.
            var session = administrators ? AdminSession() : new dbSessionInfo(SystemOperator.Instance, BuiltInOperatorGroup.Instance, null, SoftwareNumber.UniLock_Firmaplan);
            // Clears the calls made while building the session, so only the saves' calls are
            // checked.
            m_Calls.Clear();

            m_OperatorGroups.Save(out _, new DomOperatorGroup { ObjectName = "Administratorer", GroupType = OperatorGroupType.ManipulateGroup }, session, false, false);
            // The group row reached the in-memory table through the real repository.
            Assert.Contains(m_Groups, g => g.Name == "Administratorer");

            // The membership names the administrators' group by its OID.
            m_Operators.Save(out _, new DomOperator { ObjectName = "Admin", LoginName = "Admin", OperatorType = OperatorType.SuperOperator, Password = string.Empty, Memberships = new List<long> { AdminGroupRow.OID } }, session, false, false);
            // Because calls are matched by name only, this shows that some faked store's Save was
            // reached.
            Assert.Contains("Save", m_Calls);
        }

        [Fact]
        public void TheAdministratorIsNotDeleted()
        {
            // The administrator deletes itself, using its own session.
            var result = m_Operators.Delete(Admin.OID, AdminSession(), false, false);

            Assert.Equal(UniLockDBResultEnums.ActiveDirectoryOperatorUnDeletable, result.Result);
            // The refusal comes before any store Delete call.
            Assert.DoesNotContain("Delete", m_Calls);
        }

        /// <summary>An operator the Web API creates without naming its type reads back as a password (UniLock) operator.</summary>
        [Fact]
        public void AWebApiOperatorWithoutATypeReadsBack()
        {
            // Every call on the mapper's data-access fake returns null.
            var mapper = new OperatorDtoMapper(InterfaceFake<IDataAccessUtilityClass>.Create((n, a) => null));
            // The DTO sets no OperatorType.
            var created = mapper.MapToDomain(new OperatorDto { Name = "Web", Username = "web", Password = "Hemmelig1" }, new DomOperator(), true);

            // The round trip back to a DTO shows which type the domain object took.
            Assert.Equal(WebAPIOperatorType.UniLock, mapper.MapToDto(created, new DomLanguage()).OperatorType);
        }

        /// <summary>A group the editor's window makes (ObjectOperatorGroups) keeps its rights in the table.</summary>
        [Fact]
        public void RegularGroupRightsAreSaved()
        {
            var group = new DomOperatorGroup { ObjectName = "Vagt", GroupType = OperatorGroupType.UniLock, Guid = Guid.NewGuid() };
            // A single read-only right, so exactly one rights row is expected.
            group.OperatorRights.Add(new DomOperatorRight { RightObjectType = UniLockObjectType.Application, SubRightObjectType = UniLockObjectType.Person, AccessRight = AccessRight.ReadOnlyAccess });

            // A new repository whose fake factory returns a context over the same m_Groups. Save
            // reports the new group's OID through its out argument.
            new OperatorGroupRepository(InterfaceFake<IDataLayerOperationFactory>.Create((n, a) => new MemoryContext(m_Groups))).Save(group, out long oid);

            // Single fails if the OID matches more than one row, or if the save wrote zero rights
            // or more than one.
            var saved = m_Groups.Single(g => g.OID == oid).OperatorGroupRights.Single();
            // The right is stored as a number and cast back to the enum here.
            Assert.Equal(AccessRight.ReadOnlyAccess, (AccessRight)saved.AccessRight);
        }

        /// <summary>
        /// An operator with no last used membership (a built-in operator) that opens the editor on the same PC
        /// twice gets the session configuration stored the first time, not the statistics client's, so the windows and settings kept under
        /// its OID are found again and no second row is added.
        /// </summary>
        [Fact]
        public void ASessionWithoutAMembershipFindsItsStoredConfiguration()
        {
            // The statistics client's configuration on the same PC has no membership either.
            var configurations = new MemorySet<efOperatorSessionConfigurations>(new efOperatorSessionConfigurations { OID = 9001, PCName = "PC1", ProgramNumber = (short)SoftwareNumber.AdgangsStatistik });
            // The repository is created by reflection from its full type name, with the fake
            // factory as its constructor argument.
            var repository = (IOperatorSessionConfigurationRepository)Activator.CreateInstance(
                typeof(OperatorSessionConfigurationsManipulator).Assembly.GetType("Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.OperatorSessionConfigurations.OperatorSessionConfigurationRepository"),
                InterfaceFake<IDataLayerOperationFactory>.Create((n, a) => new MemoryContext(m_Groups, configurations)));
            // A built-in operator with no LastUsedMembershipGuid set.
            var builtIn = new DomOperator { OID = 3002, Guid = Guid.NewGuid(), ObjectName = "Service", OperatorType = OperatorType.BuiltIn };
            // The cast to object lets the conditional pair the tuple with null.
            var validation = InterfaceFake<IManipulatorValidationHelper>.Create((n, a) => n == "GetSessionOperatorInfo" ? (object)(builtIn, (DomOperatorGroup)BuiltInOperatorGroup.Instance) : null);
            var manipulator = new OperatorSessionConfigurationsManipulator(repository, validation);
            // The same PC as the stored row, but the editor's program number rather than the
            // statistics client's.
            var session = new dbSessionInfo(builtIn, BuiltInOperatorGroup.Instance, "PC1", SoftwareNumber.AdgangsEditor);

            // The first load must add a row, because the only stored row belongs to another
            // program.
            Assert.True(manipulator.Load(session, out OperatorSessionConfiguration first).IsOk);
            // The second load, with an identical session, must find that row.
            Assert.True(manipulator.Load(session, out OperatorSessionConfiguration second).IsOk);

            // Both loads return the same row.
            Assert.Equal(first.OID, second.OID);
            // The statistics client's row was not taken.
            Assert.NotEqual(9001, first.OID);
            // The two rows are the original and the one added by the first load.
            Assert.Equal(2, configurations.Count());
        }

        /// <summary>A second workstation opening the editor for a membership already stored from another PC gets a row of its own; the other PC's row is kept.</summary>
        [Fact]
        public void ASecondWorkstationKeepsTheFirstWorkstationsConfiguration()
        {
            var membership = Guid.NewGuid();
            // The stored row links the membership, PC1 and the editor.
            var first = new efOperatorSessionConfigurations { OID = 9001, OperatorGroupMembership_Guid = membership, PCName = "PC1", ProgramNumber = (short)SoftwareNumber.AdgangsEditor };
            var configurations = new MemorySet<efOperatorSessionConfigurations>(first);
            var repository = (IOperatorSessionConfigurationRepository)Activator.CreateInstance(
                typeof(OperatorSessionConfigurationsManipulator).Assembly.GetType("Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.OperatorSessionConfigurations.OperatorSessionConfigurationRepository"),
                InterfaceFake<IDataLayerOperationFactory>.Create((n, a) => new MemoryContext(m_Groups, configurations)));
            // The operator's last used membership is the one stored from PC1.
            var member = new DomOperator { OID = 3003, Guid = Guid.NewGuid(), ObjectName = "Member", OperatorType = OperatorType.BuiltIn, LastUsedMembershipGuid = membership };
            var validation = InterfaceFake<IManipulatorValidationHelper>.Create((n, a) => n == "GetSessionOperatorInfo" ? (object)(member, (DomOperatorGroup)BuiltInOperatorGroup.Instance) : null);
            var manipulator = new OperatorSessionConfigurationsManipulator(repository, validation);

            // The same membership and program, but from PC2.
            Assert.True(manipulator.Load(new dbSessionInfo(member, BuiltInOperatorGroup.Instance, "PC2", SoftwareNumber.AdgangsEditor), out OperatorSessionConfiguration second).IsOk);

            // A new row was made for PC2.
            Assert.NotEqual(9001, second.OID);
            // The PC1 row was not rewritten to PC2.
            Assert.Equal("PC1", first.PCName);
            // The two rows are the original and the one added for PC2.
            Assert.Equal(2, configurations.Count());
        }

        /// <summary>The data context with its operator-group table (and session configurations) in memory; saving changes nothing else.</summary>
        private class MemoryContext : UniLockDataContext
        {
            /// <summary>
            /// The connection string only meets the base constructor's needs; the sets assigned
            /// below replace the context's own, so queries run over lists.
            /// </summary>
            public MemoryContext(MemorySet<efOperatorGroups> groups, MemorySet<efOperatorSessionConfigurations> sessionConfigurations = null)
                : base(new EntityConnectionStringBuilder
                {
                    Metadata = "res://*/_3_DataLayer.DataManipulation.UniLockData.csdl|res://*/_3_DataLayer.DataManipulation.UniLockData.ssdl|res://*/_3_DataLayer.DataManipulation.UniLockData.msl",
                    Provider = "System.Data.SqlClient",
                    ProviderConnectionString = "Data Source=.;Initial Catalog=UniLock;Integrated Security=True"
                }.ToString())
            {
                OperatorGroups = groups;
                // When no configurations are given, the context keeps its own set.
                if (sessionConfigurations != null)
                    OperatorSessionConfigurations = sessionConfigurations;
            }

            /// <summary>
            /// Writes nothing and reports zero rows. Rows added to a set are already in its list.
            /// </summary>
            public override int SaveChanges() => 0;
        }

        /// <summary>
        /// Implements IQueryable over a list, so LINQ queries on the set run as LINQ to Objects.
        /// </summary>
        private class MemorySet<T> : DbSet<T>, IQueryable<T> where T : class
        {
            private readonly List<T> m_Rows;
            /// <summary>
            /// Built once over m_Rows; it enumerates the list each time, so later Adds show up in
            /// queries.
            /// </summary>
            private readonly IQueryable<T> m_Query;
            public MemorySet(params T[] rows) { m_Rows = rows.ToList(); m_Query = m_Rows.AsQueryable(); }
            /// <summary>
            /// Appends the entity as given and returns the same instance.
            /// </summary>
            public override T Add(T entity) { m_Rows.Add(entity); return entity; }
            /// <summary>
            /// Returns the set itself, so include paths load nothing beyond what the rows already
            /// hold.
            /// </summary>
            public override DbQuery<T> Include(string path) => this;
            Type IQueryable.ElementType => m_Query.ElementType;
            Expression IQueryable.Expression => m_Query.Expression;
            IQueryProvider IQueryable.Provider => m_Query.Provider;
            /// <summary>
            /// Enumerates the list directly.
            /// </summary>
            IEnumerator<T> IEnumerable<T>.GetEnumerator() => m_Rows.GetEnumerator();
            IEnumerator IEnumerable.GetEnumerator() => m_Rows.GetEnumerator();
        }
    }
}
