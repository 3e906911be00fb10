/*
 * A search-criteria dialog: the caller fills SearchParameters and the AllPersons, AllKPunkts and
 * AllGroups lookups before showing it, and Load reads all four to build the pickers and restore
 * earlier choices. Load fills the combo lists first and then selects entries, because selecting by
 * index needs the items to exist. The OK handler turns the active month, week or period choice
 * into an EffectiveFromTime/EffectiveToTime range with an exclusive end. It also stores every raw
 * selection back into the same object, so the next Load can restore them. The radio handlers
 * enable only the inputs for the chosen option, and the dialog type sets the title and whether the
 * per-hour checkbox counts.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Globalization;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.AdgangsStatistik
{
    public partial class SearchParamsDialog : Form
    {
        /// <summary>
        /// Set once in the constructor; read by Shown for the title and by the OK handler to decide
        /// whether cbUniquePerHour is kept.
        /// </summary>
        private SearchDialogType m_DialogType;

        /// <summary>
        /// SearchLoad keeps the unique-per-hour checkbox; PersonCount hides it in Shown and forces
        /// UniquePersonPerHour to false on OK.
        /// </summary>
        public enum SearchDialogType
        {
            SearchLoad = 0,
            PersonCount = 1,
        }

        public SearchParamsDialog(SearchDialogType dialogType)
        {
            m_DialogType = dialogType;
            InitializeComponent();
        }

        /// <summary>
        /// Shared in and out: Load reads it to preset the controls, and the OK handler overwrites
        /// its fields in place. It must be set before the form loads.
        /// </summary>
        public SearchParametersType SearchParameters { get; set; }

        /// <summary>
        /// Only the string values of Elements are shown; the long keys are never used, so
        /// selections come back as display text, not IDs.
        /// </summary>
        public dbOIDDictionary AllPersons { get; set; }

        public dbOIDDictionary AllKPunkts { get; set; }

        public dbOIDDictionary AllGroups { get; set; }

        /// <summary>
        /// The OK button carries DialogResult.OK, so the form closes after this runs. The first
        /// branch sets the effective range only for the checked time mode; the code after it stores
        /// all raw selections whichever mode is active.
        /// </summary>
        private void m_buttonOK_Click(object sender, EventArgs e)
        {
            DateTime sd;
            // The current UI culture's calendar does both the week-of-year lookups and AddWeeks
            // below.
            Calendar cal = CultureInfo.CurrentUICulture.Calendar;

            if (MonthRadio.Checked == true)
            {
                SearchParameters.SearchType = SearchTypeEnum.Month;

                // Year combos list 2000 + index and month combos list 01..12, so month index 3
                // with year index 24 gives 1 April 2024.
                int month = MonthComboFrom.SelectedIndex + 1;
                int year = MonthYearComboFrom.SelectedIndex;
                DateTime dtFrom = new DateTime(2000 + year, month, 1);
                SearchParameters.EffectiveFromTime = dtFrom;

                month = MonthComboTo.SelectedIndex + 1;
                year = MonthYearComboTo.SelectedIndex;
                DateTime dtTo = new DateTime(2000 + year, month, 1);
                // The end is exclusive: the first day of the month after the chosen one, so March
                // 2024 gives 1 April 2024.
                SearchParameters.EffectiveToTime = dtTo.AddMonths(1);
            }
            else if (WeekRadio.Checked == true)
            {
                SearchParameters.SearchType = SearchTypeEnum.Week;

                int year, week;

                year = WeekYearComboFrom.SelectedIndex;
                week = WeekComboFrom.SelectedIndex;//Zero based: the weeks are added to the start of week 1

                //The first week of a year may begin in the previous year. Rule: At least 4 days in january
                sd = new DateTime(2000 + year, 1, 1);
                // With the four-day rule, 1 January can fall in the previous year's last week.
                // Then the date moves 7 days ahead into week 1. For example, Friday 1 Jan 2021
                // reports week 53, so the date moves to Friday 8 Jan 2021.
                if (cal.GetWeekOfYear(sd, CalendarWeekRule.FirstFourDayWeek, DayOfWeek.Monday) != 1)
                {
                    sd = sd.AddDays(7);
                }
                //Start every week at Monday
                int dow = (int)cal.GetDayOfWeek(sd) - 1;//0 == Sunday in dotnet, but we count Monday as start of week
                // Turns DayOfWeek into days since Monday: Sunday (0 - 1 = -1) becomes 6 and Monday
                // becomes 0, so subtracting it always lands on a Monday.
                if (dow < 0)
                {
                    dow = 6;
                }
                // Example: Wednesday 1 Jan 2020 gives dow 2, so week 1 starts Monday 30 Dec 2019.
                sd = sd.AddDays(-dow);

                // Adds the zero-based week index to week 1's Monday. Week 10 of 2020 (index 9)
                // gives 30 Dec 2019 plus 63 days, which is Monday 2 Mar 2020.
                SearchParameters.EffectiveFromTime = cal.AddWeeks(sd, week);


                year = WeekYearComboTo.SelectedIndex;
                // Unlike the start, this uses index + 1, so the result is the Monday after the
                // chosen week (an exclusive end). Week 10 of 2020 gives 9 Mar 2020.
                week = WeekComboTo.SelectedIndex + 1;

                // The week list always offers 53 weeks. For the end week only, 53 is cut down to
                // the week number that 31 December reports, so a 52-week year ends at the Monday
                // after week 52.
                if (week == 53)
                {
                    sd = new DateTime(2000 + year, 12, 31);
                    int maxWeek = cal.GetWeekOfYear(sd, CalendarWeekRule.FirstFourDayWeek, DayOfWeek.Monday);
                    if (week > maxWeek)
                    {
                        week = maxWeek;
                    }
                }

                // Repeats the week-1 Monday calculation for the end year, which can differ from
                // the start year.
                sd = new DateTime(2000 + year, 1, 1);
                if (cal.GetWeekOfYear(sd, CalendarWeekRule.FirstFourDayWeek, DayOfWeek.Monday) != 1)
                {
                    sd = sd.AddDays(7);
                }
                dow = (int)cal.GetDayOfWeek(sd) - 1;
                if (dow < 0)
                {
                    dow = 6;
                }
                sd = sd.AddDays(-dow);

                SearchParameters.EffectiveToTime = cal.AddWeeks(sd, week);
            }
            else if (PeriodRadio.Checked == true)
            {
                SearchParameters.SearchType = SearchTypeEnum.Period;
                // An unchecked from-picker means an open start (DateTime.MinValue).
                if (PeriodDateFrom.Checked == true)
                {
                    SearchParameters.EffectiveFromTime = PeriodDateFrom.Value;
                }
                else
                {
                    SearchParameters.EffectiveFromTime = DateTime.MinValue;
                }

                if (PeriodDateTo.Checked == true)
                {
                    // One day is added to the picked value so the chosen end date itself falls
                    // inside the range; an unchecked end uses today's date.
                    SearchParameters.EffectiveToTime = PeriodDateTo.Value.AddDays(1);
                }
                else
                {
                    SearchParameters.EffectiveToTime = DateTime.Today;
                }
            }

            // These raw values are stored for every mode, not just the active one, so Load can
            // restore all three groups. Each year index again maps to 2000 + index.
            sd = new DateTime(2000 + MonthYearComboFrom.SelectedIndex, MonthComboFrom.SelectedIndex + 1, 1);
            SearchParameters.MonthFrom = sd;

            sd = new DateTime(2000 + MonthYearComboTo.SelectedIndex, MonthComboTo.SelectedIndex + 1, 1);
            SearchParameters.MonthTo = sd;

            // The week index is stored as a week number 1..53, so 0 can stand for "unset" on the
            // next Load.
            SearchParameters.WeekFrom = (byte)(WeekComboFrom.SelectedIndex + 1);
            SearchParameters.WeekYearFrom = WeekYearComboFrom.SelectedIndex + 2000;
            SearchParameters.WeekTo = (byte)(WeekComboTo.SelectedIndex + 1);
            SearchParameters.WeekYearTo = WeekYearComboTo.SelectedIndex + 2000;


            // MinValue stands for an unchecked picker; Load reads it back the same way. PeriodTo
            // keeps the picked date without the extra day added above.
            if (PeriodDateFrom.Checked == false)
            {
                SearchParameters.PeriodFrom = DateTime.MinValue;
            }
            else
            {
                SearchParameters.PeriodFrom = PeriodDateFrom.Value;
            }

            if (PeriodDateTo.Checked == false)
            {
                SearchParameters.PeriodTo = DateTime.MinValue;
            }
            else
            {
                SearchParameters.PeriodTo = PeriodDateTo.Value;
            }

            // Text is read instead of SelectedItem because KPunktSingleCombo and PersonSingleCombo
            // are editable, so they can hold typed names not in the list.
            SearchParameters.KPunktSingle = KPunktSingleCombo.Text;
            SearchParameters.KPunktGroup = KPunktGroupCombo.Text;

            // Radios are tested in this order, and if none is checked the type falls back to All.
            if (KPunktRadioSingle.Checked == true)
            {
                SearchParameters.KPunktType = SearchKPunktEnum.KPunkt;
            }
            else if (KPunktRadioGroup.Checked == true)
            {
                SearchParameters.KPunktType = SearchKPunktEnum.Group;
            }
            else
            {
                SearchParameters.KPunktType = SearchKPunktEnum.All;
            }

            SearchParameters.PersonSingle = PersonSingleCombo.Text;
            SearchParameters.PersonGroup = PersonGroupCombo.Text;
            SearchParameters.PersonKPunkt = PersonKPunktCombo.Text;

            // Same order for persons: Person, then KPunkt, then Group, else All.
            if (PersonRadioSingle.Checked == true)
            {
                SearchParameters.PersonType = SearchPersonEnum.Person;
            }
            else if (PersonRadioKPunkt.Checked == true)
            {
                SearchParameters.PersonType = SearchPersonEnum.KPunkt;
            }
            else if (PersonRadioGroup.Checked == true)
            {
                SearchParameters.PersonType = SearchPersonEnum.Group;
            }
            else
            {
                SearchParameters.PersonType = SearchPersonEnum.All;
            }

            // Only the load search keeps the checkbox value; PersonCount hides the checkbox and
            // always stores false.
            if (m_DialogType == SearchDialogType.SearchLoad)
            {
                SearchParameters.UniquePersonPerHour = cbUniquePerHour.Checked;
            }
            else
            {
                SearchParameters.UniquePersonPerHour = false;
            }
        }

        /// <summary>
        /// Setting Checked on the radios below raises their CheckedChanged handlers, which set
        /// which inputs are enabled. The combo lists must be filled before any SelectedIndex is
        /// set.
        /// </summary>
        private void SearchParamsPersonDialog_Load(object sender, EventArgs e)
        {

            //Populate the combo boxes with data
            foreach (KeyValuePair<long, string> p in AllPersons.Elements)
            {
                // Only display names are added, in the dictionary's enumeration order.
                PersonSingleCombo.Items.Add(p.Value);
            }
            foreach (KeyValuePair<long, string> k in AllKPunkts.Elements)
            {
                PersonKPunktCombo.Items.Add(k.Value);
                KPunktSingleCombo.Items.Add(k.Value);
            }
            foreach (KeyValuePair<long, string> g in AllGroups.Elements)
            {
                PersonGroupCombo.Items.Add(g.Value);
                KPunktGroupCombo.Items.Add(g.Value);
            }

            //Create year-dropdown for month, week
            for (int i = 0; i <= 50; ++i)
            {
                // 51 years, 2000 through 2050; the OK handler relies on index = year - 2000.
                string s = string.Format("{0}", 2000 + i);
                MonthYearComboFrom.Items.Add(s);
                MonthYearComboTo.Items.Add(s);
                WeekYearComboFrom.Items.Add(s);
                WeekYearComboTo.Items.Add(s);
            }

            //Month number dropdown for month
            for (int i = 1; i <= 12; ++i)
            {
                // Zero-padded "01".."12"; index + 1 is the month number.
                string s = string.Format("{0:D2}", i);
                MonthComboFrom.Items.Add(s);
                MonthComboTo.Items.Add(s);
            }


            //Week nummer drowdown for week
            for (int i = 1; i <= 53; ++i)
            {
                // All 53 weeks are listed for every year; the OK handler cuts week 53 down only
                // for the end week.
                string s = string.Format("{0:D2}", i);
                WeekComboFrom.Items.Add(s);
                WeekComboTo.Items.Add(s);
            }

            //SearchParametersType exchange
            if (SearchParameters.SearchType == SearchTypeEnum.Week)
            {
                // Any search type other than Week or Period, including an unset value, falls
                // through to Month.
                WeekRadio.Checked = true;
            }
            else if (SearchParameters.SearchType == SearchTypeEnum.Period)
            {
                PeriodRadio.Checked = true;
            }
            else
            {
                MonthRadio.Checked = true;
            }

            //Allow multiple invocations to remember the old month - default to current
            if (SearchParameters.MonthFrom == DateTime.MinValue)
            {
                // The current date is written back into SearchParameters itself, so the caller's
                // object changes even if the dialog is cancelled.
                SearchParameters.MonthFrom = DateTime.Now;
            }
            // Example: a MonthFrom of 15 Mar 2024 selects month index 2 and year index 24. Years
            // outside 2000..2050 fall back to 2000.
            MonthComboFrom.SelectedIndex = SearchParameters.MonthFrom.Month - 1;
            int kalInt = SearchParameters.MonthFrom.Year - 2000;
            if (kalInt >= 0 && kalInt < MonthYearComboFrom.Items.Count)
            {
                MonthYearComboFrom.SelectedIndex = kalInt;
            }
            else
            {
                MonthYearComboFrom.SelectedIndex = 0;
            }

            if (SearchParameters.MonthTo == DateTime.MinValue)
            {
                SearchParameters.MonthTo = DateTime.Now;
            }
            MonthComboTo.SelectedIndex = SearchParameters.MonthTo.Month - 1;
            kalInt = SearchParameters.MonthTo.Year - 2000;
            if (kalInt >= 0 && kalInt < MonthYearComboTo.Items.Count)
            {
                MonthYearComboTo.SelectedIndex = kalInt;
            }
            else
            {
                MonthYearComboTo.SelectedIndex = 0;
            }

            // An unset week number of 0 gives index -1, which becomes 0 (week 01).
            kalInt = SearchParameters.WeekFrom - 1;
            if (kalInt < 0 && WeekComboFrom.Items.Count > 0)
            {
                kalInt = 0;
            }
            WeekComboFrom.SelectedIndex = kalInt;

            // An unset year of 0 gives offset -2000, so the list falls back to index 0 (2000).
            kalInt = SearchParameters.WeekYearFrom - 2000;
            if (kalInt >= 0 && kalInt < WeekComboFrom.Items.Count)
            {
                WeekYearComboFrom.SelectedIndex = kalInt;
            }
            else
            {
                WeekYearComboFrom.SelectedIndex = 0;
            }

            kalInt = SearchParameters.WeekTo - 1;
            if (kalInt < 0 && WeekComboTo.Items.Count > 0)
            {
                kalInt = 0;
            }
            WeekComboTo.SelectedIndex = kalInt;

            kalInt = SearchParameters.WeekYearTo - 2000;
            if (kalInt >= 0 && kalInt < WeekComboTo.Items.Count)
            {
                WeekYearComboTo.SelectedIndex = kalInt;
            }
            else
            {
                WeekYearComboTo.SelectedIndex = 0;
            }


            // MinValue means no date was chosen, so the picker's checkbox is cleared. Otherwise
            // the value is set before the picker is marked checked.
            if (SearchParameters.PeriodFrom == DateTime.MinValue)
            {
                PeriodDateFrom.Checked = false;
            }
            else
            {
                PeriodDateFrom.Value = SearchParameters.PeriodFrom;
                PeriodDateFrom.Checked = true;
            }

            if (SearchParameters.PeriodTo == DateTime.MinValue)
            {
                PeriodDateTo.Checked = false;
            }
            else
            {
                PeriodDateTo.Value = SearchParameters.PeriodTo;
                PeriodDateTo.Checked = true;
            }

            //KPunktTypeEnum exchange
            if (SearchParameters.KPunktType == SearchKPunktEnum.Group)
            {
                KPunktRadioGroup.Checked = true;
            }
            else if (SearchParameters.KPunktType == SearchKPunktEnum.KPunkt)
            {
                KPunktRadioSingle.Checked = true;
            }
            else
            {
                KPunktRadioAll.Checked = true;
            }


            //Help user if he hasn't used, or has invalid parameters
            if (KPunktGroupCombo.Items.Count > 0)
            {
                // Index 0 is selected first so the first group is the default when the stored name
                // does not select another entry.
                KPunktGroupCombo.SelectedIndex = 0;
                KPunktGroupCombo.SelectedItem = SearchParameters.KPunktGroup;
            }
            // If the stored name is not in the list, an empty name with items available selects
            // the first entry. Otherwise the name is typed into the editable box. KPunktSingle
            // must not be null, since its Length is read.
            KPunktSingleCombo.SelectedItem = SearchParameters.KPunktSingle;
            if (KPunktSingleCombo.SelectedItem == null)
            {
                if (SearchParameters.KPunktSingle.Length == 0 && KPunktSingleCombo.Items.Count > 0)
                {
                    KPunktSingleCombo.SelectedIndex = 0;
                }
                else
                {
                    KPunktSingleCombo.Text = SearchParameters.KPunktSingle;
                }
            }

            //PersonTypeEnum exchange
            if (SearchParameters.PersonType == SearchPersonEnum.Group)
            {
                PersonRadioGroup.Checked = true;
            }
            else if (SearchParameters.PersonType == SearchPersonEnum.KPunkt)
            {
                PersonRadioKPunkt.Checked = true;
            }
            else if (SearchParameters.PersonType == SearchPersonEnum.Person)
            {
                PersonRadioSingle.Checked = true;
            }
            else
            {
                PersonRadioAll.Checked = true;
            }

            //Help user if he hasn't used, or has invalid parameters
            PersonSingleCombo.SelectedItem = SearchParameters.PersonSingle;
            if (PersonSingleCombo.SelectedItem == null)
            {
                if (SearchParameters.PersonSingle.Length == 0 && PersonSingleCombo.Items.Count > 0)
                {
                    PersonSingleCombo.SelectedIndex = 0;
                }
                else
                {
                    PersonSingleCombo.Text = SearchParameters.PersonSingle;
                }
            }

            // As with the k-punkt group, the first entry is selected before trying the stored
            // name.
            if (PersonKPunktCombo.Items.Count > 0)
            {
                PersonKPunktCombo.SelectedIndex = 0;
                PersonKPunktCombo.SelectedItem = SearchParameters.PersonKPunkt;
            }

            if (PersonGroupCombo.Items.Count > 0)
            {
                PersonGroupCombo.SelectedIndex = 0;
                PersonGroupCombo.SelectedItem = SearchParameters.PersonGroup;
            }

            // Restored for every dialog type; for PersonCount, Shown hides the checkbox and the OK
            // handler ignores it.
            cbUniquePerHour.Checked = SearchParameters.UniquePersonPerHour;
        }

        /// <summary>
        /// Shown runs after Load and replaces the title set in InitializeComponent according to the
        /// dialog type.
        /// </summary>
        private void SearchParamsDialog_Shown(object sender, EventArgs e)
        {
            if (m_DialogType == SearchDialogType.SearchLoad == true)
            {
                this.Text = "Søgekriterier for belastning";
            }
            else if (m_DialogType == SearchDialogType.PersonCount)
            {
                this.Text = "Søgekriterier for personsammentælling";
                cbUniquePerHour.Visible = false;
            }
            else
            {
                this.Text = "";
            }
        }

        #region Form widget-update functions
        /// <summary>
        /// Choosing all k-punkts disables both k-punkt combos.
        /// </summary>
        private void KPunktRadioAll_CheckedChanged(object sender, EventArgs e)
        {
            if (KPunktRadioAll.Checked == true)
            {
                KPunktGroupCombo.Enabled = false;
                KPunktSingleCombo.Enabled = false;
            }
        }

        /// <summary>
        /// Runs on every check change of this radio while it is enabled, leaving only the group
        /// combo enabled.
        /// </summary>
        private void KPunktRadioGroup_CheckedChanged(object sender, EventArgs e)
        {
            if (KPunktRadioGroup.Enabled == true)
            {
                KPunktGroupCombo.Enabled = true;
                KPunktSingleCombo.Enabled = false;
            }
        }

        /// <summary>
        /// Runs on every check change of this radio while it is enabled, leaving only the single
        /// k-punkt combo enabled.
        /// </summary>
        private void KPunktRadioSingle_CheckedChanged(object sender, EventArgs e)
        {
            if (KPunktRadioSingle.Enabled == true)
            {
                KPunktGroupCombo.Enabled = false;
                KPunktSingleCombo.Enabled = true;
            }
        }

        /// <summary>
        /// Disables all three person combos.
        /// </summary>
        private void PersonRadioAll_CheckedChanged(object sender, EventArgs e)
        {
            if (PersonRadioAll.Enabled == true)
            {
                PersonGroupCombo.Enabled = false;
                PersonKPunktCombo.Enabled = false;
                PersonSingleCombo.Enabled = false;
            }
        }

        /// <summary>
        /// Leaves only the single-person combo enabled.
        /// </summary>
        private void PersonRadioSingle_CheckedChanged(object sender, EventArgs e)
        {
            if (PersonRadioSingle.Enabled == true)
            {
                PersonGroupCombo.Enabled = false;
                PersonKPunktCombo.Enabled = false;
                PersonSingleCombo.Enabled = true;
            }
        }

        /// <summary>
        /// Leaves only the person group combo enabled.
        /// </summary>
        private void PersonRadioGroup_CheckedChanged(object sender, EventArgs e)
        {
            if (PersonRadioGroup.Enabled == true)
            {
                PersonGroupCombo.Enabled = true;
                PersonKPunktCombo.Enabled = false;
                PersonSingleCombo.Enabled = false;
            }
        }

        /// <summary>
        /// Leaves only the person k-punkt combo enabled.
        /// </summary>
        private void PersonRadioKPunkt_CheckedChanged(object sender, EventArgs e)
        {
            if (PersonRadioKPunkt.Enabled == true)
            {
                PersonGroupCombo.Enabled = false;
                PersonKPunktCombo.Enabled = true;
                PersonSingleCombo.Enabled = false;
            }
        }

        /// <summary>
        /// The three time-mode radios sit directly on the form, so they are exclusive of each
        /// other. Each one enables its own group box and disables the other two.
        /// </summary>
        private void MonthRadio_CheckedChanged(object sender, EventArgs e)
        {
            if (MonthRadio.Checked == true)
            {
                MonthGroupBox.Enabled = true;
                WeekGroupbox.Enabled = false;
                PeriodGroupbox.Enabled = false;
            }
        }

        private void WeekRadio_CheckedChanged(object sender, EventArgs e)
        {
            if (WeekRadio.Checked == true)
            {
                MonthGroupBox.Enabled = false;
                WeekGroupbox.Enabled = true;
                PeriodGroupbox.Enabled = false;
            }
        }

        private void PeriodRadio_CheckedChanged(object sender, EventArgs e)
        {
            if (PeriodRadio.Checked == true)
            {
                MonthGroupBox.Enabled = false;
                WeekGroupbox.Enabled = false;
                PeriodGroupbox.Enabled = true;
            }
        }
        #endregion
    }
}
