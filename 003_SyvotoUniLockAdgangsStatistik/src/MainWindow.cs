/*
 * Main form of an access-statistics client. On first show it picks a local database client or
 * connects to a poller service on a background thread, checks the license, and loads lookup
 * dictionaries plus the last saved search parameters. Each search command opens a parameter dialog
 * and fetches results into form fields. It then rebuilds a single-tab Xceed grid and fills it as a
 * monthly, weekly, period or person table. The graph buttons and the print button read those same
 * fields, and search parameters are written back on close unless startup forced the close.
 */
#region Using directives
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Reflection;
using System.Drawing;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xceed.Grid;
using Xceed.Grid.Reporting;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.SharedLibrary.Winforms;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
using Syvoto.UniLock.Common.CommonClassLib.Db;
using Syvoto.UniLock.Common.Types.DataContracts.License;
using Syvoto.UniLock.Common.Types.DataContracts.Structs;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.Collections;
using Syvoto.UniLock.Common.CommonClassLib.Operators;
using HorizontalAlignment = Xceed.Grid.HorizontalAlignment;

#endregion

namespace Syvoto.UniLock.AdgangsStatistik
{
    #region Class MainWindow

    /// <summary>
    /// All state lives in fields shared across event handlers, and the order of calls matters.
    /// Shown runs connect, then license, then dictionaries, then saved parameters. Each search
    /// replaces the tab, the grid and the result fields before a Show method reads them. OnClose
    /// saves parameters and disposes the service client.
    /// </summary>
    public class MainWindow : Form
    {
        #region Private data

        /// <summary>
        /// Header row of the grid currently on screen. MakeTabPages replaces it with every new
        /// grid, so OnPrintGrid styles the header of the grid that is actually printed rather than
        /// a stale one.
        /// </summary>
        private ColumnManagerRow m_ColumnHeader = new ColumnManagerRow();
        /// <summary>
        /// Page orientation for the next print. The three hourly tables set it true because they
        /// have 27 columns; the person table sets it false because it has two.
        /// </summary>
        private bool m_LandscapePrinting = false;

        /// <summary>
        /// License data filled by CheckLicense through ref and out parameters. LoadAndCheckLicense
        /// reads it for the title bar, and About hands it to the about box.
        /// </summary>
        private dbLicense m_License = null;
        private CfgSoftware m_CfgSoftware;
        private List<ProgramRight> m_Rights = null;
        private CfgInformation m_CfgInfo = null;

        /// <summary>
        /// Lookup dictionaries loaded once by LoadDictionaries and handed to every search dialog.
        /// They stay null if startup stops before loading them.
        /// </summary>
        private dbOIDDictionary m_AllPersons = null;
        private dbOIDDictionary m_AllKPunkts = null;
        private dbOIDDictionary m_AllGroups = null;

        /// <summary>
        /// Counts keyed by hour timestamp from the last load search. The tables and graphs look up
        /// one key per hour and treat a missing key as zero. The person search never touches this
        /// field.
        /// </summary>
        private Syvoto.UniLock.Common.Types.Collections.DateTimeDictionary m_SearchResultLoad = new DateTimeDictionary();
        /// <summary>
        /// String-keyed counts from the last person search. ShowPersonLoad turns them into one row
        /// per entry.
        /// </summary>
        private SortedStringDictionary m_SearchResultPerson = new SortedStringDictionary();

        /// <summary>
        /// Effective range of the last accepted search. The tables walk from m_FromTime in whole
        /// days while the current day is still before m_ToTime.
        /// </summary>
        private System.DateTime m_FromTime;
        private System.DateTime m_ToTime;

        /// <summary>
        /// Starts as defaults plus persisted values from LoadLogSearchParameters. It is replaced by
        /// the dialog's result on OK and written back by SaveLogSearchParameters on close.
        /// </summary>
        private SearchParametersType m_SearchParameters = new SearchParametersType();

        /// <summary>
        /// Set whenever startup shows an error and calls Application.Exit. Shown then skips
        /// loading, and OnClose skips saving parameters.
        /// </summary>
        private bool m_ForcedClose = false;
        /// <summary>
        /// Host of the poller service. ConnectToPollerService fills it before starting the connect
        /// thread, which reads it.
        /// </summary>
        internal string m_Host = string.Empty;

        /// <summary>
        /// Modal dialog shown while connecting. The connect thread ends it by calling DoClose from
        /// its finally block.
        /// </summary>
        internal ConnectServiceDialog ConnectDialog = null;
        /// <summary>
        /// Outcome of the connect attempt. It stays Unknown until either the desktop path or the
        /// connect thread sets it.
        /// </summary>
        internal enum ConnectResult
        {
            Unknown,
            OK,
            Failed,
            TooManyWorkstations
        }
        /// <summary>
        /// Written by ConnectServiceThread on a background thread. The UI thread reads it only
        /// after ConnectDialog.ShowDialog returns, and that happens after the thread's finally
        /// block has closed the dialog.
        /// </summary>
        internal ConnectResult m_ConnectResult = ConnectResult.Unknown;

        #endregion

        #region Constructor
        public MainWindow()
        {
            InitializeComponent();
            // Tracing is initialised first with the log folder and Warning level, so later startup
            // steps can log.
            SyvotoTrace.Init(UnilockFolders.GetFolder(FolderType.LogFileFolder), "Adgangsstatistik",
                SourceLevels.Warning, 30, 0);
            // The client type is set on the session before any service client is created in Shown.
            OperatorSession.ClientType = SoftwareNumber.UNILOCK_ADGANGSSTATISTIK;
        }
        #endregion

        #region Licens og sessionhåndtering

        /// <summary>
        /// Builds the software descriptor and asks the service client for license rights. The call
        /// updates m_License and m_CfgSoftware by reference and fills m_Rights and m_CfgInfo. The
        /// license file info is received but not used. It needs ULServiceClient.UniqueInstance, so
        /// it only runs after Shown has created a client.
        /// </summary>
        protected LicenseResult CheckLicense()
        {
            LicenseResult retVal;

            // Licensopslag
            m_CfgSoftware = new CfgSoftware();
            m_CfgSoftware.PCSNumber = (int)SoftwareNumber.UNILOCK_ADGANGSSTATISTIK;
            m_CfgSoftware.ProgramVersion = 256;
            m_CfgSoftware.SoftwareName = "UniLock Adgangsstatistik";
            m_CfgSoftware.Revision = ConfigUtils.GetProgramRevision();

            CfgFileInfo licenseFile;
            // The result code is returned unchanged; LoadAndCheckLicense compares it against
            // LicenseResult.Valid.
            retVal = ULServiceClient.UniqueInstance.Data.GetLicenseRights(ref m_License, ref m_CfgSoftware,
                                                                          out m_Rights, out m_CfgInfo, out licenseFile);
            return retVal;
        }

        /// <summary>
        /// Opretter forbindelse til PollerService.
        /// </summary>
        private static void ConnectServiceThread(object Params)
        {
            // Kept null until the cast succeeds, so catch and finally can tell whether there is a
            // window to update and a dialog to close.
            MainWindow window = null;

            try
            {
                window = (MainWindow)Params;

                // Host and machine name are compared after ToLower, so the match is
                // case-insensitive. When they match, the client configuration is built with
                // useLocalhost set to true.
                bool useLocalhost = System.Environment.MachineName.ToLower().Equals(window.m_Host.ToLower());

                ULClientConfiguration c = new ULClientConfiguration(Assembly.GetExecutingAssembly(), useLocalhost);
                c.ServiceHostAddress = window.m_Host;
                // The session configuration is updated with the host before CreateClient, so the
                // new client targets m_Host.
                AESession.CurrentSession.UpdateClientConfiguration(c);

                // Opret forbindelse til poller
                ServiceClientCreateResult res = ULServiceClient.CreateClient(
                    new ClientIdentity(SoftwareNumber.UNILOCK_ADGANGSSTATISTIK, AESession.CurrentSession.ClientHostname,
                    "", "", AESession.CurrentSession.IsInstallPc), ServiceClientType.Poller);

                // TooManyWorkstations is the only result treated as a refusal; every other create
                // result counts as OK.
                if (res == ServiceClientCreateResult.TooManyWorkstations)
                    window.m_ConnectResult = ConnectResult.TooManyWorkstations;

                else
                {
                    window.m_ConnectResult = ConnectResult.OK;
                }
                return;
            }
            catch
            {
                // Any exception from building the configuration or creating the client ends up
                // here as Failed.
                if (window != null)
                    window.m_ConnectResult = MainWindow.ConnectResult.Failed;
            }
            finally
            {
                // The finally block also runs after the return in the try block. DoClose therefore
                // ends the modal ConnectDialog on every path where the window was obtained, which
                // unblocks ConnectToPollerService.
                if (window != null)
                    window.ConnectDialog.DoClose();
            }
        }

        /// <summary>
        /// Returns true when result fields were refreshed and the caller should render, and false
        /// when the dialog was cancelled, which leaves grids and fields untouched. For load
        /// searches it also updates m_SearchParameters, m_FromTime and m_ToTime before fetching.
        /// </summary>
        private bool ShowSearchDialog(SearchParamsDialog.SearchDialogType dialogType)
        {
            //Henter hændelser fra databasen

            if ((ULServiceClient.UniqueInstance.ClientType == ServiceClientType.DundasAccess)
                && (dialogType == SearchParamsDialog.SearchDialogType.PersonCount))
            {
                // On the desktop client a person search shows this notice and then loads person
                // counts through the version 1 call with an empty filter. No dialog is shown, and
                // true is returned so the caller renders whatever came back.
                UMessageBox.Show("Personbelastning understøttes ikke længere i version 1.0. \u000BKontakt leverandøren for yderligere oplysninger."
                     , "Ikke understøttet funktion", MessageBoxButtons.OK, MessageBoxIcon.Information);

                ULServiceClient.UniqueInstance.Data.LoadAccessStatisticsPersonsVer1(out m_SearchResultPerson, "");
                return true;
            }

            // The dialog is pre-filled with the lookup dictionaries and the current parameters, so
            // it opens with the last used or persisted values.
            var searchDialog = new SearchParamsDialog(dialogType);

            //Henter dialogens indstillinger fra gemte indstillinger
            searchDialog.AllPersons = m_AllPersons;
            searchDialog.AllKPunkts = m_AllKPunkts;
            searchDialog.AllGroups = m_AllGroups;
            searchDialog.SearchParameters = m_SearchParameters;

            // Only the OK path changes state. Cancel returns false below without touching any
            // field.
            if (searchDialog.ShowDialog() == DialogResult.OK)
            {
                // Marquee wait screen shown during the fetch; it is closed once the results are
                // in.
                var waitDialog = WaitModalDialog.ShowMarqueeScreenCentered("Henter logninger", "Henter og undersøger logninger");

                m_SearchParameters = searchDialog.SearchParameters;
                // The effective from and to values come from the parameter object, not from the
                // dialog directly. The hourly tables and graphs use them as their day range.
                m_FromTime = m_SearchParameters.EffectiveFromTime;
                m_ToTime = m_SearchParameters.EffectiveToTime;

                // The desktop client only handles load searches here. A person search on the
                // desktop client never reaches this point because of the early return above.
                if (ULServiceClient.UniqueInstance.ClientType == ServiceClientType.DundasAccess)
                {
                    //User for desktop based version
                    if (dialogType == SearchParamsDialog.SearchDialogType.SearchLoad)
                    {
                        // The desktop load call takes a filter string built from the client and
                        // the parameters plus the unique-per-hour flag. It receives no separate
                        // from and to values.
                        string psFilter =
                            AccessStatisticsHelper.BuildAccessStatisticsSearchFilter(
                                ULServiceClient.UniqueInstance,
                                m_SearchParameters
                            );

                        ULServiceClient.UniqueInstance.Data.LoadAccessStatisticsHourlyLoadVer1(out m_SearchResultLoad, psFilter,
                            m_SearchParameters.UniquePersonPerHour);
                    }
                }
                else
                {
                    //User for server based version
                    if (dialogType == SearchParamsDialog.SearchDialogType.SearchLoad)
                    {
                        // The server path passes the range and the full parameter object, and
                        // fills the hour-keyed results.
                        ULServiceClient.UniqueInstance.Data.LoadAccessStatisticsHourlyLoadVer2(m_FromTime,
                            m_ToTime, out m_SearchResultLoad, m_SearchParameters);
                    }
                    else if (dialogType == SearchParamsDialog.SearchDialogType.PersonCount)
                    {
                        // Person counts for the range go into m_SearchResultPerson;
                        // m_SearchResultLoad keeps its previous contents.
                        ULServiceClient.UniqueInstance.Data.LoadAccessStatisticsPersonsVer2(
                            m_FromTime, m_ToTime, out m_SearchResultPerson, m_SearchParameters);
                    }
                }
                // Closing the wait screen here means it stays up for the whole fetch, whichever
                // branch ran.
                if (waitDialog != null)
                {
                    waitDialog.Close();
                }
                return true;
            }
            return false;
        }

