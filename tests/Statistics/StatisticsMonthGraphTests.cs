/*
 * Checks that the per-month graph, over a period starting mid-month, gives one bar per calendar
 * month with that month's passages summed. A view is filled with a small result set and shown so
 * its Load builds the chart. The chart is then found by searching the view's controls.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Dundas.Charting.WinControl;
using Syvoto.UniLock.AdgangsStatistik;
using Syvoto.UniLock.Common.Types.Collections;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Xunit;

namespace UniLock.Tests.Statistics
{
    /// <summary>
    /// The statistics client's graph per month, for a period that starts in the middle of a month.
    /// </summary>
    public class StatisticsMonthGraphTests
    {
        [Fact]
        public void EachBarSumsItsOwnCalendarMonth()
        {
            // January holds 4 and February 6 + 1, so the bars are expected as 4 and 7.
            var result = new DateTimeDictionary();
            result.Elements[new DateTime(2024, 1, 20, 8, 0, 0)] = 4;
            result.Elements[new DateTime(2024, 2, 10, 9, 0, 0)] = 6;
            result.Elements[new DateTime(2024, 2, 20, 12, 0, 0)] = 1;

            using (var view = new GridView
            {
                SearchResult = result,
                ShowType = GraphType.ShowByMonth,
                FromTime = new DateTime(2024, 1, 15),
                ToTime = new DateTime(2024, 3, 1),
                PersonsUniquePerHour = false,
            })
            {
                view.Show(); // its Load builds the chart
                Chart chart = FindChart(view);

                Assert.Equal(new[] { 4.0, 7.0 }, chart.Series[0].Points.Select(p => p.YValues[0]).ToArray());
                view.Close();
            }
        }

        /// <summary>
        /// Searches depth-first: each child is tested, then searched, and the first chart found is
        /// returned; null when there is none.
        /// </summary>
        private static Chart FindChart(Control parent)
        {
            foreach (Control control in parent.Controls)
            {
                Chart chart = control as Chart ?? FindChart(control);
                if (chart != null)
                    return chart;
            }

            return null;
        }
    }
}
