/*
 * Checks that the private DeletePerson and DeleteControlpoint of ULObjectManipulator send DELETE
 * statements for each table holding rows of the deleted object. A DataRepositoryMssql over a
 * RecordingSqlProvider captures the SQL. The repository is reached through a RealProxy that
 * answers the environment settings load itself and forwards every other call. The business-layer
 * factory fake hands out that repository for GetDataManipulator, and the other manipulators are
 * fakes or lazies returning null. The recorded statements are compared in order with the expected
 * list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation;
using UniLock.Tests.LogsFields;
using Xunit;

namespace UniLock.Tests.Server
{
    /// <summary>The generic delete of a person and of a control point, with the SQL they send recorded.</summary>
    public class GenericObjectDeleteTests
    {
        [Fact]
        public void PersonAndControlPointDeletesClearTheTablesTheirSavesWrite()
        {
            var sql = new List<string>();
            // Every count finds one row, every query none.
            var provider = new RecordingSqlProvider(sql, 1);
            var data = (IDataRepository)new EnvironmentAnswered(new DataRepositoryMssql(provider)).GetTransparentProxy();
            // Only GetDataManipulator returns something, so any other factory member the delete
            // reaches yields null.
            var biz = InterfaceFake<IBusinessLayerFactory>.Create((name, args) => name == "GetDataManipulator" ? data : null);
            var objects = new ULObjectManipulator(biz, InterfaceFake<IPersonGroupMembershipManipulator>.Create((n, a) => null),
                InterfaceFake<IOperatorManipulator>.Create((n, a) => null), InterfaceFake<IOperatorGroupManipulator>.Create((n, a) => null),
                new Lazy<ITimetableManipulator>(() => null), new Lazy<ISecurityLevelTimetableManipulator>(() => null), new Lazy<ISpecialDayCalendarManipulator>(() => null), null);

            // Delete_Exe's switch (Person_RA, ControlPoint) calls these with the object it loaded (that load binds an SqlCommand).
            long person = UniLockOID.GetBaseOID(UniLockObjectType.Person) + 1;
            // Both delete helpers are private and take an already loaded object, so they are
            // reached by reflection with hand-built dbPerson and dbKPunkt values.
            typeof(ULObjectManipulator).GetMethod("DeletePerson", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(objects, new object[] { new dbPerson { OID = person } });
            long controlPoint = UniLockOID.GetBaseOID(UniLockObjectType.KPunkt) + 1;
            typeof(ULObjectManipulator).GetMethod("DeleteControlpoint", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(objects, new object[] { new dbKPunkt { OID = controlPoint, LogOpsaetning_OID = UniLockOID.GetBaseOID(UniLockObjectType.LogOpsaetning) + 1 } });

            // Only the first 15 statements are compared, seven for the person and eight for the
            // control point. Assert.Equal on sequences also checks their order, so a reordered
            // delete fails.
            Assert.Equal(new[]
            {
                $"DELETE FROM PersonGroupMembership WHERE Person_OID = {person}", $"DELETE FROM EffektiveAdgangsRettigheder WHERE Person_OID = {person}",
                $"DELETE FROM GyldighedsPerioder WHERE Tabel_OID = {person}", $"DELETE FROM ExceptionList WHERE OwnerOid = {person}",
                $"DELETE FROM Noegler WHERE NoegleEjer_OID = {person}", $"DELETE FROM Stamdata WHERE Person_OID = {person}", $"DELETE FROM Personer WHERE OID = {person}",
                $"DELETE FROM EffektiveAdgangsRettigheder WHERE KPunkt_OID = {controlPoint}", $"DELETE FROM InputOpsaetninger WHERE KPunkt_OID = {controlPoint}",
                $"DELETE FROM OutputOpsaetninger WHERE KPunkt_OID = {controlPoint}", $"DELETE FROM KPunktAlarmSetup WHERE KPunkt_OID = {controlPoint}",
                $"DELETE FROM AlarmSetup WHERE OID = {controlPoint}", $"DELETE FROM ControlPointScreenAlarm WHERE ControlPointOid = {controlPoint}",
                $"DELETE FROM ForcedSecurityLevelSetup WHERE ControlpointOID = {controlPoint}", $"DELETE FROM KPunkter WHERE OID = {controlPoint}",
            }, sql.Take(15));
        }

        /// <summary>The server's data layer; the environment setup is answered here, as its load binds an SqlCommand (SQL Server).</summary>
        private class EnvironmentAnswered : RealProxy
        {
            /// <summary>
            /// The real repository that receives every call except the environment load.
            /// </summary>
            private readonly DataRepositoryMssql m_Repository;
            public EnvironmentAnswered(DataRepositoryMssql repository) : base(typeof(IDataRepository)) { m_Repository = repository; }

            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                // A copy, so out values written below travel back in the ReturnMessage without
                // changing the caller's message.
                var args = (object[])call.Args.Clone();
                bool environment = call.MethodName == nameof(IDataRepository.LoadIndstillingsOmgivelse);
                if (environment)
                    args[0] = new dbIndstillingsOmgivelse();
                // The environment load returns OK with an empty settings object. Other calls run
                // on the repository through reflection, which writes out and ref values back into
                // args.
                object result = environment ? UniLockDBResult.OK : call.MethodBase.Invoke(m_Repository, args);
                // Passing args with its length hands those out values back to the caller through
                // the transparent proxy.
                return new ReturnMessage(result, args, args.Length, call.LogicalCallContext, call);
            }
        }
    }
}