        #endregion
        /// <summary>
        /// Renders a load search. It enables printing, builds the tab for the chosen search type,
        /// then fills the grid for that type.
        /// </summary>
        private void SearchLoad_Click(object sender, System.EventArgs e)
        {
            if (ShowSearchDialog(SearchParamsDialog.SearchDialogType.SearchLoad))
            {
                BtnPrintGrid.Enabled = true;
                // MakeTabPages must run first, because each Show method finds its grid through the
                // tab key created here.
                MakeTabPages(m_SearchParameters.SearchType);

                // A SearchType outside the three load kinds still gets a fresh tab, but no table
                // is filled into it.
                switch (m_SearchParameters.SearchType)
                {
                    case SearchTypeEnum.SearchByMonth: ShowMonthlyLoad();
                        break;
                    case SearchTypeEnum.SearchByWeekDay: ShowWeekdayLoad();
                        break;
                    case SearchTypeEnum.SearchByTimePeriod: ShowPeriodLoadTable();
                        break;
                }
            }
        }

        /// <summary>
        /// Renders a person search into the person tab. No graph panel is shown for it.
        /// </summary>
        private void SearchPersons_Click(object sender, System.EventArgs e)
        {
            if (ShowSearchDialog(SearchParamsDialog.SearchDialogType.PersonCount))
            {
                BtnPrintGrid.Enabled = true;
                MakeTabPages(SearchTypeEnum.PersonCount);
                ShowPersonLoad();
            }
        }

        /// <summary>
        /// Builds the grid title used in the print header. For example, a month search with
        /// UniquePersonPerHour set gives "Belastning per måned (unikke personer per time)".
        /// </summary>
        private string GetGridPrintTitle()
        {
            StringBuilder sb = new StringBuilder();

            switch (m_SearchParameters.SearchType)
            {
                case SearchTypeEnum.SearchByMonth:
                    sb.Append("Belastning per måned");
                    break;

                case SearchTypeEnum.SearchByWeekDay:
                    sb.Append("Belastning per uge");
                    break;

                case SearchTypeEnum.SearchByTimePeriod:
                    sb.Append("Belastning for periode");
                    break;
            }

            // The suffix is added only when a base title was chosen, so any other search type
            // yields an empty title.
            if (sb.Length > 0 && m_SearchParameters.UniquePersonPerHour)
            {
                sb.Append(" (unikke personer per time)");
            }
            return sb.ToString();
        }

        /// <summary>
        /// Replaces the tab contents with one new read-only grid under a key that matches its Show
        /// method. It also switches the graph panel below to the one for the given type.
        /// </summary>
        private void MakeTabPages(SearchTypeEnum type)
        {
            m_TabControl.TabPages.Clear();
            // A new header row for every grid, stored in m_ColumnHeader so OnPrintGrid can style
            // it later.
            m_ColumnHeader = new ColumnManagerRow();
            m_ColumnHeader.AllowColumnResize = false;
            m_ColumnHeader.AllowSort = false;

            // Create a Grid
            GridControl grid = new Xceed.Grid.GridControl();

            // Using CustomDataRow as the row template is what lets the Show methods cast each
            // DataRows.AddNew result to CustomDataRow.
            CustomDataRow customDataRow = new CustomDataRow();
            customDataRow.AutoHeightMode = Xceed.Grid.AutoHeightMode.None;
            grid.DataRowTemplate = customDataRow;
            grid.FixedHeaderRows.Add(m_ColumnHeader);

            grid.Dock = DockStyle.Fill;
            grid.ReadOnly = true;
            grid.FixedColumnSplitter.Visible = false;
            grid.RowSelectorPane.AllowRowResize = false;

            System.Drawing.FontFamily fontFamily = grid.Font.FontFamily;
            float size = grid.Font.Size;
            // The grid font is half a point smaller than the default. For example, 8.25 becomes
            // 7.75, with the same family and style.
            size -= (float)0.5;
            FontStyle fontStyle = grid.Font.Style;
            System.Drawing.Font font = new Font(fontFamily, size, fontStyle);
            grid.Font = font;

            // Hides every child whose type is exactly Panel, which covers all three graph panels.
            // Only the panel matching the type is shown again below.
            foreach (Control control in splitContainer2.Panel2.Controls)
            {
                if (control.GetType() == typeof(Panel))
                {
                    control.Visible = false;
                }
            }

            // The tab keys "hourly", "weekdays", "period" and "person" must match the lookups in
            // the Show methods. The panel names must match the Name values set in
            // InitializeComponent.
            switch (type)
            {
                case SearchTypeEnum.SearchByMonth:
                    m_TabControl.TabPages.Add("hourly", "Måned");
                    m_TabControl.TabPages["hourly"].Controls.Add(grid);
                    splitContainer2.Panel2.Controls["ShowGridMonthPanel"].Visible = true;
                    break;

                case SearchTypeEnum.SearchByWeekDay:
                    m_TabControl.TabPages.Add("weekdays", "Ugedage");
                    m_TabControl.TabPages["weekdays"].Controls.Add(grid);
                    splitContainer2.Panel2.Controls["ShowGridWeekPanel"].Visible = true;
                    break;

                case SearchTypeEnum.SearchByTimePeriod:
                    m_TabControl.TabPages.Add("period", "Periode");
                    m_TabControl.TabPages["period"].Controls.Add(grid);
                    splitContainer2.Panel2.Controls["ShowGridPeriodPanel"].Visible = true;
                    break;

                // The person tab gets no graph panel, so all graph buttons stay hidden after a
                // person search.
                case SearchTypeEnum.PersonCount:
                    m_TabControl.TabPages.Add("person", "Person");
                    m_TabControl.TabPages["person"].Controls.Add(grid);
                    break;
            }
        }

