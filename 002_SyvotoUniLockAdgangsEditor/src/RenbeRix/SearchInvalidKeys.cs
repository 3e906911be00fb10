using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.UnilockCommonResources;

namespace Syvoto.UniLock.AdgangsEditor.RenbeRix
{
    /// <summary>
    /// Search dialog for keys that cannot be used: keys that are not active and keys whose
    /// validity periods have all run out. The log viewer reads the two choices from Long1 of the
    /// parameters written here (non-zero = chosen).
    /// </summary>
    public partial class SearchInvalidKeys : Log
    {
        public SearchInvalidKeys(ref ULLogInfo loginfo) : base(ref loginfo)
        {
            InitializeComponent();
        }

        protected override void BindSearchCriterias()
        {
            cbNotActive.Checked = true;
            cbOutsideValidity.Checked = true;

            if (m_LogInfo.HasParamsForSearchWindow)
            {
                BindCheckBox(cbNotActive, LogSearchFieldKind.KeyProfileOID, true);
                BindCheckBox(cbOutsideValidity, LogSearchFieldKind.KeyHolderOID, true);
            }
        }

        protected override List<LogSearchSetupParameter> CollectSearchCriterias()
        {
            return new List<LogSearchSetupParameter>
            {
                LogUtils.CreateSearchParameter(cbNotActive.Checked ? 1L : 0L, LogSearchFieldKind.KeyProfileOID, true),
                LogUtils.CreateSearchParameter(cbOutsideValidity.Checked ? 1L : 0L, LogSearchFieldKind.KeyHolderOID, true),
            };
        }

        private void OnSearch(object sender, EventArgs e)
        {
            if (!cbNotActive.Checked && !cbOutsideValidity.Checked)
            {
                ShowMessageBox("Der er ikke valgt nogle søgekriterier", UnilockResources.Global_UniLockNetTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
