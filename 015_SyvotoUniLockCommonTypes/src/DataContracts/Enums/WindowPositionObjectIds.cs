/*
 * Gives a number to each layout item of the client windows: splitters, view panes, lists and
 * column sets. Each window gets its own band of ten, such as 10 to 17 for the overview and 130 to
 * 134 for the control point window. The enum has no DataContract attribute, so it is not part of
 * the data contract. C# accepts a repeated value without complaint, so a new id needs an unused
 * number, or it becomes an alias of an existing one.
 */
namespace Syvoto.UniLock.Common.Types.DataContracts.Enums
{
    public enum WindowPositionObjectIds
    {
        /// <summary>
        /// Unknown is 0, the value that an unset field of this type holds.
        /// </summary>
        Unknown = 0,

		// Shared
		SplitterPosition = 2,

        // Overview
        PollerOverviewAlarmView = 10,
        PollerOverviewActivityView = 11,
        SelectedLocality = 12,
        InfoLogsActive = 13,
        SystemLogsActive = 14,
        ControlPointlogsActive = 15,
        OperatorLogsActive = 16,
        AlarmLogsActive = 17,

        // Person Window
        PersonWindowSelectedGroupsColumns = 20,
        PersonWindowSelectedControlpointsColumns = 22,
        PersonWindowUsedControlpointsColumns = 25,

        //Person Group Window
        PersonGroupWindowSelectedControlpointsColumns = 40,

        PersonWindowSelectedGroupsList = 50,
        PersonWindowAvailableGroupsList = 51,
        PersonWindowSelectedControlpointsList = 52,
        PersonWindowAvailableControlpointsList = 53,
        PersonWindowAvailableTimetablesList = 54,
        PersonGroupWindowSelectedControlpointsList = 60,
        PersonGroupWindowAvailableControlpointsList = 61,
        PersonGroupWindowAvailableTimetablesList = 62,
        PersonWindowUsedControlpointsList = 70,
        PersonGroupWindowSelectedPersonsList = 80,
        PersonGroupWindowAvailablePersonsList = 81,

        /// <summary>
        /// Each used-by panel pairs a List id with the Columns id one above it. For example,
        /// PersonGroupWindowUsedByList is 82 and PersonGroupWindowUsedByColumns is 83, and the
        /// bands 90/91 to 130/131 and the area pair 163/164 follow the same pattern.
        /// </summary>
        PersonGroupWindowUsedByList = 82,
        PersonGroupWindowUsedByColumns = 83,

        TimetableWindowUsedByList = 90,
        TimetableWindowUsedByColumns = 91,

        SecuritylevelTimetableWindowUsedByList = 100,
        SecuritylevelTimetableWindowUsedByColumns = 101,

        SharedExceptionWindowUsedByList = 110,
        SharedExceptionWindowUsedByColumns = 111,

        DASWindowUsedByList = 120,
        DASWindowUsedByColumns = 121,

        ControlpointWindowUsedByList = 130,
        ControlpointWindowUsedByColumns = 131,
        ControlpointWindowPersonsAccessList = 132,
        ControlpointWindowUPersonsAccessColumns = 133,
        ControlpointWindowTimetablesList = 134,

        LocalityWindowControlpointsList = 140,
        LocalityWindowControlpointsColumns = 141,

        AlarmOverviewStatisticsView = 150,
        AlarmOverviewGroupingView = 151,
        AlarmOverviewDetailView = 152,

		// Area Window
		AreaEditorSelectedBoundaryList = 160,
		AreaEditorAvailableBoundaryList = 161,
        AreaOverviewGridColumns = 162,
        AreaEditorUsedByList = 163,
        AreaEditorUsedByColumns = 164,

        /// <summary>
        /// PersonOverviewGridColumns, 165, is the highest value.
        /// </summary>
        PersonOverviewGridColumns = 165
    }
}
