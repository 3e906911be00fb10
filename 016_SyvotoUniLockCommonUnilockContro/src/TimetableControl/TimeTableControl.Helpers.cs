/*
 * Helpers for the timetable control that deep-copy time-event lists, clamp integers at zero, and
 * release designer components on disposal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Syvoto.General.Management;
using Syvoto.SharedLibrary;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.Types;

namespace Syvoto.UniLock.Common.UnilockControls.TimetableControl
{
    public partial class TimeTableControl : UserControl
    {
        private static void CopyTimeEvents(out List<ULTimeEvent> target, List<ULTimeEvent> source)
        {
            // Each event goes through the ULTimeEvent copy constructor into a new list.
            target = source.Select((ULTimeEvent timeEvent) => { return new ULTimeEvent(timeEvent); }).ToList();
        }

        private static int EnsureValid(int value)
        {
            // Negative inputs clamp to zero, so -5 becomes 0 while 7 stays 7.
            return Math.Max(0, value);
        }

        protected override void Dispose(bool disposing)
        {
            // Components are disposed only on an explicit Dispose call, not during finalization.
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }
    }
}
