/*
 * Shows hourly passage counts as a chart in one of several groupings. Set SearchResult, ShowType,
 * FromTime, ToTime and optionally PersonsUniquePerHour before the form loads, because
 * GridView_Load reads them once to build the chart. The hourly views plot each dictionary entry
 * directly. The month and week views step hour by hour from FromTime and look up each hour in
 * SearchResult. The weekday views fold entries into seven Monday-first slots. The print button
 * prints the finished chart.
 */
using System;
using System.Windows.Forms;
using Dundas.Charting.WinControl;
using Syvoto.UniLock.Common.Types.Collections;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.SharedLibrary.TypeExtensions;
using System.Text;
using System.Drawing;
using System.Globalization;

namespace Syvoto.UniLock.AdgangsStatistik
{
    public partial class GridView : Form
    {
        public GridView()
        {
            InitializeComponent();
            // Pressing either Escape or Enter acts on the "Luk" button, so the form has no other
            // default button.
            CancelButton = CloseButton;
            AcceptButton = CloseButton;
        }

        /// <summary>
        /// Keys are looked up by hour and values are added into uint sums, so each entry is read as
        /// one hour's count.
        /// </summary>
        public DateTimeDictionary SearchResult { get; set; }
        public GraphType ShowType { get; set; }
        public DateTime FromTime { get; set; }
        public DateTime ToTime { get; set; }

        /// <summary>
        /// This is a public field, not a property. When true, the " (unikke personer per time)"
        /// suffix is added to every type title, whatever ShowType is.
        /// </summary>
        public bool PersonsUniquePerHour = true;

        /// <summary>
        /// Builds the headline for ShowType and inserts it at index 0, ahead of the period title
        /// that GridView_Load has already added, which moves that title to index 1. An unlisted
        /// ShowType adds no title.
        /// </summary>
        private void SetChartTitle()
        {
            var stringBuilder = new StringBuilder();

            switch (ShowType)
            {
                case GraphType.ShowByTimePassages:
                case GraphType.ShowByTimePersons:
                    stringBuilder.Append("Passager per time");
                    break;
                case GraphType.ShowByMonth:
                    stringBuilder.Append("Passager per måned");
                    break;
                case GraphType.ShowByWeek:
                    stringBuilder.Append("Passager per uge");
                    break;
                case GraphType.ShowByWeekDayTotal:
                    stringBuilder.Append("Summeret per ugedag");
                    break;
                case GraphType.ShowByWeekDayAverage:
                    stringBuilder.Append("Gennemsnit per ugedag");
                    break;
                case GraphType.ShowByTimeTimeRanges:
                    stringBuilder.Append("Passager per time");
                    break;
            }

            if (stringBuilder.Length > 0)
            {
                if (PersonsUniquePerHour)
                {
                    stringBuilder.Append(" (unikke personer per time)");
                }

                var title = new Title(stringBuilder.ToString()) {Alignment = ContentAlignment.TopCenter};
                 m_Chart.Titles.Insert(0,title);
            }
        }

