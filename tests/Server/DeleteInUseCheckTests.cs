/*
 * Checks that TimetableManipulator.Delete refuses to delete a timetable when one of its usage
 * queries fails. All four dependencies are fakes built over the same Answer function. Answer keys
 * its reply on the method name and writes out-values into the argument array. Every usage query
 * except the area one reports an empty result. The recorded call names then show that the area
 * query was reached and that no Delete call followed.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.CommonClassLib.Operators;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Cache;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.Timetables;
using UniLock.Tests.LogsFields;
using Xunit;

namespace UniLock.Tests.Server
{
    /// <summary>
    /// Deleting a timetable first asks every object kind whether it uses the timetable; when one of
    /// those questions cannot be answered the timetable stays.
    /// </summary>
    public class DeleteInUseCheckTests
    {
        [Fact]
        public void ATimetableWhoseAreaUsageCannotBeReadIsNotDeleted()
        {
            long timetable = UniLockOID.GetBaseOID(UniLockObjectType.Tidstabel) + 5;
            var calls = new List<string>();
            // One answer function serves every fake, so a method name must mean the same thing
            // whichever interface receives it.
            object Answer(string name, object[] args)
            {
                calls.Add(name);
                switch (name)
                {
                    case "GetObjectId":
                        // The identifier lookup resolves to the timetable under test, a Tidstabel
                        // OID.
                        args[0] = timetable;
                        return UniLockDBResult.OK;
                    case "UsingOtherTimetable":
                    case "LoadTidsTabelUsers_KPunkter":
                    case "LoadTidsTabelUsers_DASGrupper":
                        args[0] = new dbOIDDictionary();
                        return UniLockDBResult.OK;
                    // These two queries take their result in the second argument, so the empty
                    // dictionary goes to args[1] instead of args[0].
                    case "LoadPersonsUsingTimeTable":
                    case "LoadGroupsUsingTimeTable":
                        args[1] = new dbOIDDictionary();
                        return UniLockDBResult.OK;
                }
                // The area query (LoadTidsTabelUsers_Area) fails with Error, as when the data database is unreachable.
                return null;
            }
            var timetables = new TimetableManipulator(InterfaceFake<IBusinessLayerFactory>.Create(Answer), InterfaceFake<ITimetableRepository>.Create(Answer),
                InterfaceFake<ITimetableCache>.Create(Answer), InterfaceFake<IObjectIdentifierCache>.Create(Answer));

            var result = timetables.Delete(timetable, new dbSessionInfo(AreaMonitoringOperator.Instance, BuiltInOperatorGroup.Instance, "PC1"));

            // A failed result with no Delete recorded shows that the failing area query stopped
            // the deletion rather than being read as having no users.
            Assert.False(result.IsOk);
            Assert.Contains("LoadTidsTabelUsers_Area", calls);
            Assert.DoesNotContain("Delete", calls);
        }
    }
}