        /// <summary>
        /// Daily hourly table with a subtotal row at each month end and a grand total row. The
        /// layout has 27 columns: date, hours 0 to 23 in columns 1 to 24, the day total in column
        /// 25, and the weekday name in column 26.
        /// </summary>
        private void ShowMonthlyLoad()
        {
            const int columnWidthSmall = 38;
            const int columnWidthMedium = 70;
            const int columnWidthLarge = 100;

            // Grand totals per hour for the whole range. Index 24 accumulates the day totals, so
            // it lands in the Total column of the last row.
            uint[] hourWeights = new uint[25];

            // Controls[0] is the grid MakeTabPages placed on the tab. Rows and columns are cleared
            // so a repeated search starts empty.
            GridControl grid = (GridControl)m_TabControl.TabPages["hourly"].Controls[0];
            grid.DataRows.Clear();
            grid.Columns.Clear();
            // Row and column building sits between BeginInit and EndInit at the end of the method.
            grid.BeginInit();

            grid.HorizontalAlignment = HorizontalAlignment.Right;
            grid.ReportStyle.HorizontalAlignment = HorizontalAlignment.Right;
            grid.ReportSettings.ColumnLayout = ColumnLayout.UseMinimumWidth;
            grid.RowSelectorPane.Visible = false;
            grid.Title = GetGridPrintTitle();
            // True because 27 columns are too wide for portrait.
            m_LandscapePrinting = true;

            // Column t maps as follows: 0 is the date, 1 to 24 are hour t minus 1, 25 is Total, 26
            // is the weekday name.
            for (int t = 0; t < 27; t++)
            {
                Column col = new Column("column" + t.ToString());

                if (t == 0)
                {
                    col.Title = "";
                    col.Width = columnWidthMedium;
                }
                else if (t < 25)
                {
                    col.Title = string.Format("{0}", t - 1);
                    col.Width = columnWidthSmall;
                    // The report width of 33 is narrower than the screen width of 38, so all 24
                    // hour columns fit on a printed landscape page.
                    col.ReportStyle.Width = 33;
                }
                else if (t == 25)
                {
                    col.Title = "Total";
                    col.Width = columnWidthMedium;
                }
                else
                {
                    col.Title = " ";
                    col.Width = columnWidthLarge;
                }
                grid.Columns.Add(col);
            }

            DateTime fromTime = m_FromTime;
            DateTime toTime = m_ToTime;

            Calendar calendar = CultureInfo.CurrentUICulture.Calendar;
            var dayNames = CultureInfo.CurrentUICulture.DateTimeFormat.DayNames;
            // Per-month accumulator laid out like hourWeights. It is written into the month row
            // and zeroed at each month end.
            uint[] hourSummary = new uint[25];

            // The DayOfWeek value (Sunday is 0) doubles as the index into DayNames. The loop then
            // advances it with (dayOfWeek + 1) % 7, so Saturday, 6, becomes Sunday, 0.
            int dayOfWeek = (int)calendar.GetDayOfWeek(fromTime);

            // Gennemløb hver dag
            while (fromTime < toTime)
            {
                // One row per day while fromTime is before toTime. For example, day 1 00:00 to day
                // 3 00:00 gives two day rows. An empty range gives only the all-zero Total row.
                CustomDataRow dataRow = (CustomDataRow)grid.DataRows.AddNew();
                dataRow.Cells[0].Value = fromTime.ToString("yyyy-MM-dd");
                dataRow.Cells[0].BackColor = SystemColors.Control;
                dataRow.Cells[0].ReportStyle.BackColor = System.Drawing.Color.DarkGray;
                dataRow.Cells[0].HorizontalAlignment = HorizontalAlignment.Center;
                dataRow.Cells[0].ReportStyle.HorizontalAlignment = HorizontalAlignment.Center;

                uint daySummary = 0;

                // The first key comes from fromTime through ResetMinutesAndSeconds and is advanced
                // one hour per column. Hour column i therefore looks up the key i hours after it.
                var key = fromTime.ResetMinutesAndSeconds();

                // Gennemløb 24 timer per dag - i timeintervaller
                for (int i = 0; i <= 23; i++)
                {
                    // A hour with no entry in the results shows "0" and adds nothing to any sum.
                    if (m_SearchResultLoad.Elements.ContainsKey(key))
                    {
                        uint value = m_SearchResultLoad.Elements[key];

                        // For example, if the key for hour 8 holds 5, cell 9 shows "5". The day
                        // total, the month slot 8 and the grand slot 8 each grow by 5.
                        dataRow.Cells[i + 1].Value = value.ToString();
                        daySummary += value;

                        hourSummary[i] += value;
                        hourWeights[i] += value;
                    }
                    else
                    {
                        dataRow.Cells[i + 1].Value = "0";
                    }
                    key = key.AddHours(1);
                }

                dataRow.Cells[25].Value = daySummary.ToString();
                // The day total feeds slot 24 of both accumulators, so the month and grand rows
                // get a Total column too.
                hourSummary[24] += daySummary;
                hourWeights[24] += daySummary;

                string dayName = dayNames[dayOfWeek];
                // Monday rows also show the week number, computed with the first-four-day rule and
                // Monday as the first day of the week.
                if (dayOfWeek == (int)DayOfWeek.Monday)
                {
                    dayName += "  Uge " + calendar.GetWeekOfYear(fromTime, CalendarWeekRule.FirstFourDayWeek, DayOfWeek.Monday);
                }
                dataRow.Cells[26].Value = dayName;
                dataRow.Cells[26].HorizontalAlignment = HorizontalAlignment.Left;
                dataRow.Cells[26].ReportStyle.HorizontalAlignment = HorizontalAlignment.Left;

                // Saturday and Sunday names are shown in red, both on screen and in the report.
                if ((dayOfWeek == (int)DayOfWeek.Saturday) || (dayOfWeek == (int)DayOfWeek.Sunday))
                {
                    dataRow.Cells[26].ForeColor = System.Drawing.Color.Red;
                    dataRow.Cells[26].ReportStyle.ForeColor = System.Drawing.Color.Red;
                }

                // Laver månedens total og lægger i en ny række
                if (fromTime.Day == calendar.GetDaysInMonth(fromTime.Year, fromTime.Month))
                {
                    // The month row is added when the current day is the last of its month, for
                    // example day 30 of a 30-day month or day 29 of a leap February. Its label
                    // goes in the row Text and in column 26, and cell 0 stays empty.
                    dataRow = (CustomDataRow)grid.DataRows.AddNew();
                    dataRow.Text = fromTime.ToString("yyyy-MM");
                    dataRow.TextAlignment = System.Drawing.StringAlignment.Center;
                    dataRow.BackColor = System.Drawing.Color.LightGreen;
                    dataRow.ReportStyle.BackColor = System.Drawing.Color.LightGreen;

                    for (int i = 0; i < 25; i++)
                    {
                        dataRow.Cells[i + 1].Value = hourSummary[i].ToString();
                        // The accumulator is zeroed right after writing, so the next month starts
                        // from zero. A month cut off by the range end gets no month row, but its
                        // values still count toward the grand total.
                        hourSummary[i] = 0;
                    }
                    dataRow.Cells[26].Value = fromTime.ToString("yyyy-MM");
                    dataRow.Cells[26].HorizontalAlignment = HorizontalAlignment.Center;
                    dataRow.Cells[26].ReportStyle.HorizontalAlignment = HorizontalAlignment.Center;
                }
                // Commits whichever row dataRow refers to at this point, which is the month row on
                // month-end days.
                dataRow.EndEdit();

                fromTime = fromTime.AddDays(1);
                // The date and the weekday index advance together, so they stay in step.
                dayOfWeek = (dayOfWeek + 1) % 7;
            }

            // Laver totalrækken for hele perioden
            {
                // The grand total row is added after the loop, even when no day rows were added.
                CustomDataRow dataRow = (CustomDataRow)grid.DataRows.AddNew();
                dataRow.Text = "Total";
                dataRow.TextAlignment = System.Drawing.StringAlignment.Center;
                dataRow.BackColor = System.Drawing.Color.Yellow;
                dataRow.ReportStyle.BackColor = System.Drawing.Color.Yellow;

                for (int i = 0; i < 25; i++)
                {
                    dataRow.Cells[i + 1].Value = hourWeights[i].ToString();
                }
                dataRow.Cells[26].Value = "Total";
                dataRow.Cells[26].HorizontalAlignment = HorizontalAlignment.Center;
                dataRow.Cells[26].ReportStyle.HorizontalAlignment = HorizontalAlignment.Center;
                dataRow.EndEdit();
            }
            // Ends the BeginInit started before the rows were built.
            grid.EndInit();
        }

        /// <summary>
        /// Same 27-column daily layout as the monthly table. The differences are a subtotal row
        /// after every Sunday instead of at month end, and no week number on the Monday rows.
        /// </summary>
        private void ShowWeekdayLoad()
        {
            const int columnWidthSmall = 38;
            const int columnWidthMedium = 70;

            uint[] hourWeights = new uint[25];

            // Fetches the grid placed under the "weekdays" key by MakeTabPages and clears it for
            // this search.
            GridControl grid = (GridControl)m_TabControl.TabPages["weekdays"].Controls[0];
            grid.DataRows.Clear();
            grid.Columns.Clear();
            grid.BeginInit();

            grid.HorizontalAlignment = HorizontalAlignment.Right;
            grid.ReportStyle.HorizontalAlignment = HorizontalAlignment.Right;
            grid.ReportSettings.ColumnLayout = ColumnLayout.UseMinimumWidth;
            grid.RowSelectorPane.Visible = false;
            grid.Title = GetGridPrintTitle();
            // Landscape, for the same 27-column width as the monthly table.
            m_LandscapePrinting = true;

            for (int i = 0; i < 27; i++)
            {
                Column col = new Column("column" + i);

                if (i == 0)
                {
                    col.Title = "";
                    col.Width = columnWidthMedium;
                }
                else if (i < 25)
                {
                    col.Title = string.Format("{0}", i - 1);
                    col.Width = columnWidthSmall;
                    col.ReportStyle.Width = 33;
                }
                else if (i == 25)
                {
                    col.Title = "Total";
                    col.Width = columnWidthMedium;
                }
                else
                {
                    col.Title = "";
                    col.Width = columnWidthMedium;
                }
                grid.Columns.Add(col);
            }

            DateTime fromTime = m_FromTime;
            DateTime toTime = m_ToTime;

            Calendar calendar = CultureInfo.CurrentUICulture.Calendar;
            var dayNames = CultureInfo.CurrentUICulture.DateTimeFormat.DayNames;
            // Per-week accumulator, zeroed after each Sunday subtotal row.
            uint[] hourSummary = new uint[25];

            int dayOfWeek = (int)calendar.GetDayOfWeek(fromTime);

            // Gennemløb hver dag
            while (fromTime < toTime)
            {
                CustomDataRow dataRow = (CustomDataRow)grid.DataRows.AddNew();
                dataRow.Cells[0].Value = fromTime.ToString("yyyy-MM-dd");
                dataRow.Cells[0].BackColor = SystemColors.Control;
                dataRow.Cells[0].ReportStyle.BackColor = System.Drawing.Color.DarkGray;
                dataRow.Cells[0].HorizontalAlignment = HorizontalAlignment.Center;
                dataRow.Cells[0].ReportStyle.HorizontalAlignment = HorizontalAlignment.Center;

                uint daySummary = 0;

                // The hour keys advance from this key exactly as in ShowMonthlyLoad.
                var key = fromTime.ResetMinutesAndSeconds();

                // Gennemløb 24 timer per dag - i timeintervaller
                for (int i = 0; i <= 23; i++)
                {
                    if (m_SearchResultLoad.Elements.ContainsKey(key))
                    {
                        uint value = m_SearchResultLoad.Elements[key];

                        dataRow.Cells[i + 1].Value = value.ToString();
                        daySummary += value;

                        hourSummary[i] += value;
                        hourWeights[i] += value;
                    }
                    else
                    {
                        dataRow.Cells[i + 1].Value = "0";
                    }
                    key = key.AddHours(1);
                }
                // Indsæt dag totalen
                dataRow.Cells[25].Value = daySummary.ToString();
                // Slot 24 collects day totals for both the week row and the grand row.
                hourSummary[24] += daySummary;
                hourWeights[24] += daySummary;

                // Indsæt dag og ugedag, marker evt. fra weekend
                string dayName = dayNames[dayOfWeek];
                dataRow.Cells[26].Value = dayName;
                dataRow.Cells[26].HorizontalAlignment = HorizontalAlignment.Left;
                dataRow.Cells[26].ReportStyle.HorizontalAlignment = HorizontalAlignment.Left;

                if ((dayOfWeek == (int)DayOfWeek.Saturday) || (dayOfWeek == (int)DayOfWeek.Sunday))
                {
                    dataRow.Cells[26].ForeColor = System.Drawing.Color.Red;
                    dataRow.Cells[26].ReportStyle.ForeColor = System.Drawing.Color.Red;
                }

                // Laver ugens total og lægger i en ny række
                if (calendar.GetDayOfWeek(fromTime) == System.DayOfWeek.Sunday)
                {
                    // The week number on a Sunday, under the Monday-first rule, is that of the
                    // week that began the Monday before. The subtotal covers every day since the
                    // previous Sunday or since the start of the range: a range starting on a
                    // Wednesday gets a first subtotal of five days. A final partial week gets no
                    // subtotal row but still counts in the grand total.
                    dayName = "  Uge " + calendar.GetWeekOfYear(fromTime, CalendarWeekRule.FirstFourDayWeek,
                        DayOfWeek.Monday);
                    dataRow = (CustomDataRow)grid.DataRows.AddNew();
                    dataRow.Text = dayName;
                    dataRow.TextAlignment = System.Drawing.StringAlignment.Center;
                    dataRow.BackColor = System.Drawing.Color.LightGreen;
                    dataRow.ReportStyle.BackColor = System.Drawing.Color.LightGreen;
                    for (int i = 0; i < 25; i++)
                    {
                        dataRow.Cells[i + 1].Value = hourSummary[i].ToString();
                        // Zeroed after writing, so the next week starts from zero.
                        hourSummary[i] = 0;
                    }
                    dataRow.Cells[26].Value = dayName;
                    dataRow.Cells[26].HorizontalAlignment = HorizontalAlignment.Center;
                    dataRow.Cells[26].ReportStyle.HorizontalAlignment = HorizontalAlignment.Center;
                }
                // On Sundays this commits the week row, because dataRow was reassigned above.
                dataRow.EndEdit();

                fromTime = fromTime.AddDays(1);
                dayOfWeek = (dayOfWeek + 1) % 7;
            }

            // Laver totalrækken for alle ugerne samlet
            {
                // The grand total covers every day of the range, including any partial weeks.
                CustomDataRow dataRow = (CustomDataRow)grid.DataRows.AddNew();
                dataRow.Text = "Total";
                dataRow.TextAlignment = System.Drawing.StringAlignment.Center;
                dataRow.BackColor = System.Drawing.Color.Yellow;
                dataRow.ReportStyle.BackColor = System.Drawing.Color.Yellow;
                for (int i = 0; i < 25; i++)
                {
                    dataRow.Cells[i + 1].Value = hourWeights[i].ToString();
                }
                dataRow.Cells[26].Value = "Total";
                dataRow.Cells[26].HorizontalAlignment = HorizontalAlignment.Center;
                dataRow.Cells[26].ReportStyle.HorizontalAlignment = HorizontalAlignment.Center;
                dataRow.EndEdit();
            }
            grid.EndInit();
        }