        private void GridView_Load(object sender, EventArgs e)
        {
            // Designer-time sample series and titles are dropped, so the chart holds only the
            // single series built here.
            m_Chart.Titles.Clear();
            m_Chart.Series.Clear();

            var series = m_Chart.Series.Add("serie1");

            series.BackGradientEndColor = Color.Orange;
            series.BackGradientType = GradientType.VerticalCenter;
            series.Color = Color.Red;
            series.ShadowOffset = 0;

            // CHART TITLE
            m_Chart.Titles.Add(new Title{Alignment = ContentAlignment.TopCenter, Text = "Periode: "+FromTime.ToLongDateString()+" - "+ToTime.ToLongDateString()});

            m_Chart.ChartAreas[0].AxisX.Interval = 1;
            m_Chart.ChartAreas[0].AxisX.MajorGrid.LineColor = Color.LightGray;
            m_Chart.ChartAreas[0].AxisY.MajorGrid.LineColor = Color.LightGray;

            // String X values make every point a category label, plotted in insertion order rather
            // than on a time scale.
            series.XValueType = ChartValueTypes.String;

            // Must run after the period title is added. The weekday-average branch relies on that
            // title sitting at Titles[1].
            SetChartTitle();

            switch (ShowType)
            {
                case GraphType.ShowByTimePassages:
                case GraphType.ShowByTimePersons:
                    {
                        // The label interval starts at 6 and doubles until at most about 100
                        // labels remain, using integer division. With 1000 entries, 1000/6 = 166,
                        // so it doubles to 12 and 1000/12 = 83 stops it.
                        var numberOfItems = SearchResult.Elements.Count;
                        int interval = 6;

                        while ((numberOfItems/interval) > 100)
                        {
                            interval = interval*2;
                        }

                        m_Chart.ChartAreas[0].AxisX.Interval = interval;
                        m_Chart.ChartAreas[0].AxisX.LabelsAutoFit = true;
                        m_Chart.ChartAreas[0].AxisX.LabelsAutoFitStyle = LabelsAutoFitStyle.LabelsAngleStep45;
                        m_Chart.ChartAreas[0].AxisX.IntervalOffset = 1;

                        series.Type = SeriesChartType.Line;
                        string sd;
                        foreach (var item in SearchResult.Elements)
                        {
                            // Labels take the form month-day "kl." hour. Month 5, day 12, hour 8
                            // gives "05-12 kl. 08". Points follow the dictionary's enumeration
                            // order.
                            sd = String.Format("{0:D2}-{1:D2} kl. {2:D2}", item.Key.Month, item.Key.Day, item.Key.Hour);
                            series.Points.AddXY(sd, item.Value);
                        }
                    }
                    break;

                case GraphType.ShowByMonth:
                    {
                        var cal = CultureInfo.CurrentUICulture.Calendar;
                        var monthRemap = CultureInfo.CurrentUICulture.DateTimeFormat.MonthNames;
                        // Each outer pass sums one calendar month, from the current date to the
                        // start of the next month, and advances date by every hour it reads.
                        // Starting on the 15th of a 31-day month at 10:00, it reads 14 hours of
                        // that day and then 16 full days. The next pass then begins on the 1st at
                        // 00:00.
                        for (DateTime date = FromTime; date < ToTime;)
                        {
                            var month = cal.GetMonth(date);
                            var s = $"{cal.GetYear(date)} {monthRemap[month - 1]}";
                            uint sum = 0;

                            // Each block runs from the date to the end of that date's month.
                            for (int i = cal.GetDayOfMonth(date) - 1; i < cal.GetDaysInMonth(date.Year, month); i++)
                            {
                                // j restarts at date.Hour, which is the start hour only on the
                                // first day. After that, date has rolled past midnight, so later
                                // days cover all 24 hours.
                                for (int j = date.Hour; j < 24; j++)
                                {
                                    var time = date.ResetMinutesAndSeconds();

                                    // Hours missing from SearchResult add nothing. A block can run
                                    // past ToTime, but it only sums keys that exist.
                                    if (SearchResult.Elements.ContainsKey(time))
                                        sum += SearchResult.Elements[time];

                                    date = date.AddHours(1);
                                }
                            }
                            series.Points.AddXY(s, sum);
                        }
                    }
                    break;

                case GraphType.ShowByWeek:
                    {
                        series.Type = SeriesChartType.StackedBar;

                        var cal = CultureInfo.CurrentUICulture.Calendar;
                        // Each block is 168 consecutive hours starting at FromTime, not at a
                        // Monday. The label uses the FirstFourDayWeek, Monday-start week number of
                        // the block's first hour.
                        for (DateTime date = FromTime; date < ToTime;)
                        {
                            var week = cal.GetWeekOfYear(date, CalendarWeekRule.FirstFourDayWeek, DayOfWeek.Monday);
                            var s = $"{cal.GetYear(date)} uge {week}";
                            uint sum = 0;

                            for (int i = 0; i < 7; i++)
                            {
                                for (int j = 0; j < 24; j++)
                                {
                                    var time = date.ResetMinutesAndSeconds();

                                    if (SearchResult.Elements.ContainsKey(time))
                                        sum += SearchResult.Elements[time];

                                    date = date.AddHours(1);
                                }
                            }
                            series.Points.AddXY(s, sum);
                        }
                    }
                    break;

                case GraphType.ShowByWeekDayTotal:
                    {
                        series.Type = SeriesChartType.StackedBar;

                        var cal = CultureInfo.CurrentUICulture.Calendar;
                        uint[] totals = new uint[7];
                        string s;
                        string[] weekDays = CultureInfo.CurrentUICulture.DateTimeFormat.DayNames;
                        foreach (var val in SearchResult.Elements)
                        {
                            // DayOfWeek counts Sunday as 0, so subtracting 1 and mapping -1 to 6
                            // gives Monday = 0 through Sunday = 6.
                            var weekDay = ((int)cal.GetDayOfWeek(val.Key)) - 1;
                            if (weekDay == -1)
                                weekDay = 6;
                            totals[weekDay] += val.Value;
                        }

                        for (int i = 0; i < 7; i++ )
                        {
                            // DayNames is Sunday-first, so slot i takes name i+1, wrapping 7 to 0.
                            // Slot 0 gets Monday and slot 6 gets Sunday.
                            var n = (i + 1);
                            if (n > 6)
                                n = n - 7;
                            s = weekDays[n];
                            series.Points.AddXY(s, totals[i]);
                        }
                    }
                    break;

                case GraphType.ShowByWeekDayAverage:
                    {
                        series.Type = SeriesChartType.StackedBar;
                        series.YValueType = ChartValueTypes.Double;

                        var cal = CultureInfo.CurrentUICulture.Calendar;
                        uint[] sums = new uint[7];
                        string s;
                        string[] weekDays = CultureInfo.CurrentUICulture.DateTimeFormat.DayNames;
                        foreach (var val in SearchResult.Elements)
                        {
                            var weekDay = ((int)cal.GetDayOfWeek(val.Key)) - 1;
                            if (weekDay == -1)
                                weekDay = 6;
                            sums[weekDay] += val.Value;
                        }

                        var daysInWeek = new int[7];
                        // Counts how many of each weekday fall in [FromTime, ToTime), one step per
                        // day. The Monday count at index 0 then serves as the number of weeks in
                        // the title.
                        for (var date = FromTime; date < ToTime; date = date.AddDays(1))
                        {
                            var day = ((int) cal.GetDayOfWeek(date)) - 1;
                            if (day == -1)
                                day = 6;
                            daysInWeek[day]++;
                        }

                        // Titles[1] is the period title, because SetChartTitle inserted the type
                        // title at index 0.
                        var sb = new StringBuilder(m_Chart.Titles[1].Text);
                        sb.AppendFormat(" ({0} uger)", daysInWeek[0]);
                        m_Chart.Titles[1].Text = sb.ToString();

                        double average;
                        for (int i = 0; i < 7; i++)
                        {
                            var n = ((i + 1));
                            if (n > 6)
                                n = n - 7;
                            s = weekDays[n];

                            // Average equals sum divided by occurrences. For example, 300 passages
                            // over 3 Mondays gives 100. A weekday that never occurs in the range
                            // keeps its raw sum instead of dividing by zero.
                            if (daysInWeek[i] > 0)
                            {
                                average = (float)sums[i] / daysInWeek[i];
                            }
                            else
                            {
                                average = sums[i];
                            }

                            series.Points.AddXY(s, average);
                        }
                    }
                    break;

                case GraphType.ShowByTimeTimeRanges:
                    {
                        // Uses the same label thinning as the hourly views but leaves label
                        // auto-fit at the chart's setting.
                        var numberOfItems = SearchResult.Elements.Count;
                        int interval = 6;

                        while ((numberOfItems/interval) > 100)
                        {
                            interval = interval*2;
                        }

                        m_Chart.ChartAreas[0].AxisX.Interval = interval;
                        m_Chart.ChartAreas[0].AxisX.IntervalOffset = 1;

                        series.Type = SeriesChartType.Line;
                        foreach (var item in SearchResult.Elements)
                        {
                            var sd = String.Format("{0:D2}-{1:D2} kl. {2:D2}", item.Key.Month, item.Key.Day, item.Key.Hour);
                            series.Points.AddXY(sd, item.Value);
                        }
                    }
                    break;
            }
        }

        private void OnPrintButtonClick(object sender, EventArgs e)
        {
            // Landscape is set on the chart's print document before printing, so the wide chart is
            // printed sideways.
            m_Chart.Printing.PrintDocument.DefaultPageSettings.Landscape = true;
            m_Chart.Printing.Print(true);
        }
    }
}
