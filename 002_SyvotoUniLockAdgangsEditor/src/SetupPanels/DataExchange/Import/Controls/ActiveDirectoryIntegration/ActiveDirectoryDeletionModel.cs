/*
 * Holds how persons are deleted during the directory import, as one
 * ActiveDirectoryPersonDeletionMode value. Clear and Reset both restore DoNotDeletePersons.
 * Populate takes the mode from the driver setup's PersonDeletionMode, and there is no highlighting
 * to clear.
 */
using System.Drawing;
using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector;
using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Containers;
using Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Import.Controls.MVC;
using Syvoto.UniLock.Common.Types.DataExchange.Common;
using Syvoto.UniLock.AdgangsEditor.Controls.MVC;
using Syvoto.UniLock.Common.Types.DataExchange.Import.DriverSetup;
using Syvoto.UniLock.Common.Types.DataExchange.Import.ActiveDirectoryIntegration;
using Syvoto.UniLock.Common.Interfaces;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Import.Controls.ActiveDirectoryIntegration
{
    public class ActiveDirectoryDeletionModel : BasicModel, IActiveDirectoryDeletionModel, IDataExchangePopulateModel<IImportDriverSetupActiveDirectory>
    {
        public ActiveDirectoryPersonDeletionMode Mode { get; set; }

        public ActiveDirectoryDeletionModel()
        {

        }

        public override void Clear()
        {
            // DoNotDeletePersons is the value a cleared setup falls back to; Reset uses the same
            // value.
            Mode = ActiveDirectoryPersonDeletionMode.DoNotDeletePersons;
        }

        public override void Reset()
        {
            Mode = ActiveDirectoryPersonDeletionMode.DoNotDeletePersons;
        }

        public override void ClearHighlighting()
        {

        }

        #region IDataExchangePopulateModel Members

        /// <summary>
        /// Overwrites the current mode, so a mode chosen before a Populate call is replaced.
        /// </summary>
        public void Populate(IImportDriverSetupActiveDirectory driverSetup, Image image)
        {
            Mode = driverSetup.PersonDeletionMode;
        }

        #endregion
    }
}
