using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.UnilockCommonResources;

namespace Syvoto.UniLock.AdgangsEditor.RenbeRix
{
    /// <summary>
    /// Search dialog for the log of the control units (poller log): the period, a daily time
    /// span, one control point, one person and the kinds of log. The criteria are written as the
    /// parameters the server's poller log search reads.
    /// </summary>
    public partial class SearchPoller : Log
    {
        public SearchPoller(ref ULLogInfo loginfo) : base(ref loginfo)
        {
            InitializeComponent();
            CombosDirty = true;
        }

        #region overrides

        protected override void FillCombos()
        {
            FillCombo(cbxKPoint, UniLockObjectType.KPoint, new KeyValuePair<long, string>((long)UniLockObjectType.ControlPoint, "<Alle k-punkter>"));
            FillCombo(cbxPerson, UniLockObjectType.Person, new KeyValuePair<long, string>((long)UniLockObjectType.Person, "<Alle personer>"));

            clbLogTypes.Items.Clear();
            foreach (var logType in LogUtils.GetLogNrDescriptionList())
                clbLogTypes.Items.Add(new LogTypeItem(logType.Key, logType.Value));

            CombosDirty = false;
        }

        protected override void BindSearchCriterias()
        {
            var now = DateTime.Now;
            // Without stored criteria the period is the last five days and all kinds of log.
            InitSingleDateTimePicker(dtFromDate, now.AddDays(-5).SetTimeToStartOfDay(), true);
            InitSingleDateTimePicker(dtToDate, now.SetTimeToEndOfDay(), true);
            InitSingleDateTimePicker(dtDailyFrom, now.SetTimeToStartOfDay(), false);
            InitSingleDateTimePicker(dtDailyTo, now.SetTimeToEndOfDay(), false);
            // All control points and all persons, and the logs without either, are the default.
            cbxKPoint.SelectedIndex = cbxKPoint.Items.Count > 0 ? 0 : -1;
            cbxPerson.SelectedIndex = cbxPerson.Items.Count > 0 ? 0 : -1;
            cbKPointWithout.Checked = cbPersonWithout.Checked = true;
            for (int i = 0; i < clbLogTypes.Items.Count; i++)
                clbLogTypes.SetItemChecked(i, true);

            if (m_LogInfo.HasParamsForSearchWindow)
            {
                BindSingleDateTimePicker(dtFromDate, LogSearchFieldKind.DefaultFromDate);
                BindSingleDateTimePicker(dtToDate, LogSearchFieldKind.DefaultToDate);
                BindSingleDateTimePicker(dtDailyFrom, LogSearchFieldKind.FilterLogTimeFrom);
                BindSingleDateTimePicker(dtDailyTo, LogSearchFieldKind.FilterLogTimeTo);
                BindCheckBox(cbKPointWithout, LogSearchFieldKind.FilterControlPointAdded);
                BindComboBox(cbxKPoint, LogSearchFieldKind.FilterControlPoint);
                BindCheckBox(cbPersonWithout, LogSearchFieldKind.FilterPersonAdded);
                BindComboBox(cbxPerson, LogSearchFieldKind.FilterPersonName);

                var logTypes = LogUtils.GetLogParameter(m_LogInfo.SearchParamaterList, LogSearchFieldKind.FilterLogType);
                if (logTypes?.Long1 != null)
                {
                    for (int i = 0; i < clbLogTypes.Items.Count; i++)
                        clbLogTypes.SetItemChecked(i, BitMask.IsBitSet(logTypes.Long1.Value, (int)((LogTypeItem)clbLogTypes.Items[i]).LogType));
                }
            }
        }

