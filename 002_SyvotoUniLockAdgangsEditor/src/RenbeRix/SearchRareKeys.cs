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
    /// Search dialog for rarely used keys: keys created in a period (each end optional) that
    /// have not been used for a number of months. The log viewer reads the creation period and
    /// the months from the parameters written here.
    /// </summary>
    public partial class SearchRareKeys : Log
    {
        private const int DefaultMonths = 6;

        public SearchRareKeys(ref ULLogInfo loginfo) : base(ref loginfo)
        {
            InitializeComponent();
        }

        protected override void BindSearchCriterias()
        {
            var now = DateTime.Now;
            InitSingleDateTimePicker(dtCreatedFrom, now.AddYears(-1).SetTimeToStartOfDay(), false);
            InitSingleDateTimePicker(dtCreatedTo, now.SetTimeToEndOfDay(), false);
            nudMonths.Value = DefaultMonths;

            if (m_LogInfo.HasParamsForSearchWindow)
            {
                BindSingleDateTimePicker(dtCreatedFrom, LogSearchFieldKind.CreationDateTimeFrom);
                BindSingleDateTimePicker(dtCreatedTo, LogSearchFieldKind.CreationDateTimeTo);
                var months = LogUtils.GetLogParameter(m_LogInfo.SearchParamaterList, LogSearchFieldKind.NoUseSinceMonths);
                if (months?.Long1 != null)
                    nudMonths.Value = Math.Max(nudMonths.Minimum, Math.Min(nudMonths.Maximum, months.Long1.Value));
            }
        }

        protected override List<LogSearchSetupParameter> CollectSearchCriterias()
        {
            return new List<LogSearchSetupParameter>
            {
                LogUtils.CreateSearchParameter(dtCreatedFrom.Value.SetTimeToStartOfDay(), LogSearchFieldKind.CreationDateTimeFrom, dtCreatedFrom.Checked),
                LogUtils.CreateSearchParameter(dtCreatedTo.Value.SetTimeToEndOfDay(), LogSearchFieldKind.CreationDateTimeTo, dtCreatedTo.Checked),
                LogUtils.CreateSearchParameter((long)nudMonths.Value, LogSearchFieldKind.NoUseSinceMonths, true),
            };
        }

        private void OnSearch(object sender, EventArgs e)
        {
            if (dtCreatedFrom.Checked && dtCreatedTo.Checked && dtCreatedFrom.Value.Date > dtCreatedTo.Value.Date)
            {
                ShowMessageBox("Til tidspunkt skal være større end fra tidspunktet", UnilockResources.Global_UniLockNetTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
