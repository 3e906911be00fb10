/*
 * Gives callers one object that exposes a fixed set of manipulators, one get-only property per
 * kind of record, behind IDataManipulationHandler. The constructor builds every manipulator around
 * the same IDataService, so all of them share one service instance and whatever state or
 * connection it holds. Callers reach a property, such as Controlpoint, and call its Save or Load.
 * The manipulators shown in the neighbouring converter files hand each call to that service and
 * copy any new object id back into the caller's object.
 */
using Syvoto.UniLock.Common.Interfaces.ServiceContracts;

namespace Syvoto.UniLock.Common.CommonClassLib.DataManipulation.Converter
{
    public partial class ClientServiceDataToDataManipulationConverter : IDataManipulationHandler
    {
        /// <summary>
        /// Each of these properties has only a getter, so it is set once in the constructor and
        /// cannot be swapped afterwards. The handler therefore always returns the same manipulator
        /// instance for its lifetime.
        /// </summary>
        public IControlpointManipulator Controlpoint { get; }
        public IDASGroupManipulator DasGroup { get; }
        public IEnvironmentSetupManipulator EnvironmentSetup { get; }
        public IGeneralElementManipulator GeneralElement { get; }
        public IGatewayManipulator Gateway { get; }
        public IPersonMasterFieldNamingManipulator PersonMasterFieldNaming { get; }
        public IOperatorGroupManipulator OperatorGroup { get; }
        public IOperatorManipulator Operator { get; }
        public IOperatorModuleSetupManipulator OperatorModuleSetup { get; }
        public IPersonManipulator Person { get; }
        public IGroupManipulator PersonGroup { get; }
        public IPersonSearchNameSetupManipulator PersonSearchNameSetup { get; }
        public ISecurityLevelTimetableManipulator SecurityLevelTimetable { get; }

        public ISharedExceptionPeriodManipulator SharedExceptionPeriod { get; }

        public ISpecialDayCalendarManipulator SpecialDayCalendar { get; }

        public ITimetableManipulator Timetable { get; }
        public IGeneralObjectManipulator GeneralObject { get; }
        public IULObjectManipulator ULObject { get; }

        /// <summary>
        /// The one dataService reference is passed to all eighteen converters. The constructor does
        /// not check it, so a null is handed on to each of them unchanged.
        /// </summary>
        public ClientServiceDataToDataManipulationConverter(IDataService dataService)
        {
            GeneralObject = new GeneralObjectConverter(dataService);
            ULObject = new ULObjectConverter(dataService);
            EnvironmentSetup = new EnviromentSetupConverter(dataService);
            PersonSearchNameSetup = new PersonSearchNameSetupConverter(dataService);
            PersonMasterFieldNaming = new PersonMasterFieldNamingConverter(dataService);
            GeneralElement = new GeneralElementConverter(dataService);
            SpecialDayCalendar = new SpecialDayCalenderConverter(dataService);
            Timetable = new TimeTableConverter(dataService);
            SecurityLevelTimetable = new SecurityLevelTimeTableConverter(dataService);
            SharedExceptionPeriod = new SharedExceptionPeriodConverter(dataService);
            DasGroup = new DasGroupConverter(dataService);
            Gateway = new GatewayConverter(dataService);
            Controlpoint = new ControlpointConverter(dataService);
            PersonGroup = new PersonGroupConverter(dataService);
            OperatorGroup = new OperatorGroupConverter(dataService);
            Operator = new OperatorConverter(dataService);
            Person = new PersonConverter(dataService);
            OperatorModuleSetup = new OperatorModuleSetupConverter(dataService);
        }
    }
}
