/*
 * Builds a ModelContainer with one area allowing a 30-minute maximum stay and one person. It then
 * drives ModelChangeHelper over an AreaExpirationTimeCalculator whose calendar sources are fakes
 * answering null. One test sets the licence rights before the person enters and checks the stay
 * expiry. The other removes a relation with a MoveArea event and maps the area overview through
 * the Web API mapper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.PollerCommunication.ClientMessaging;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.License;
using Syvoto.UniLock.Common.Types.LiveDataTypes.AreaMonitoring;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.AreaMonitoring;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.AreaMonitoring.Helpers;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.AreaMonitoring.Model;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Manager;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Controllers;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoMappers.OperatorAreaDtoMapper;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using UniLock.Tests.LogsFields;
using Xunit;

namespace UniLock.Tests.Server
{
    /// <summary>
    /// The server's area monitoring model (ModelChangeHelper over the stay-time calculator) with one area as
    /// LoadModelWorkItem loads a configured area, and a person in it.
    /// </summary>
    public class AreaMonitoringTests
    {
        private const long Person = 5001;
        /// <summary>
        /// The area's OID is the base OID for areas plus one.
        /// </summary>
        private static readonly long Area = UniLockOID.GetBaseOID(UniLockObjectType.Area) + 1;
        /// <summary>
        /// A fixed entry time makes the expected expiry exact: entry at 08:00 plus 30 minutes gives
        /// 08:30.
        /// </summary>
        private static readonly DateTime Entered = new DateTime(2026, 3, 2, 8, 0, 0);

        /// <summary>
        /// A person entering an area with a 30-minute maximum stay gets that stay with the licence right for it;
        /// without the right the program's own fixed ten minutes apply.
        /// </summary>
        [Theory]
        [InlineData(true, 30)]
        [InlineData(false, 10)]
        public void EnteringAnAreaGivesThePersonItsMaximumStay(bool licensed, int minutes)
        {
            // Only the licensed case carries the AreaExpirationTime right; otherwise the rights
            // list is empty.
            var rights = licensed ? new List<ProgramRight> { new ProgramRight { RightID = LicenseRight.AreaExpirationTime } } : new List<ProgramRight>();
            // The licence fake fills its out arguments: a non-demo licence in the first and the
            // rights list in the third.
            ULLicensePoller.CreateClient(InterfaceFake<ILicenseManipulator>.Create((name, args) =>
            {
                args[0] = new dbLicense { IsDemo = false };
                args[2] = rights;
                return null;
            }));
            // Reads the server program's rights through the client created above, so they are in
            // force when the helper computes the stay.
            ULLicense.Instance.GetRightsFromCfgFile(SoftwareNumber.UniLockServer, 256);
            var model = Model();
            var enter = new LDAreaRelationEvent { PersonOID = Person, AreaOID = Area, EventTime = Entered, EventType = LDAreaRelationEventTypeEnum.Enter };

            // AddAreaRelation writes StayExpirationTime onto the passed event object itself, which
            // is why the test reads it back from enter.
            Helper().AddAreaRelation(model, enter);

            // Licensed: 08:00 + 30 minutes from the area's MaximumStayTime gives 08:30;
            // unlicensed: 08:00 + 10 gives 08:10.
            Assert.Equal(Entered.AddMinutes(minutes), enter.StayExpirationTime);
        }

        /// <summary>
        /// The operator's move of a person out of the area (the log processing writes it as MoveArea) shows in
        /// the Web API's area summary as the person's exit.
        /// </summary>
        [Fact]
        public void MovingAPersonOutOfAnAreaShowsAsAnExitInTheWebApiAreaSummary()
        {
            var model = Model();
            // Places the person in the area directly, without going through AddAreaRelation.
            model.PersonDictionary[Person].AreaRelations[Area] = new LDAreaRelationEvent { PersonOID = Person, AreaOID = Area, EventTime = Entered, EventType = LDAreaRelationEventTypeEnum.Enter };

            // One hour after entering, a MoveArea event removes the relation.
            Helper().RemoveAreaRelation(model, new LDAreaRelationEvent { PersonOID = Person, AreaOID = Area, EventTime = Entered.AddHours(1), EventType = LDAreaRelationEventTypeEnum.MoveArea });

            var mapper = new OperationAreaDtoMapper(InterfaceFake<IDataAccessUtilityClass>.Create((n, a) => null), InterfaceFake<IStaticAreaResolver>.Create((n, a) => null));
            // The area overview carries the last event, and the mapper must report the MoveArea as
            // Exit.
            Assert.Equal(WebAPIAreaEventType.Exit, mapper.MapToOperationAreaSummaryDto(model.GetAreaOverview(model.AreaConfigurations[Area])).LastEvent.Type);
        }

        private static ModelContainer Model()
        {
            var model = new ModelContainer();
            // MaximumStayTime is stored in ticks, and enabling it lets the area's 30 minutes
            // apply.
            var area = new dbArea { OID = Area, MaximumStayTimeEnabled = true, MaximumStayTime = TimeSpan.FromMinutes(30).Ticks };
            // The area has type NoIn_Out_Area and an empty boundary dictionary.
            model.AreaConfigurations.Add(Area, new AreaConfigurationModel { LdAreaTypeEnum = LDAreaTypeEnum.NoIn_Out_Area, AreaConfiguration = area, AreaBoundaries = new Dictionary<long, dbAreaBoundary>() });
            model.PersonDictionary.Add(Person, new LDAreaMonitoringPerson { OID = Person, Name = "Ib" });
            return model;
        }

        private static ModelChangeHelper Helper()
        {
            // The calendar's timetable, exception-period and special-day sources are fakes that
            // answer null to every call.
            var calendar = new CalendarCalculator(InterfaceFake<ITimetableManipulator>.Create((n, a) => null),
                InterfaceFake<ISharedExceptionPeriodManipulator>.Create((n, a) => null), InterfaceFake<ISpecialDayCalendarManipulator>.Create((n, a) => null));
            // Client messages go to a fake that answers null.
            return new ModelChangeHelper(InterfaceFake<IServerToClientMessageHandler>.Create((n, a) => null), new AreaExpirationTimeCalculator(calendar));
        }
    }
}
