/*
 * Keeps the mapping from master-data source field ids to directory field names.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector;
using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Containers;
using Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Import.Controls.MVC;
using Syvoto.UniLock.AdgangsEditor.Controls.MVC;
using Syvoto.UniLock.Common.Types.DataExchange.Import.ActiveDirectoryIntegration;
using Syvoto.UniLock.Common.Interfaces;
using Syvoto.UniLock.Common.Types.DataExchange.Import.DriverSetup;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Import.Controls.ActiveDirectoryIntegration
{
    public class ActiveDirectoryMasterDataModel : BasicModel, IActiveDirectoryMasterDataModel, IDataExchangePopulateModel<IImportDriverSetupActiveDirectory>
    {
        /// <summary>
        /// The setter is private, but Populate swaps in a new dictionary, so code still holding the
        /// old instance does not see later contents.
        /// </summary>
        public Dictionary<ActiveDirectorySourceFieldId, String> AdSourceFields { get; private set; }

        public ActiveDirectoryMasterDataModel()
        {
            AdSourceFields = new Dictionary<ActiveDirectorySourceFieldId, String>();
        }

        public override void Clear()
        {
            // Clear and Reset empty the current dictionary in place rather than replacing it.
            AdSourceFields.Clear();
        }

        public override void Reset()
        {
            AdSourceFields.Clear();
        }

        public override void ClearHighlighting()
        {

        }

        #region IDataExchangePopulateModel Members

        public void Populate(IImportDriverSetupActiveDirectory driverSetup, Image image)
        {
            // Copies the setup's entries into a new dictionary, so edits made through the
            // controller leave the driver setup's own dictionary unchanged.
            AdSourceFields = new Dictionary<ActiveDirectorySourceFieldId, String>(driverSetup.ActiveDirectorySourceFields);
        }

        #endregion
    }
}
