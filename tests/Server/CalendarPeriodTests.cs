/*
 * Covers two calendar behaviours. One is the special-day table the server sends to control units.
 * The other is the minute timer of the week strip in the security-level control.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.UnilockControls.SecurityLevelTimeTableControl;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Engine;
using UniLock.Tests.LogsFields;
using Xunit;

namespace UniLock.Tests.Server
{
    public class CalendarPeriodTests
    {
        [Fact]
        public void AYearlySpecialDayWithAPastDateIsSentToTheControlUnits()
        {
            // Christmas Day entered last year with the editor's "every year" box (stored as LockedOnDate).
            var christmas = new SpecialDayCalendarPeriod
            {
                PeriodBegin = new DateTime(DateTime.Today.Year - 1, 12, 25),
                PeriodEnd = new DateTime(DateTime.Today.Year - 1, 12, 25),
                PeriodType = CalendarPeriodType.Sunday,
                LockedType = CalendarPeriodLockedType.LockedOnDate
            };
            // LoadNumberOfCalendars reports one calendar, and LoadAll returns it with the single
            // Christmas period; both fill the first out argument.
            var server = InterfaceFake<IBusinessLayerFactory>.Create((name, args) =>
            {
                switch (name)
                {
                    case "LoadNumberOfCalendars":
                        args[0] = 1;
                        return UniLockDBResult.OK;
                    case "LoadAll":
                        args[0] = new List<SpecialDayCalendar> { new SpecialDayCalendar { Periods = new List<SpecialDayCalendarPeriod> { christmas } } };
                        return UniLockDBResult.OK;
                }
                return null;
            });

            // The period falls in a past year but is LockedOnDate, so it must still appear in the
            // table.
            var table = new ControlUnitSetupDataHandler(server).CreateSpecialDayCalendarString();

            // December's 16 bytes hold two days each; the 25th is the high nibble of pair 12.
            Assert.Equal((byte)CalendarPeriodType.Sunday << 4, table[11 * 16 + 12]);
        }

        [Fact]
        public void TheWeekStripsCurrentTimeLineKeepsMoving()
        {
            // Puts the control on a shown form, so its child strips exist and the single DayStrip
            // with Tag 0 can be found.
            using (var form = new Form())
            {
                var control = new SecurityLevelsControl();
                form.Controls.Add(control);
                form.Show();
                control.Size = new System.Drawing.Size(control.Width + 100, control.Height + 40);
                // The week strip (Tag 0) repaints its current-time line on each tick of its minute timer.
                var weekStrip = control.Controls.Cast<Control>().Single(c => c.GetType().Name == "DayStrip" && c.Tag.ToString() == "0");
                // Reads the strip's private Windows Forms timer through reflection.
                var timer = (Timer)weekStrip.GetType().GetField("m_MyTimer", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(weekStrip);

                // Raises one tick by invoking Timer.OnTick directly, without waiting a minute.
                typeof(Timer).GetMethod("OnTick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(timer, new object[] { EventArgs.Empty });

                // The timer must still be enabled after a tick, so the next tick will come.
                Assert.True(timer.Enabled);
            }
        }
    }
}
