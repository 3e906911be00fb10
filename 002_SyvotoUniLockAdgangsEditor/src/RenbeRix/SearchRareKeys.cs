/*
 * Lets the operator set the period and the largest number of key uses, then turns them into log
 * search parameters. The base Log form calls BindSearchCriterias to fill the controls and
 * CollectSearchCriterias to read them back. OnSearch, the search button's handler, checks the
 * period before closing with OK.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.UnilockCommonResources;

namespace Syvoto.UniLock.AdgangsEditor.RenbeRix
{
    /// <summary>
    /// Search dialog for rarely used keys: the persons whose keys were used at most a number of
    /// times in a period (each end optional). The log viewer reads the period ends and the number
    /// from the parameters written here and hands them to the server's search.
    /// </summary>
    public partial class SearchRareKeys : Log
    {
        private const int DefaultKeyCount = 0;

        public SearchRareKeys(ref ULLogInfo loginfo) : base(ref loginfo)
        {
            InitializeComponent();
        }

        protected override void BindSearchCriterias()
        {
            var now = DateTime.Now;
            // Defaults are set first: from three months back to the end of today, and a count of
            // 0. Stored parameters, when the log info has any, are bound over them.
            InitSingleDateTimePicker(dtFrom, now.AddMonths(-3).SetTimeToStartOfDay(), true);
            InitSingleDateTimePicker(dtTo, now.SetTimeToEndOfDay(), true);
            nudKeyCount.Value = DefaultKeyCount;

            if (m_LogInfo.HasParamsForSearchWindow)
            {
                BindSingleDateTimePicker(dtFrom, LogSearchFieldKind.CreationDateTimeFrom);
                BindSingleDateTimePicker(dtTo, LogSearchFieldKind.CreationDateTimeTo);
                var keyCount = LogUtils.GetLogParameter(m_LogInfo.SearchParamaterList, LogSearchFieldKind.NoUseSinceMonths);
                // Clamped to the spinner's 0 to 10000 range from the designer, since the Value
                // setter throws on a value outside it; a stored 25000 shows as 10000.
                if (keyCount?.Long1 != null)
                    nudKeyCount.Value = Math.Max(nudKeyCount.Minimum, Math.Min(nudKeyCount.Maximum, keyCount.Long1.Value));
            }
        }

        protected override List<LogSearchSetupParameter> CollectSearchCriterias()
        {
            // Each end is widened to its whole day, so the picker's time of day does not cut the
            // period, and is passed with its check box state; the count is always sent.
            return new List<LogSearchSetupParameter>
            {
                LogUtils.CreateSearchParameter(dtFrom.Value.SetTimeToStartOfDay(), LogSearchFieldKind.CreationDateTimeFrom, dtFrom.Checked),
                LogUtils.CreateSearchParameter(dtTo.Value.SetTimeToEndOfDay(), LogSearchFieldKind.CreationDateTimeTo, dtTo.Checked),
                LogUtils.CreateSearchParameter((long)nudKeyCount.Value, LogSearchFieldKind.NoUseSinceMonths, true),
            };
        }

        private void OnSearch(object sender, EventArgs e)
        {
            // Only dates are compared, and only when both ends are checked, so the same day with a
            // later from time passes.
            if (dtFrom.Checked && dtTo.Checked && dtFrom.Value.Date > dtTo.Value.Date)
            {
                ShowMessageBox("Til tidspunkt skal være større end fra tidspunktet", UnilockResources.Global_UniLockNetTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
