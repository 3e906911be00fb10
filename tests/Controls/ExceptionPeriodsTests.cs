using System;
using System.Linq;
using System.Windows.Forms;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.UnilockControls.Exceptions;
using Xunit;

namespace UniLock.Tests.Controls
{
    /// <summary>
    /// The periods of a timetable exception, edited row by row in the exception's periods panel.
    /// </summary>
    public class ExceptionPeriodsTests
    {
        [Fact]
        public void AnEditedEndDateIsKeptWhenAnotherPeriodIsAdded()
        {
            using (var form = new Form { Width = 800, Height = 400 })
            {
                var panel = new ExceptionPeriodsPanel { Width = 700, Height = 300 };
                form.Controls.Add(panel);
                form.Show();
                panel.SetExceptionPeriods(new[]
                {
                    new dbException(new DateTime(2030, 7, 1, 8, 0, 0), new DateTime(2030, 7, 2, 8, 0, 0)),
                    new dbException(new DateTime(2030, 8, 1, 8, 0, 0), new DateTime(2030, 8, 2, 8, 0, 0))
                });
                var rows = panel.Controls.OfType<TimedLocalException>().ToList();

                // The user moves the summer period's end, then adds a period on the last row.
                rows[0].ToDateTime = new DateTime(2030, 7, 10, 8, 0, 0);
                ((Button)rows[1].Controls.Find("btnAddPeriod", true).Single()).PerformClick();

                var periods = panel.GetExceptionPeriods().ToList();
                Assert.Equal(3, periods.Count);
                var summer = periods.Single(p => p.PeriodBegin == new DateTime(2030, 7, 1, 8, 0, 0));
                Assert.Equal(new DateTime(2030, 7, 10, 8, 0, 0), summer.PeriodEnd);
            }
        }
    }
}
