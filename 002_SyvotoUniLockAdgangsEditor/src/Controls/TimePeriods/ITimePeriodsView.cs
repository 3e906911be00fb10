/*
 * Contracts for a grid view of time periods: the non-generic part covers the grid, add button,
 * status icons, lock and sort state and events, and the generic part adds the typed periods
 * container.
 */
namespace Syvoto.UniLock.AdgangsEditor.Controls.TimePeriods
{
    using System;
    using System.Windows.Forms;
    using Syvoto.UniLock.Common.Types.DataContracts.ExceptionPeriods;
    using Syvoto.UniLock.Common.UnilockControls.EventArguments;
    using Syvoto.UniLock.Common.UnilockControls.XceedGrid;

    public interface ITimePeriodsView
    {
        event EventHandler<PeriodsStatusEventArgs> Refreshed;

        event EventHandler Updated;

        event EventHandler<ULXceedGridSetupEventArgs> InitGrid;

        event EventHandler Added;

        PeriodDateTimeUtils DateTimeUtils { get; }

        ImageList StatusIconsImageList { get; set; }

        Button AddButton { get; set; }

        ULXceedGrid PeriodsUlXceedGrid { get; set; }

        bool Locked { get; set; }

        bool ShowCheckBox { get; set; }

        SortOrder SortOrder { get; set; }

        bool VerifyPeriodsValid();
    }

    /// <summary>
    /// TPeriod must be a cloneable reference type with a public parameterless constructor.
    /// </summary>
    public interface ITimePeriodsView<TPeriod> : ITimePeriodsView
        where TPeriod : class, ICloneable, new()
    {
        PeriodsContainer<TPeriod> PeriodsContainer { get; set; }
    }
}
