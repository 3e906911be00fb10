/*
 * Turns a ULLevelEvent or ULTimeEvent into a sort key and a display record. Any other type throws
 * ArgumentException. Start times are put on one fixed date through GetDateTimePicker, so keys
 * differ only by day type and hour and minute. The day and level texts are looked up by code in
 * the item lists the caller passes in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Syvoto.SharedLibrary.Formatting;
using Syvoto.UniLock.Common.Types.DataContracts;
using Syvoto.UniLock.Common.UnilockControls.Forms.ComboBoxUtil;

namespace Syvoto.UniLock.Common.UnilockControls.Forms.EventForms
{
    public static class ULEventFactory<T>
    {
        /// <summary>
        /// Keeps only the hour and minute. The date and the seconds are dropped.
        /// </summary>
        public static DateTime GetDateTimePicker(DateTime time) {            
            return GetDateTimePicker(time.Hour, time.Minute);            
        }

        /// <summary>
        /// 1753-01-01 is the DateTimePicker's minimum date, so every returned value is on that day.
        /// Hour 24 maps to 23:59 and its minute is ignored, so 24:30 also gives 23:59. Any other
        /// hour outside 0 to 23 makes the DateTime constructor throw ArgumentOutOfRangeException.
        /// </summary>
        public static DateTime GetDateTimePicker(int hour, int minute) {            
            // See 'http://msdn.microsoft.com/de-de/library/system.windows.forms.datetimepicker.aspx' or 
            // http://blogs.msdn.com/b/brada/archive/2004/03/11/88106.aspx
            // The DateTimePicker sets its own range based on the format string.            
            return ((hour == 24) ? new DateTime(1753, 1, 1, 23, 59, 00) : new DateTime(1753, 1, 1, hour, minute, 00)); 
        }

        /// <summary>
        /// The key uses only the start day type and start time. Stop marks and security levels do
        /// not affect it, so events that differ only in those collide.
        /// </summary>
        public static ULEventKey NewEventKey(T ulEvent)
        {
            if (ulEvent is ULLevelEvent)
            {
                var ulLevelEvent = ulEvent as ULLevelEvent;
                return new ULEventKey(ulLevelEvent.StartMark.DayType, GetDateTimePicker(ulLevelEvent.StartMark.Hour, ulLevelEvent.StartMark.Minute));
            }

            if (ulEvent is ULTimeEvent)
            {
                var ulTimeEvent = ulEvent as ULTimeEvent;
                return new ULEventKey(ulTimeEvent.StartMark.DayType, GetDateTimePicker(ulTimeEvent.StartMark.Hour, ulTimeEvent.StartMark.Minute));
            }

            throw new ArgumentException("Argumenttype is not supported!");
        }

        public static IULEventInfo NewEventInfo(T ulEvent, List<ComboBoxItemOid> periodeTypes, List<ComboBoxItemOid> securityLevels)
        {
            if (ulEvent is ULLevelEvent)
            {
                var e = ulEvent as ULLevelEvent;
                // The level event's time is formatted from the mapped picker value, so hour 24
                // shows as 23:59.
                var time = FormatUtils.FormatTime_HM(GetDateTimePicker(e.StartMark.Hour, e.StartMark.Minute));
                // SingleOrDefault throws if two list items share the same Data. If no item
                // matches, it returns null.
                var day = periodeTypes.SingleOrDefault(n => n.Data == (uint)e.StartMark.DayType);
                var level = securityLevels.SingleOrDefault(n => n.Data == (uint)e.SecurityLevel);

                // If the day or level is not found, the code falls through to the
                // ArgumentException at the end, even though the type is handled.
                if (day != null && level != null)
                {
                    return new ULLevelEventInfo(NewEventKey(ulEvent), day.Text, time, level.Text);
                }
            }

            if (ulEvent is ULTimeEvent)
            {
                var e = ulEvent as ULTimeEvent;                
                // The time event's start and stop times are formatted from the raw hour and
                // minute, not through GetDateTimePicker.
                var starttime = FormatUtils.FormatTime_HM((uint)e.StartMark.Hour, (uint)e.StartMark.Minute);
                var stoptime = FormatUtils.FormatTime_HM((uint)e.StopMark.Hour, (uint)e.StopMark.Minute);
                var startday = periodeTypes.SingleOrDefault(n => n.Data == (uint)e.StartMark.DayType);
                var stopday = periodeTypes.SingleOrDefault(n => n.Data == (uint)e.StopMark.DayType);

                if (startday != null && stopday != null)
                {
                    return new ULTimeEventInfo(NewEventKey(ulEvent), startday.Text, starttime, stopday.Text, stoptime);
                }
            }

            throw new ArgumentException("Argumenttype is not supported!");
        }        
    }
}
