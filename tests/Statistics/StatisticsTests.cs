/*
 * Checks the average-weekday graph: each weekday's passages are divided by how many times that
 * weekday falls in the period. The chart is built by the view's Load and found by searching its
 * controls, and the week count appears in its second title.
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
    public class StatisticsTests
    {
        [Fact]
        public void AverageWeekdayGraphDividesEachDaysPassagesByItsCountInThePeriod()
        {
            // Over this period Monday and Sunday each occur twice: Monday is (10 + 5) / 2 = 7.5,
            // Sunday is 3 / 2 = 1.5, and every other day is 0.
            var result = new DateTimeDictionary();
            result.Elements[new DateTime(2024, 1, 1, 8, 0, 0)] = 10;  // Monday
            result.Elements[new DateTime(2024, 1, 8, 9, 0, 0)] = 5;   // the next Monday
            result.Elements[new DateTime(2024, 1, 14, 12, 0, 0)] = 3; // Sunday

            using (var view = new GridView
            {
                SearchResult = result,
                ShowType = GraphType.AverageWeekday,
                FromTime = new DateTime(2024, 1, 1),
                ToTime = new DateTime(2024, 1, 15),
                PersonsUniquePerHour = false,
            })
            {
                view.Show(); // its Load builds the chart, as MainWindow's ShowDialog does
                Chart chart = FindChart(view);

                // Points run from Monday first to Sunday last.
                Assert.Equal(new[] { 7.5, 0, 0, 0, 0, 0, 1.5 }, chart.Series[0].Points.Select(p => p.YValues[0]).ToArray());
                Assert.EndsWith("(2 uger)", chart.Titles[1].Text);
                view.Close();
            }
        }

        /// <summary>
        /// Returns the first chart met depth-first, or null.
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