        /// <summary>
        /// Daily hourly table without subtotal rows. Only the per-hour grand totals are kept, and
        /// they end in a single Total row.
        /// </summary>
        private void ShowPeriodLoadTable()
        {
            const int columnWidthSmall = 38;
            const int columnWidthMedium = 70;

            uint[] hourWeights = new uint[25];

            // Fetches the grid placed under the "period" key by MakeTabPages and clears it for
            // this search.
            GridControl grid = (GridControl)m_TabControl.TabPages["period"].Controls[0];
            grid.DataRows.Clear();
            grid.Columns.Clear();
            grid.BeginInit();

            grid.HorizontalAlignment = HorizontalAlignment.Right;
            grid.ReportStyle.HorizontalAlignment = HorizontalAlignment.Right;
            grid.ReportSettings.ColumnLayout = ColumnLayout.UseMinimumWidth;
            grid.RowSelectorPane.Visible = false;
            grid.Title = GetGridPrintTitle();
            m_LandscapePrinting = true;

            for (int i = 0; i < 27; i++)
            {
                Column col = new Column("column" + i);

                if (i == 0)
                {
                    col.Title = "";
                    col.Width = columnWidthMedium;
                }
                else if (i < 25)
                {
                    col.Title = string.Format("{0}", i - 1);
                    col.Width = columnWidthSmall;
                    col.ReportStyle.Width = 33;
                }
                else if (i == 25)
                {
                    col.Title = "Total";
                    col.Width = columnWidthMedium;
                }
                else
                {
                    col.Title = "";
                    col.Width = columnWidthMedium;
                }
                grid.Columns.Add(col);
            }

            DateTime fromTime = m_FromTime;
            DateTime toTime = m_ToTime;

            Calendar calendar = CultureInfo.CurrentUICulture.Calendar;
            var dayNames = CultureInfo.CurrentUICulture.DateTimeFormat.DayNames;

            int dayOfWeek = (int)calendar.GetDayOfWeek(fromTime);

            // Gennemløb hver dag
            while (fromTime < toTime)
            {
                CustomDataRow dataRow = (CustomDataRow)grid.DataRows.AddNew();

                dataRow.Cells[0].BackColor = SystemColors.Control;
                dataRow.Cells[0].Value = fromTime.ToString("yyyy-MM-dd");
                dataRow.Cells[0].ReportStyle.BackColor = System.Drawing.Color.DarkGray;
                dataRow.Cells[0].HorizontalAlignment = HorizontalAlignment.Center;
                dataRow.Cells[0].ReportStyle.HorizontalAlignment = HorizontalAlignment.Center;

                // Sets center text alignment on each day row; the hour cells still use the grid's
                // right alignment.
                dataRow.TextAlignment = System.Drawing.StringAlignment.Center;

                uint daySummary = 0;

                var key = fromTime.ResetMinutesAndSeconds();

                // Gennemløb 24 timer per dag - i timeintervaller
                for (int i = 0; i <= 23; i++)
                {
                    if (m_SearchResultLoad.Elements.ContainsKey(key))
                    {
                        uint value = m_SearchResultLoad.Elements[key];

                        dataRow.Cells[i + 1].Value = value.ToString();
                        daySummary += value;

                        // Only the grand accumulator grows here, since this table has no month or
                        // week rows.
                        hourWeights[i] += value;
                    }
                    else
                    {
                        dataRow.Cells[i + 1].Value = "0";
                    }
                    key = key.AddHours(1);
                }
                dataRow.Cells[25].Value = daySummary.ToString();
                // Slot 24 holds the sum of all day totals for the final row.
                hourWeights[24] += daySummary;

                // Indsæt dag og ugedag, marker evt. fra weekend
                string dayName = dayNames[dayOfWeek];
                dataRow.Cells[26].Value = dayName;
                dataRow.Cells[26].HorizontalAlignment = HorizontalAlignment.Left;
                dataRow.Cells[26].ReportStyle.HorizontalAlignment = HorizontalAlignment.Left;

                if ((dayOfWeek == (int)DayOfWeek.Saturday) || (dayOfWeek == (int)DayOfWeek.Sunday))
                {
                    dataRow.Cells[26].ForeColor = System.Drawing.Color.Red;
                    dataRow.Cells[26].ReportStyle.ForeColor = System.Drawing.Color.Red;
                }
                dataRow.EndEdit();

                fromTime = fromTime.AddDays(1);
                dayOfWeek = (dayOfWeek + 1) % 7;
            }

            // Laver total for hele perioden
            {
                // This row is the only summary in the period table.
                CustomDataRow dataRow = (CustomDataRow)grid.DataRows.AddNew();
                dataRow.Text = "Total";
                dataRow.TextAlignment = System.Drawing.StringAlignment.Center;
                dataRow.BackColor = System.Drawing.Color.Yellow;
                dataRow.ReportStyle.BackColor = System.Drawing.Color.Yellow;
                for (int i = 0; i < 25; i++)
                {
                    dataRow.Cells[i + 1].Value = hourWeights[i].ToString();
                }
                dataRow.Cells[26].Value = "Total";
                dataRow.Cells[26].HorizontalAlignment = HorizontalAlignment.Center;
                dataRow.Cells[26].ReportStyle.HorizontalAlignment = HorizontalAlignment.Center;
                dataRow.EndEdit();
            }
            grid.EndInit();
        }

        /// <summary>
        /// Two-column table with one row per key and its count, then a yellow Total row. The title
        /// is fixed rather than taken from GetGridPrintTitle.
        /// </summary>
        private void ShowPersonLoad()
        {
            const int column1Width = 100;

            // A long, matching the long values in the results. The total of many counts stays
            // within range this way.
            long totalWeight = 0;

            GridControl grid = (GridControl)m_TabControl.TabPages["person"].Controls[0];
            grid.DataRows.Clear();
            grid.Columns.Clear();
            grid.BeginInit();

            grid.HorizontalAlignment = HorizontalAlignment.Center;
            grid.ReportStyle.HorizontalAlignment = HorizontalAlignment.Center;
            grid.RowSelectorPane.Visible = false;
            grid.Title = "Personsammentælling";
            // False because the table has only two narrow columns.
            m_LandscapePrinting = false;

            Column col = new Column("Selector");
            col.Title = "Nøgle";
            col.BackColor = SystemColors.Control;
            grid.Columns.Add(col);

            col = new Column("column 0");
            col.Title = "Passager";
            col.Width = column1Width;
            col.ReportStyle.Width = column1Width;
            grid.Columns.Add(col);

            // Rows appear in the order Elements enumerates them. An empty result gives just the
            // Total row of 0.
            foreach (KeyValuePair<string, long> entry in m_SearchResultPerson.Elements)
            {
                CustomDataRow dataRow = (CustomDataRow)grid.DataRows.AddNew();

                dataRow.Cells[0].Value = entry.Key;
                dataRow.Cells[0].HorizontalAlignment = HorizontalAlignment.Left;
                dataRow.Cells[0].ReportStyle.HorizontalAlignment = HorizontalAlignment.Left;
                dataRow.Cells[1].Value = entry.Value.ToString();

                totalWeight += entry.Value;
            }

            CustomDataRow dataRow1 = (CustomDataRow)grid.DataRows.AddNew();
            dataRow1.TextAlignment = System.Drawing.StringAlignment.Center;
            dataRow1.BackColor = System.Drawing.Color.Yellow;
            dataRow1.ReportStyle.BackColor = System.Drawing.Color.Yellow;
            dataRow1.Cells[0].Value = "Total";
            dataRow1.Cells[0].HorizontalAlignment = HorizontalAlignment.Left;
            dataRow1.Cells[0].ReportStyle.HorizontalAlignment = HorizontalAlignment.Left;
            dataRow1.Cells[1].Value = totalWeight.ToString();
            dataRow1.EndEdit();

            // The key column is fitted after all rows exist, so the longest key or "Total" sets
            // its width. The report width copies the screen width.
            grid.Columns[0].Width = grid.Columns[0].GetFittedWidth();
            grid.Columns[0].ReportStyle.Width = grid.Columns[0].Width;

            grid.EndInit();
        }

        /// <summary>
        /// Turns the grid on the first tab into an Xceed report and prints it after the user
        /// confirms the print dialog. The grid title goes in the page header, and orientation comes
        /// from m_LandscapePrinting.
        /// </summary>
        private void OnPrintGrid(object sender, System.EventArgs e)
        {
            // MakeTabPages leaves exactly one tab, and BtnPrintGrid starts disabled until a search
            // succeeds, so a tab exists here. The as-cast skips printing when its first control is
            // not a grid.
            GridControl grid = m_TabControl.TabPages[0].Controls[0] as GridControl;

            if (grid != null)
            {
                // Make the created Grid a Report
                Xceed.Grid.Reporting.Report report = new Xceed.Grid.Reporting.Report(grid);

                // Format the column header row
                m_ColumnHeader.ReportStyle.BackColor = System.Drawing.Color.DarkGray;
                // The styled header row repeats on every printed page.
                m_ColumnHeader.ReportStyle.RepeatOnEachPage = true;
                // The report uses 7 point Arial regardless of the on-screen font.
                grid.ReportStyle.Font = new System.Drawing.Font("Arial", (float)7.0);

                // Format every other data row when printing
                byte counter = 0;
                // Stripes every second row in the report. The byte counter wraps from 255 to 0,
                // and parity survives the wrap because 256 is even.
                foreach (Xceed.Grid.DataRow row in grid.DataRows)
                {
                    if ((counter % 2) != 0)
                    {
                        // Compares the ARGB components rather than using Color equality, which
                        // also compares named-colour state. Only rows whose colour is white get
                        // the gray stripe; yellow and green summary rows keep their colour.
                        if (row.BackColor.A == Color.White.A && row.BackColor.R == Color.White.R
                            && row.BackColor.G == Color.White.G && row.BackColor.B == Color.White.B)
                        {
                            // Set formatting
                            row.ReportStyle.BackColor = System.Drawing.Color.LightGray;
                        }
                    }
                    counter++;
                }

                // Format the report page header
                report.ReportStyleSheet.PageHeader.LeftElement.TextFormat = "Dato : %DateTime format=g%";
                // Page header layout: date on the left, the grid Title set by the Show method in
                // the centre, and the page number on the right.
                report.ReportStyleSheet.PageHeader.CenterElement.TextFormat = "%Title%";
                report.ReportStyleSheet.PageHeader.RightElement.TextFormat = "Side : %Page format=000%";

                // Display the PrintDialog to print the Grid
                printDialog1.Document = report.CreatePrintDocument();

                // Orientation is applied to the chosen printer settings only after OK. Cancelling
                // prints nothing.
                if (printDialog1.ShowDialog() == DialogResult.OK)
                {
                    printDialog1.PrinterSettings.DefaultPageSettings.Landscape = m_LandscapePrinting;
                    report.Print(printDialog1.PrinterSettings, true);
                }
            }
        }