        /// <summary>
        /// One parameter per field the server's poller log search reads; it reads all of them, so
        /// none is left out. Long1 of the period ends is 0 when whole days are searched. The
        /// control point and person are the chosen object (the all-entry carries the object
        /// type's number, which the server takes as all) or a typed name with * as wildcard; the
        /// "without" boxes also take the logs that have no control point or person.
        /// </summary>
        protected override List<LogSearchSetupParameter> CollectSearchCriterias()
        {
            var fromParameter = LogUtils.CreateSearchParameter(dtFromDate.Value, LogSearchFieldKind.DefaultFromDate, dtFromDate.Checked);
            fromParameter.Long1 = 0;
            var toParameter = LogUtils.CreateSearchParameter(dtToDate.Value, LogSearchFieldKind.DefaultToDate, dtToDate.Checked);
            toParameter.Long1 = 0;

            long logTypeMask = 0;
            foreach (LogTypeItem item in clbLogTypes.CheckedItems)
                logTypeMask |= 1L << (int)item.LogType;

            return new List<LogSearchSetupParameter>
            {
                fromParameter,
                toParameter,
                LogUtils.CreateSearchParameter(dtDailyFrom.Value, LogSearchFieldKind.FilterLogTimeFrom, dtDailyFrom.Checked),
                LogUtils.CreateSearchParameter(dtDailyTo.Value, LogSearchFieldKind.FilterLogTimeTo, dtDailyTo.Checked),
                LogUtils.CreateSearchParameter(cbKPointWithout.Checked, LogSearchFieldKind.FilterControlPointAdded, cbKPointWithout.Checked),
                CollectComboBoxValue(cbxKPoint, LogSearchFieldKind.FilterControlPoint, true),
                LogUtils.CreateSearchParameter(cbPersonWithout.Checked, LogSearchFieldKind.FilterPersonAdded, cbPersonWithout.Checked),
                CollectComboBoxValue(cbxPerson, LogSearchFieldKind.FilterPersonName, true),
                LogUtils.CreateSearchParameter(logTypeMask, LogSearchFieldKind.FilterLogType, true),
            };
        }

        #endregion

        private static void FillCombo(ComboBox comboBox, UniLockObjectType objectType, KeyValuePair<long, string> allEntry)
        {
            comboBox.Items.Clear();
            // The items are the OID and name pairs the log search collects; the name is shown.
            comboBox.DisplayMember = "Value";
            comboBox.Items.Add(allEntry);
            dbOIDDictionary objects;
            if (ULServiceClient.UniqueInstance.Data.GetPersistedULOIDDictionary(out objects, objectType).IsOk && objects != null)
            {
                foreach (var element in objects.Elements.OrderBy(e => e.Value))
                    comboBox.Items.Add(element);
            }
            comboBox.AutoCompleteSource = AutoCompleteSource.ListItems;
            comboBox.AutoCompleteMode = AutoCompleteMode.Suggest;
        }

        private void OnSelectAll(object sender, EventArgs e)
        {
            for (int i = 0; i < clbLogTypes.Items.Count; i++)
                clbLogTypes.SetItemChecked(i, sender == btnSelectAll);
        }

        /// <summary>The search runs only with a kind of log chosen and a period that does not end before it starts.</summary>
        private void OnSearch(object sender, EventArgs e)
        {
            if (clbLogTypes.CheckedItems.Count == 0)
            {
                ShowMessageBox("Der er ikke valgt nogle logtyper", UnilockResources.Global_UniLockNetTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (dtFromDate.Checked && dtToDate.Checked && dtFromDate.Value.Date > dtToDate.Value.Date)
            {
                ShowMessageBox("Til tidspunkt skal være større end fra tidspunktet", UnilockResources.Global_UniLockNetTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            DialogResult = DialogResult.OK;
            Close();
        }

        private sealed class LogTypeItem
        {
            public LogTypeItem(LogUtils.PollerLogTypeSearchNames logType, string text)
            {
                LogType = logType;
                Text = text;
            }

            public LogUtils.PollerLogTypeSearchNames LogType { get; }

            private string Text { get; }

            public override string ToString()
            {
                return Text;
            }
        }
    }
}
