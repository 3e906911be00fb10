using System;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.UnilockControls.EventArguments
{
    /// <summary>
    /// Container for periodstatus-data.
    /// </summary>
    public class PeriodsStatusEventArgs : EventArgs
    {
        /// <summary>
        /// Gets the periodstatus
        /// </summary>
        public PeriodStatus Status { get; protected set; }

        /// <summary>
        /// Default constructor
        /// </summary>
        public PeriodsStatusEventArgs(PeriodStatus status)
        {
            // The parameterless overload below passes PeriodStatus.NotSet, so an event raised
            // without a status is distinct from a computed one.
            Status = status;
        }

        /// <summary>
        /// Constructor that defaults to PeriodStatus.NotSet
        /// </summary>
        public PeriodsStatusEventArgs()
            : this(PeriodStatus.NotSet)
        { }
    }
}