        /// <summary>
        /// Opens the graph form modally with the last load results, the chosen graph type, the date
        /// range and the unique-per-hour flag. It relies on a load search having filled
        /// m_SearchResultLoad.
        /// </summary>
        private void ShowGraph(GraphType showType)
        {
            GridView newForm = new GridView();
            newForm.StartPosition = FormStartPosition.CenterParent;
            // A person search does not change m_SearchResultLoad. Graphs therefore show the most
            // recent load search, and the person tab hides the graph panels anyway.
            newForm.SearchResult = m_SearchResultLoad;
            newForm.ShowType = showType;
            newForm.FromTime = m_FromTime;
            newForm.ToTime = m_ToTime;
            newForm.PersonsUniquePerHour = m_SearchParameters.UniquePersonPerHour;

            newForm.ShowDialog();
        }

        #region Button Event handlers for showing Dundas Graphs

        /// <summary>
        /// Each graph button maps one-to-one onto a GraphType value passed to ShowGraph.
        /// </summary>
        private void ShowHourlyGraph_Click(object sender, System.EventArgs e)
        {
            ShowGraph(GraphType.Hourly);
        }
        private void ShowMonthlyGraph_Click(object sender, System.EventArgs e)
        {
            ShowGraph(GraphType.Monthly);
        }
        private void WeekGraph_Click(object sender, System.EventArgs e)
        {
            ShowGraph(GraphType.Weekly);
        }
        private void WeekdayGraph_Click(object sender, System.EventArgs e)
        {
            ShowGraph(GraphType.Weekday);
        }
        private void AverageWeekGraph_Click(object sender, System.EventArgs e)
        {
            ShowGraph(GraphType.AverageWeekday);
        }
        private void PeriodGraph_Click(object sender, System.EventArgs e)
        {
            ShowGraph(GraphType.Period);
        }
        private void WeekHourGraph_Click(object sender, System.EventArgs e)
        {
            ShowGraph(GraphType.WeeklyWithinRegionHours);
        }

        #endregion

        #region Generel

        /// <summary>
        /// Runs on any close, including the one triggered by Application.Exit. Parameters are saved
        /// only on a normal close, and the shared service client is then disposed.
        /// </summary>
        private void OnClose(object sender, FormClosingEventArgs e)
        {
            try
            {
                if (m_ForcedClose == false)
                {
                    SaveLogSearchParameters();
                }

                // The client is disposed only when one was created, which does not happen when
                // startup failed before connecting.
                if (ULServiceClient.IsCreated)
                {
                    ULServiceClient.UniqueInstance.Dispose(true);
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Application.Exit raises FormClosing on this form, so OnClose still saves parameters and
        /// disposes the client.
        /// </summary>
        private void OnExit(object sender, System.EventArgs e)
        {
            Application.Exit();
        }

        /// <summary>
        /// Shows the license and configuration data gathered by CheckLicense. These are null if the
        /// license check never ran.
        /// </summary>
        private void About(object sender, System.EventArgs e)
        {
            AboutBox aboutWindow = new AboutBox();
            aboutWindow.Licenseinfo = m_License;
            aboutWindow.CfgSoftware = m_CfgSoftware;
            aboutWindow.CfgInfo = m_CfgInfo;
            aboutWindow.Rights = m_Rights;
            aboutWindow.ShowDialog();
        }

        #endregion

        #region Connect, opret forbindelse & last rettigheder og dictionaries

        /// <summary>
        /// Startup sequence. If a database file exists next to the executable, the desktop client
        /// is used; otherwise it connects to the poller service. After a successful connection it
        /// checks the license and, unless that forced a close, loads dictionaries and saved
        /// parameters.
        /// </summary>
        private void MainWindow_Shown(object sender, EventArgs e)
        {
            FileInfo assemblyFile = new FileInfo(Assembly.GetExecutingAssembly().Location);
            ServiceClientType clientType;
            // The file's presence alone selects the desktop client type. Its contents are not
            // checked here.
            string databasePath = assemblyFile.DirectoryName + "\\data\\database\\database.mdb";
            if (File.Exists(databasePath))
                clientType = ServiceClientType.DundasAccess;
            else
                clientType = ServiceClientType.Poller;

            if (clientType == ServiceClientType.DundasAccess)
            {
                // The desktop client's create result is not inspected; the connection is marked OK
                // straight away.
                ULServiceClient.CreateClient(
                    new ClientIdentity(SoftwareNumber.UNILOCK_ADGANGSSTATISTIK, AESession.CurrentSession.ClientHostname,
                    "", "", AESession.CurrentSession.IsInstallPc), ServiceClientType.DundasAccess);
                m_ConnectResult = ConnectResult.OK;
            }
            else
            {
                ConnectToPollerService(databasePath);
            }

            // Any connect failure skips the license check and loading, since
            // ConnectToPollerService has already shown an error and exited.
            if (m_ConnectResult == ConnectResult.OK)
            {
                LoadAndCheckLicense();
                // LoadAndCheckLicense sets m_ForcedClose on license errors. Dictionaries and saved
                // parameters are then left unloaded.
                if (!m_ForcedClose)
                {
                    LoadDictionaries();
                    LoadLogSearchParameters();
                }
            }
        }

        /// <summary>
        /// Starts ConnectServiceThread and blocks on the modal connect dialog until the thread
        /// closes it. On failure it shows a message that depends on the result, marks the close as
        /// forced and exits. The path it is given is only shown in the message.
        /// </summary>
        private void ConnectToPollerService(string datapath)
        {
            // Opretter forbindelsen til pollerservice
            ConnectDialog = new ConnectServiceDialog();
            ConnectDialog.StartPosition = FormStartPosition.CenterParent;

            // Find HostName
            string dir = Application.StartupPath;
            // For a local startup path the file URI has an empty host, so the machine name is
            // used. For a UNC path the server part becomes the host.
            m_Host = new Uri(dir).Host;
            if (string.IsNullOrEmpty(m_Host))
            {
                m_Host = System.Environment.MachineName;
            }

            // A background thread does not keep the process alive if the application exits while
            // it is still connecting.
            Thread thread = new Thread(ConnectServiceThread);
            thread.IsBackground = true;
            thread.Start(this);
            // Returns once the thread's finally block calls DoClose. m_ConnectResult is set by
            // then.
            ConnectDialog.ShowDialog();
            if (m_ConnectResult != ConnectResult.OK)
            {
                if (ConnectDialog != null)
                    ConnectDialog.Close();

                var message = new StringBuilder("Kunne ikke forbinde til PollerService.");

                message.AppendLine();

                // TooManyWorkstations gets a message about workstation licenses in use. Every
                // other failure gets a check-the-service message plus the expected database path.
                if (m_ConnectResult == MainWindow.ConnectResult.TooManyWorkstations)
                {
                    message.AppendLine("Alle licenser til Ekstra arbejdsstationer er i brug.");
                    message.AppendLine();
                    message.AppendLine("Hvis Adgangseditor afsluttes på en anden arbejdsstation,");
                    message.AppendLine("kan Adgangsstatistik startes på denne arbejdsstation,");
                    message.AppendLine("eller der kan erhverves licens til flere ekstra arbejdsstationer.");
                }
                else
                {
                    message.AppendLine("Vær sikker på at PollerService kører og forsøg igen");
                    message.AppendLine();
                    message.AppendLine("Hvis det ønskes at bruge en database fra UniLock Version 1.0, skal den ligge her:");
                    message.AppendFormat("{0}", datapath);
                }
                MessageBox.Show(message.ToString(), "PollerService timeout", MessageBoxButtons.OK, MessageBoxIcon.Error);

                // Fejlen vises via messageboxen
                m_ForcedClose = true;
                // Exit is requested after the message box. Control still returns to Shown, which
                // skips the rest because the result is not OK.
                Application.Exit();
            }
        }

        /// <summary>
        /// Runs CheckLicense and stops the application with a message box on an invalid result or
        /// an update violation. Otherwise it sets the window title from the license: a demo notice,
        /// or the customer display name.
        /// </summary>
        private void LoadAndCheckLicense()
        {
            string outText;
            LicenseResult statusmsg = CheckLicense();

            if (statusmsg != LicenseResult.Valid)
            {
                outText = ProgramLicense.GetErrorString(statusmsg);
                if (m_CfgInfo != null)
                {
                    if (!string.IsNullOrEmpty(m_CfgInfo.CfgFilePath))
                    {
                        // Appends the configuration path on a new line, for example "<error
                        // text>\r\nCfg path: <path>".
                        outText = string.Format("{0}\r\nCfg path: {1}", outText, m_CfgInfo.CfgFilePath);
                    }
                }
                MessageBox.Show(outText, "Licens-fejl", MessageBoxButtons.OK, MessageBoxIcon.Error);

                // Fejlen vises via messageboxen
                m_ForcedClose = true;
                Application.Exit();
                // Returns before the title code, which reads m_License and m_CfgInfo.
                return;
            }
            else
            {
                // LicenceUpdateViolation is tested as a bit flag, so other status bits set
                // alongside it do not hide it.
                if ((m_CfgInfo.Status & LicenseFlags.LicenceUpdateViolation) == LicenseFlags.LicenceUpdateViolation)
                {
                    MessageBox.Show("Licensen dækker ikke denne programrevision", "Opdateringsaftale udløbet", MessageBoxButtons.OK, MessageBoxIcon.Error);

                    //Fejlen vises via messageboxen
                    m_ForcedClose = true;
                    Application.Exit();
                }
            }

            // Sæt titellinjen efter hvilken type der er valgt
            StringBuilder titleLine = new StringBuilder("UniLock Adgangsstatistik  -  ");
            // Demo licenses get a fixed warning in the title. Otherwise the display name comes
            // from the customer strings in the configuration info.
            if (m_License.IsDemo)
            {
                titleLine.Append("UDEN AKTIV LICENS - Må ikke bruges kommercielt");
            }
            else
            {
                titleLine.Append(m_CfgInfo.CustomerStrings.GetString(CustomerStringType.DisplayName));
            }
            this.Text = titleLine.ToString();
        }

        /// <summary>
        /// Loads the three persisted object dictionaries the search dialog needs. It runs only
        /// after a successful connection and a license check that did not force a close.
        /// </summary>
        private void LoadDictionaries()
        {
            ULServiceClient.UniqueInstance.Data.GetPersistedULOIDDictionary(out m_AllPersons, UniLockObjectType.Person);
            ULServiceClient.UniqueInstance.Data.GetPersistedULOIDDictionary(out m_AllKPunkts, UniLockObjectType.Kpunkt);
            ULServiceClient.UniqueInstance.Data.GetPersistedULOIDDictionary(out m_AllGroups, UniLockObjectType.PersonGroup);
        }

        #endregion

        #region Søgeparameter
        /// <summary>
        /// Adds one persisted parameter, choosing the value slot by the field's runtime type:
        /// DateTime goes to Datetime1, int to Long1 and string to String1. A null or other-typed
        /// field matches no branch, and the parameter is added with only Active, TypeID and the
        /// kind set.
        /// </summary>
        private void AddToParameterList(ref List<LogSearchSetupParameter> list, LogSearchFieldSystemType fieldType,
            bool active, object field, LogSearchFieldKind searchKind)
        {
            LogSearchSetupParameter param = new LogSearchSetupParameter();

            param.Active = active;
            param.TypeID = fieldType;
            param.LogParameterID = searchKind;

            if (field is DateTime)
            {
                param.Datetime1 = (DateTime)field;
            }
            else if (field is int)
            {
                param.Long1 = (int)field;
            }
            else if (field is string)
            {
                param.String1 = (string)field;
            }
            list.Add(param);
        }

        /// <summary>
        /// Integer overload that always tags the value as INT. Byte week numbers widen to int when
        /// passed in.
        /// </summary>
        private void AddToParameterList(ref List<LogSearchSetupParameter> list, bool active, int field, LogSearchFieldKind searchKind)
        {
            LogSearchSetupParameter param = new LogSearchSetupParameter();

            param.Active = active;
            param.LogParameterID = searchKind;
            param.Long1 = field;
            param.TypeID = LogSearchFieldSystemType.INT;
            list.Add(param);
        }

        /// <summary>
        /// Resets the search to all persons, all KPunkts and month search, then applies each
        /// persisted parameter. Active flags on the mode and filter parameters choose the search
        /// type and the filter kinds.
        /// </summary>
        private void LoadLogSearchParameters()
        {
            LogSearchSetup logSearchSetup = new LogSearchSetup();

            // Same OID and kind as SaveLogSearchParameters, so the same setup is written and read
            // back.
            logSearchSetup.OID = 50331650;
            logSearchSetup.Type = LogSearchKind.AccessStatistics;

            //Vælges default typen for rapporten
            m_SearchParameters.KPunktType = SearchKPunktEnum.All;
            // Defaults apply when nothing is persisted or no mode parameter is active.
            m_SearchParameters.PersonType = SearchPersonEnum.All;
            m_SearchParameters.SearchType = SearchTypeEnum.SearchByMonth;

            List<LogSearchSetupParameter> parameters;
            ULServiceClient.UniqueInstance.Data.LoadPersistedULLogSearchParameters(ref logSearchSetup, 
                out parameters, OperatorSession.SessionInfo);

            // Parameters are applied in list order, so if several mode parameters were active, the
            // last one wins.
            foreach (LogSearchSetupParameter param in parameters)
            {
                switch (param.LogParameterID)
                {
                    case LogSearchFieldKind.MonthFrom:
                        // Values load whether or not they are active, so the dialog can show the
                        // last range of every mode. Only an active From parameter switches the
                        // search type.
                        m_SearchParameters.MonthFrom = NullableVar.GetDateTime(param.Datetime1);
                        if (param.Active == true)
                        {
                            m_SearchParameters.SearchType = SearchTypeEnum.SearchByMonth;
                        }
                        break;
                    case LogSearchFieldKind.MonthTo:
                        m_SearchParameters.MonthTo = NullableVar.GetDateTime(param.Datetime1);
                        break;

                    case LogSearchFieldKind.WeekFrom:
                        m_SearchParameters.WeekFrom = (byte)NullableVar.GetLong(param.Long1);
                        if (param.Active == true)
                        {
                            m_SearchParameters.SearchType = SearchTypeEnum.SearchByWeekDay;
                        }
                        break;
                    case LogSearchFieldKind.WeekYearFrom:
                        m_SearchParameters.WeekYearFrom = (int)NullableVar.GetLong(param.Long1);
                        break;
                    case LogSearchFieldKind.WeekTo:
                        m_SearchParameters.WeekTo = (byte)NullableVar.GetLong(param.Long1);
                        break;
                    case LogSearchFieldKind.WeekYearTo:
                        m_SearchParameters.WeekYearTo = (int)NullableVar.GetLong(param.Long1);
                        break;

                    case LogSearchFieldKind.PeriodFrom:
                        m_SearchParameters.PeriodFrom = NullableVar.GetDateTime(param.Datetime1);
                        if (param.Active == true)
                        {
                            m_SearchParameters.SearchType = SearchTypeEnum.SearchByTimePeriod;
                        }
                        break;
                    case LogSearchFieldKind.PeriodTo:
                        m_SearchParameters.PeriodTo = NullableVar.GetDateTime(param.Datetime1);
                        break;

                    case LogSearchFieldKind.KPunkt:
                        m_SearchParameters.KPunktSingle = param.String1;
                        if (param.Active)
                        {
                            m_SearchParameters.KPunktType = SearchKPunktEnum.Kpunkt;
                        }
                        break;
                    case LogSearchFieldKind.KPunktGroup:
                        m_SearchParameters.KPunktGroup = param.String1;
                        if (param.Active)
                        {
                            m_SearchParameters.KPunktType = SearchKPunktEnum.KpunktGroup;
                        }
                        break;

                    case LogSearchFieldKind.CardholderOrTag:
                        m_SearchParameters.PersonSingle = param.String1;
                        if (param.Active)
                        {
                            m_SearchParameters.PersonType = SearchPersonEnum.Person;
                        }
                        break;
                    case LogSearchFieldKind.PersonGroup:
                        m_SearchParameters.PersonGroup = param.String1;
                        if (param.Active)
                        {
                            m_SearchParameters.PersonType = SearchPersonEnum.PersonGroup;
                        }
                        break;
                    case LogSearchFieldKind.PersonKPunkt:
                        m_SearchParameters.PersonKPunkt = param.String1;
                        if (param.Active)
                        {
                            m_SearchParameters.PersonType = SearchPersonEnum.PersonKPunkt;
                        }
                        break;

                    case LogSearchFieldKind.UniquePersonPerHour:
                        // A stored value of 0 gives false, and any nonzero value gives true.
                        m_SearchParameters.UniquePersonPerHour = Convert.ToBoolean(param.Long1);
                        break;
                }
            }
        }

        /// <summary>
        /// Writes the full parameter set under the fixed setup id. The values of every mode and
        /// filter are saved, with Active marking the ones in use, so LoadLogSearchParameters can
        /// rebuild both the values and the chosen modes.
        /// </summary>
        private void SaveLogSearchParameters()
        {
            LogSearchSetup search = new LogSearchSetup();

            search.Type = LogSearchKind.AccessStatistics;
            search.OID = 50331650;
            search.Name = "Adgangs-statistik";

            List<LogSearchSetupParameter> parameters = new List<LogSearchSetupParameter>();

            // At most one of the three mode groups is written active, the one matching SearchType.
            // A person search leaves all three inactive.
            bool aktive = (m_SearchParameters.SearchType == SearchTypeEnum.SearchByMonth);
            AddToParameterList(ref parameters, LogSearchFieldSystemType.DATETIME, aktive, m_SearchParameters.MonthFrom, LogSearchFieldKind.MonthFrom);
            AddToParameterList(ref parameters, LogSearchFieldSystemType.DATETIME, aktive, m_SearchParameters.MonthTo, LogSearchFieldKind.MonthTo);

            aktive = (m_SearchParameters.SearchType == SearchTypeEnum.SearchByWeekDay);
            AddToParameterList(ref parameters, aktive, m_SearchParameters.WeekFrom, LogSearchFieldKind.WeekFrom);
            AddToParameterList(ref parameters, aktive, m_SearchParameters.WeekYearFrom, LogSearchFieldKind.WeekYearFrom);
            AddToParameterList(ref parameters, aktive, m_SearchParameters.WeekTo, LogSearchFieldKind.WeekTo);
            AddToParameterList(ref parameters, aktive, m_SearchParameters.WeekYearTo, LogSearchFieldKind.WeekYearTo);

            aktive = (m_SearchParameters.SearchType == SearchTypeEnum.SearchByTimePeriod);
            AddToParameterList(ref parameters, LogSearchFieldSystemType.DATETIME, aktive, m_SearchParameters.PeriodFrom, LogSearchFieldKind.PeriodFrom);
            AddToParameterList(ref parameters, LogSearchFieldSystemType.DATETIME, aktive, m_SearchParameters.PeriodTo, LogSearchFieldKind.PeriodTo);

            // The KPunkt and person filter values are each stored with Active set only for the
            // filter kind currently selected.
            AddToParameterList(ref parameters, LogSearchFieldSystemType._NVCHAR, m_SearchParameters.KPunktType == SearchKPunktEnum.Kpunkt,
                m_SearchParameters.KPunktSingle, LogSearchFieldKind.KPunkt);
            AddToParameterList(ref parameters, LogSearchFieldSystemType._NVCHAR, m_SearchParameters.KPunktType == SearchKPunktEnum.KpunktGroup,
                m_SearchParameters.KPunktGroup, LogSearchFieldKind.KPunktGroup);

            AddToParameterList(ref parameters, LogSearchFieldSystemType._NVCHAR, m_SearchParameters.PersonType == SearchPersonEnum.Person,
                m_SearchParameters.PersonSingle, LogSearchFieldKind.CardholderOrTag);
            AddToParameterList(ref parameters, LogSearchFieldSystemType._NVCHAR, m_SearchParameters.PersonType == SearchPersonEnum.PersonGroup,
                m_SearchParameters.PersonGroup, LogSearchFieldKind.PersonGroup);
            AddToParameterList(ref parameters, LogSearchFieldSystemType._NVCHAR, m_SearchParameters.PersonType == SearchPersonEnum.PersonKPunkt,
                m_SearchParameters.PersonKPunkt, LogSearchFieldKind.PersonKPunkt);

            // The unique-per-hour flag is always active and stored as 1 or 0.
            AddToParameterList(ref parameters, true, Convert.ToInt32(m_SearchParameters.UniquePersonPerHour),
                LogSearchFieldKind.UniquePersonPerHour);

            ULServiceClient.UniqueInstance.Data.SavePersistedULLogSearchParameters(OperatorSession.SessionInfo,
                search, parameters);
        }
        #endregion

        #region Dispose og initialisering
        /// <summary>
        /// Disposes the designer components container, then the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Controls built by InitializeComponent. The three graph panels are also found by their
        /// Name strings in MakeTabPages, so those names must stay in step.
        /// </summary>
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem filerToolStripMenuItem;
        private System.Windows.Forms.ToolStrip ToolBar;
        private System.Windows.Forms.ToolStripButton SearchPersons;
        private SplitContainer splitContainer1;
        private TabControl m_TabControl;
        private ToolStripButton SearchLoad;
        private Button BtnPrintGrid;
        private Panel ShowGridMonthPanel;
        private Panel ShowGridWeekPanel;
        private GroupBox groupBox2;
        private TextBox textBox1;
        private Button AverageWeekGraph;
        private GroupBox groupBox1;
        private Button WeekGraph;
        private TextBox textBox2;
        private GroupBox groupBox3;
        private TextBox textBox3;
        private Button ShowHourlyGraph;
        private GroupBox groupBox4;
        private GroupBox groupBox5;
        private TextBox textBox4;
        private Button ShowMonthlyGraph;
        private TextBox textBox5;
        private GroupBox groupBox6;
        private TextBox textBox6;
        private Button WeekdayGraph;
        private SplitContainer splitContainer2;
        private Panel ShowGridPeriodPanel;
        private GroupBox groupBox7;
        private TextBox textBox7;
        private Button PeriodGraph;
        private GroupBox groupBox8;
        private TextBox textBox8;
        private Button WeekHourGraph;
        private ToolStripMenuItem beastningToolStripMenuItem;
        private ToolStripMenuItem personfordelingToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem afslutToolStripMenuItem;
        private ToolStripMenuItem hjælpToolStripMenuItem;
        private ToolStripMenuItem omAdgangsstatistikToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton toolStripButton1;
        private PrintDialog printDialog1;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainWindow));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.filerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.beastningToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.personfordelingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.afslutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hjælpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.omAdgangsstatistikToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolBar = new System.Windows.Forms.ToolStrip();
            this.SearchLoad = new System.Windows.Forms.ToolStripButton();
            this.SearchPersons = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.m_TabControl = new System.Windows.Forms.TabControl();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.textBox5 = new System.Windows.Forms.TextBox();
            this.BtnPrintGrid = new System.Windows.Forms.Button();
            this.ShowGridWeekPanel = new System.Windows.Forms.Panel();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.textBox8 = new System.Windows.Forms.TextBox();
            this.WeekHourGraph = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.WeekGraph = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.AverageWeekGraph = new System.Windows.Forms.Button();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.textBox6 = new System.Windows.Forms.TextBox();
            this.WeekdayGraph = new System.Windows.Forms.Button();
            this.ShowGridMonthPanel = new System.Windows.Forms.Panel();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.textBox3 = new System.Windows.Forms.TextBox();
            this.ShowHourlyGraph = new System.Windows.Forms.Button();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.textBox4 = new System.Windows.Forms.TextBox();
            this.ShowMonthlyGraph = new System.Windows.Forms.Button();
            this.ShowGridPeriodPanel = new System.Windows.Forms.Panel();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.textBox7 = new System.Windows.Forms.TextBox();
            this.PeriodGraph = new System.Windows.Forms.Button();
            this.printDialog1 = new System.Windows.Forms.PrintDialog();
            this.menuStrip1.SuspendLayout();
            this.ToolBar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.ShowGridWeekPanel.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.ShowGridMonthPanel.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.ShowGridPeriodPanel.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.filerToolStripMenuItem,
            this.hjælpToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1242, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // filerToolStripMenuItem
            // 
            this.filerToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.beastningToolStripMenuItem, this.personfordelingToolStripMenuItem, this.toolStripSeparator1, this.afslutToolStripMenuItem });
            this.filerToolStripMenuItem.Name = "filerToolStripMenuItem";
            this.filerToolStripMenuItem.Size = new System.Drawing.Size(41, 20);
            this.filerToolStripMenuItem.Text = "Filer";
            // 
            // beastningToolStripMenuItem
            // 
            this.beastningToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("beastningToolStripMenuItem.Image")));
            this.beastningToolStripMenuItem.Name = "beastningToolStripMenuItem";
            this.beastningToolStripMenuItem.Size = new System.Drawing.Size(193, 22);
            this.beastningToolStripMenuItem.Text = "Belastning";
            this.beastningToolStripMenuItem.Click += new System.EventHandler(this.SearchLoad_Click);
            // 
            // personfordelingToolStripMenuItem
            // 
            this.personfordelingToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("personfordelingToolStripMenuItem.Image")));
            this.personfordelingToolStripMenuItem.Name = "personfordelingToolStripMenuItem";
            this.personfordelingToolStripMenuItem.Size = new System.Drawing.Size(193, 22);
            this.personfordelingToolStripMenuItem.Text = "Personsammentælling";
            this.personfordelingToolStripMenuItem.Click += new System.EventHandler(this.SearchPersons_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(190, 6);
            // 
            // afslutToolStripMenuItem
            // 
            this.afslutToolStripMenuItem.Name = "afslutToolStripMenuItem";
            this.afslutToolStripMenuItem.Size = new System.Drawing.Size(193, 22);
            this.afslutToolStripMenuItem.Text = "Afslut";
            this.afslutToolStripMenuItem.Click += new System.EventHandler(this.OnExit);
            // 
            // hjælpToolStripMenuItem
            // 
            this.hjælpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.omAdgangsstatistikToolStripMenuItem});
            this.hjælpToolStripMenuItem.Name = "hjælpToolStripMenuItem";
            this.hjælpToolStripMenuItem.Size = new System.Drawing.Size(51, 20);
            this.hjælpToolStripMenuItem.Text = "Hjælp";
            // 
            // omAdgangsstatistikToolStripMenuItem
            // 
            this.omAdgangsstatistikToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("omAdgangsstatistikToolStripMenuItem.Image")));
            this.omAdgangsstatistikToolStripMenuItem.Name = "omAdgangsstatistikToolStripMenuItem";
            this.omAdgangsstatistikToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.omAdgangsstatistikToolStripMenuItem.Text = "Om Adgangsstatistik";
            this.omAdgangsstatistikToolStripMenuItem.Click += new System.EventHandler(this.About);
            // 
            // ToolBar
            // 
            this.ToolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.SearchLoad,
            this.SearchPersons,
            this.toolStripSeparator2,
            this.toolStripButton1});
            this.ToolBar.Location = new System.Drawing.Point(0, 24);
            this.ToolBar.Name = "ToolBar";
            this.ToolBar.Size = new System.Drawing.Size(1242, 25);
            this.ToolBar.TabIndex = 1;
            this.ToolBar.Text = "Belastning";
            // 
            // SearchLoad
            // 
            this.SearchLoad.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.SearchLoad.Image = ((System.Drawing.Image)(resources.GetObject("SearchLoad.Image")));
            this.SearchLoad.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.SearchLoad.Name = "SearchLoad";
            this.SearchLoad.Size = new System.Drawing.Size(23, 22);
            this.SearchLoad.Text = "Belastning";
            this.SearchLoad.Click += new System.EventHandler(this.SearchLoad_Click);
            // 
            // SearchPersons
            // 
            this.SearchPersons.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.SearchPersons.Image = ((System.Drawing.Image)(resources.GetObject("SearchPersons.Image")));
            this.SearchPersons.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.SearchPersons.Name = "SearchPersons";
            this.SearchPersons.Size = new System.Drawing.Size(23, 22);
            this.SearchPersons.Text = "Personsammentælling";
            this.SearchPersons.Click += new System.EventHandler(this.SearchPersons_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton1.Image")));
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton1.Text = "Om Adgangsstatistik";
            this.toolStripButton1.Click += new System.EventHandler(this.About);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point(0, 49);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.m_TabControl);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainer1.Size = new System.Drawing.Size(1242, 614);
            this.splitContainer1.SplitterDistance = 484;
            this.splitContainer1.TabIndex = 2;
            // 
            // m_TabControl
            // 
            this.m_TabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_TabControl.Location = new System.Drawing.Point(0, 0);
            this.m_TabControl.Name = "m_TabControl";
            this.m_TabControl.SelectedIndex = 0;
            this.m_TabControl.Size = new System.Drawing.Size(1242, 484);
            this.m_TabControl.TabIndex = 1;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer2.IsSplitterFixed = true;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.groupBox4);
            this.splitContainer2.Panel1.Margin = new System.Windows.Forms.Padding(3);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.ShowGridWeekPanel);
            this.splitContainer2.Panel2.Controls.Add(this.ShowGridMonthPanel);
            this.splitContainer2.Panel2.Controls.Add(this.ShowGridPeriodPanel);
            this.splitContainer2.Size = new System.Drawing.Size(1242, 126);
            this.splitContainer2.SplitterDistance = 186;
            this.splitContainer2.TabIndex = 5;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.textBox5);
            this.groupBox4.Controls.Add(this.BtnPrintGrid);
            this.groupBox4.Location = new System.Drawing.Point(3, 2);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(179, 100);
            this.groupBox4.TabIndex = 4;
            this.groupBox4.TabStop = false;
            // 
            // textBox5
            // 
            this.textBox5.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox5.Location = new System.Drawing.Point(6, 48);
            this.textBox5.Multiline = true;
            this.textBox5.Name = "textBox5";
            this.textBox5.ReadOnly = true;
            this.textBox5.Size = new System.Drawing.Size(167, 37);
            this.textBox5.TabIndex = 3;
            this.textBox5.Text = "Udskriver tabellen på printer.";
            // 
            // BtnPrintGrid
            // 
            this.BtnPrintGrid.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.BtnPrintGrid.Enabled = false;
            this.BtnPrintGrid.Location = new System.Drawing.Point(44, 20);
            this.BtnPrintGrid.Name = "BtnPrintGrid";
            this.BtnPrintGrid.Size = new System.Drawing.Size(86, 24);
            this.BtnPrintGrid.TabIndex = 1;
            this.BtnPrintGrid.Text = "Udskriv tabel";
            this.BtnPrintGrid.UseVisualStyleBackColor = true;
            this.BtnPrintGrid.Click += new System.EventHandler(this.OnPrintGrid);
            // 
            // ShowGridWeekPanel
            // 
            this.ShowGridWeekPanel.Controls.Add(this.groupBox8);
            this.ShowGridWeekPanel.Controls.Add(this.groupBox1);
            this.ShowGridWeekPanel.Controls.Add(this.groupBox2);
            this.ShowGridWeekPanel.Controls.Add(this.groupBox6);
            this.ShowGridWeekPanel.Location = new System.Drawing.Point(0, 0);
            this.ShowGridWeekPanel.Name = "ShowGridWeekPanel";
            this.ShowGridWeekPanel.Size = new System.Drawing.Size(764, 114);
            this.ShowGridWeekPanel.TabIndex = 3;
            this.ShowGridWeekPanel.Visible = false;
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.textBox8);
            this.groupBox8.Controls.Add(this.WeekHourGraph);
            this.groupBox8.Location = new System.Drawing.Point(6, 3);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(179, 100);
            this.groupBox8.TabIndex = 3;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "Time";
            // 
            // textBox8
            // 
            this.textBox8.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox8.Location = new System.Drawing.Point(6, 48);
            this.textBox8.Multiline = true;
            this.textBox8.Name = "textBox8";
            this.textBox8.ReadOnly = true;
            this.textBox8.Size = new System.Drawing.Size(167, 37);
            this.textBox8.TabIndex = 2;
            this.textBox8.Text = "Graf fordelt på antal passager per time.";
            // 
            // WeekHourGraph
            // 
            this.WeekHourGraph.Image = ((System.Drawing.Image)(resources.GetObject("WeekHourGraph.Image")));
            this.WeekHourGraph.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.WeekHourGraph.Location = new System.Drawing.Point(52, 19);
            this.WeekHourGraph.Name = "WeekHourGraph";
            this.WeekHourGraph.Size = new System.Drawing.Size(75, 24);
            this.WeekHourGraph.TabIndex = 0;
            this.WeekHourGraph.Text = "Graf";
            this.WeekHourGraph.UseVisualStyleBackColor = true;
            this.WeekHourGraph.Click += new System.EventHandler(this.WeekHourGraph_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.textBox2);
            this.groupBox1.Controls.Add(this.WeekGraph);
            this.groupBox1.Location = new System.Drawing.Point(193, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(179, 100);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Uge";
            // 
            // textBox2
            // 
            this.textBox2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox2.Location = new System.Drawing.Point(6, 48);
            this.textBox2.Multiline = true;
            this.textBox2.Name = "textBox2";
            this.textBox2.ReadOnly = true;
            this.textBox2.Size = new System.Drawing.Size(167, 37);
            this.textBox2.TabIndex = 2;
            this.textBox2.Text = "Graf fordelt på antal passager hver uge.";
            // 
            // WeekGraph
            // 
            this.WeekGraph.Image = ((System.Drawing.Image)(resources.GetObject("WeekGraph.Image")));
            this.WeekGraph.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.WeekGraph.Location = new System.Drawing.Point(52, 19);
            this.WeekGraph.Name = "WeekGraph";
            this.WeekGraph.Size = new System.Drawing.Size(75, 24);
            this.WeekGraph.TabIndex = 0;
            this.WeekGraph.Text = "Graf";
            this.WeekGraph.UseVisualStyleBackColor = true;
            this.WeekGraph.Click += new System.EventHandler(this.WeekGraph_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.textBox1);
            this.groupBox2.Controls.Add(this.AverageWeekGraph);
            this.groupBox2.Location = new System.Drawing.Point(380, 3);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(179, 100);
            this.groupBox2.TabIndex = 3;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Gennemsnit per ugedag";
            // 
            // textBox1
            // 
            this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox1.Location = new System.Drawing.Point(6, 48);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new System.Drawing.Size(167, 37);
            this.textBox1.TabIndex = 1;
            this.textBox1.Text = "Graf for en gennemsnitlig uge fordelt på ugedage";
            // 
            // AverageWeekGraph
            // 
            this.AverageWeekGraph.Image = ((System.Drawing.Image)(resources.GetObject("AverageWeekGraph.Image")));
            this.AverageWeekGraph.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.AverageWeekGraph.Location = new System.Drawing.Point(52, 19);
            this.AverageWeekGraph.Name = "AverageWeekGraph";
            this.AverageWeekGraph.Size = new System.Drawing.Size(75, 24);
            this.AverageWeekGraph.TabIndex = 0;
            this.AverageWeekGraph.Text = "Graf";
            this.AverageWeekGraph.UseVisualStyleBackColor = true;
            this.AverageWeekGraph.Click += new System.EventHandler(this.AverageWeekGraph_Click);
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.textBox6);
            this.groupBox6.Controls.Add(this.WeekdayGraph);
            this.groupBox6.Location = new System.Drawing.Point(567, 3);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(179, 100);
            this.groupBox6.TabIndex = 4;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Summeret per ugedag";
            // 
            // textBox6
            // 
            this.textBox6.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox6.Location = new System.Drawing.Point(6, 48);
            this.textBox6.Multiline = true;
            this.textBox6.Name = "textBox6";
            this.textBox6.ReadOnly = true;
            this.textBox6.Size = new System.Drawing.Size(167, 37);
            this.textBox6.TabIndex = 1;
            this.textBox6.Text = "Graf for summerede pasager fordelt på  ugedage";
            // 
            // WeekdayGraph
            // 
            this.WeekdayGraph.Image = ((System.Drawing.Image)(resources.GetObject("WeekdayGraph.Image")));
            this.WeekdayGraph.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.WeekdayGraph.Location = new System.Drawing.Point(52, 19);
            this.WeekdayGraph.Name = "WeekdayGraph";
            this.WeekdayGraph.Size = new System.Drawing.Size(75, 24);
            this.WeekdayGraph.TabIndex = 0;
            this.WeekdayGraph.Text = "Graf";
            this.WeekdayGraph.UseVisualStyleBackColor = true;
            this.WeekdayGraph.Click += new System.EventHandler(this.WeekdayGraph_Click);
            // 
            // ShowGridMonthPanel
            // 
            this.ShowGridMonthPanel.Controls.Add(this.groupBox3);
            this.ShowGridMonthPanel.Controls.Add(this.groupBox5);
            this.ShowGridMonthPanel.Location = new System.Drawing.Point(0, 0);
            this.ShowGridMonthPanel.Name = "ShowGridMonthPanel";
            this.ShowGridMonthPanel.Size = new System.Drawing.Size(570, 104);
            this.ShowGridMonthPanel.TabIndex = 2;
            this.ShowGridMonthPanel.Visible = false;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.textBox3);
            this.groupBox3.Controls.Add(this.ShowHourlyGraph);
            this.groupBox3.Location = new System.Drawing.Point(3, 3);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(179, 100);
            this.groupBox3.TabIndex = 3;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Time";
            // 
            // textBox3
            // 
            this.textBox3.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox3.Location = new System.Drawing.Point(6, 48);
            this.textBox3.Multiline = true;
            this.textBox3.Name = "textBox3";
            this.textBox3.ReadOnly = true;
            this.textBox3.Size = new System.Drawing.Size(167, 37);
            this.textBox3.TabIndex = 2;
            this.textBox3.Text = "Graf fordelt på antal passager per time.";
            // 
            // ShowHourlyGraph
            // 
            this.ShowHourlyGraph.Image = ((System.Drawing.Image)(resources.GetObject("ShowHourlyGraph.Image")));
            this.ShowHourlyGraph.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ShowHourlyGraph.Location = new System.Drawing.Point(52, 19);
            this.ShowHourlyGraph.Name = "ShowHourlyGraph";
            this.ShowHourlyGraph.Size = new System.Drawing.Size(75, 26);
            this.ShowHourlyGraph.TabIndex = 0;
            this.ShowHourlyGraph.Text = "Graf";
            this.ShowHourlyGraph.UseVisualStyleBackColor = true;
            this.ShowHourlyGraph.Click += new System.EventHandler(this.ShowHourlyGraph_Click);
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.textBox4);
            this.groupBox5.Controls.Add(this.ShowMonthlyGraph);
            this.groupBox5.Location = new System.Drawing.Point(188, 3);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(179, 100);
            this.groupBox5.TabIndex = 4;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Måned";
            // 
            // textBox4
            // 
            this.textBox4.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox4.Location = new System.Drawing.Point(6, 48);
            this.textBox4.Multiline = true;
            this.textBox4.Name = "textBox4";
            this.textBox4.ReadOnly = true;
            this.textBox4.Size = new System.Drawing.Size(167, 37);
            this.textBox4.TabIndex = 2;
            this.textBox4.Text = "Graf fordelt på antal passager per måned.";
            // 
            // ShowMonthlyGraph
            // 
            this.ShowMonthlyGraph.Image = ((System.Drawing.Image)(resources.GetObject("ShowMonthlyGraph.Image")));
            this.ShowMonthlyGraph.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.ShowMonthlyGraph.Location = new System.Drawing.Point(52, 19);
            this.ShowMonthlyGraph.Name = "ShowMonthlyGraph";
            this.ShowMonthlyGraph.Size = new System.Drawing.Size(75, 26);
            this.ShowMonthlyGraph.TabIndex = 0;
            this.ShowMonthlyGraph.Text = "Graf";
            this.ShowMonthlyGraph.UseVisualStyleBackColor = true;
            this.ShowMonthlyGraph.Click += new System.EventHandler(this.ShowMonthlyGraph_Click);
            // 
            // ShowGridPeriodPanel
            // 
            this.ShowGridPeriodPanel.Controls.Add(this.groupBox7);
            this.ShowGridPeriodPanel.Location = new System.Drawing.Point(0, 0);
            this.ShowGridPeriodPanel.Name = "ShowGridPeriodPanel";
            this.ShowGridPeriodPanel.Size = new System.Drawing.Size(570, 102);
            this.ShowGridPeriodPanel.TabIndex = 5;
            this.ShowGridPeriodPanel.Visible = false;
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.textBox7);
            this.groupBox7.Controls.Add(this.PeriodGraph);
            this.groupBox7.Location = new System.Drawing.Point(0, 3);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(179, 100);
            this.groupBox7.TabIndex = 2;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "Time";
            // 
            // textBox7
            // 
            this.textBox7.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox7.Location = new System.Drawing.Point(6, 48);
            this.textBox7.Multiline = true;
            this.textBox7.Name = "textBox7";
            this.textBox7.ReadOnly = true;
            this.textBox7.Size = new System.Drawing.Size(167, 37);
            this.textBox7.TabIndex = 2;
            this.textBox7.Text = "Graf fordelt på antal passager per time.";
            // 
            // PeriodGraph
            // 
            this.PeriodGraph.Image = ((System.Drawing.Image)(resources.GetObject("PeriodGraph.Image")));
            this.PeriodGraph.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.PeriodGraph.Location = new System.Drawing.Point(52, 19);
            this.PeriodGraph.Name = "PeriodGraph";
            this.PeriodGraph.Size = new System.Drawing.Size(75, 26);
            this.PeriodGraph.TabIndex = 0;
            this.PeriodGraph.Text = "Graf";
            this.PeriodGraph.UseVisualStyleBackColor = true;
            this.PeriodGraph.Click += new System.EventHandler(this.PeriodGraph_Click);
            // 
            // printDialog1
            // 
            this.printDialog1.UseEXDialog = true;
            // 
            // MainWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1242, 663);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.ToolBar);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "MainWindow";
            this.Text = "Adgangsstatistik";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnClose);
            this.Shown += new System.EventHandler(this.MainWindow_Shown);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ToolBar.ResumeLayout(false);
            this.ToolBar.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.ShowGridWeekPanel.ResumeLayout(false);
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.ShowGridMonthPanel.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.ShowGridPeriodPanel.ResumeLayout(false);
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

    }
    #endregion
}
