/*
 * Stores the connection settings for the directory import: domain root, user name and password as
 * plain strings. Clear and Reset both set all three to empty strings, and there is no highlighting
 * to clear.
 */
using System;
using System.Drawing;
using Syvoto.UniLock.AdgangsEditor.Controls;
using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector;
using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Containers;
using Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Import.Controls.MVC;
using Syvoto.UniLock.AdgangsEditor.Controls.MVC;
using Syvoto.UniLock.Common.Types.DataExchange.Import.DriverSetup;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Import.Controls.ActiveDirectoryIntegration
{
    public class ActiveDirectoryConnectionModel : BasicModel, IActiveDirectoryConnectionModel, IDataExchangePopulateModel<IImportDriverSetupActiveDirectory>
    {
        public String DomainRoot { get; set; }
        public String Username { get; set; }
        public String Password { get; set; }

        public ActiveDirectoryConnectionModel()
        {

        }

        public override void Clear()
        {
            DomainRoot = String.Empty;
            Username = String.Empty;
            Password = String.Empty;
        }

        public override void Reset()
        {
            DomainRoot = String.Empty;
            Username = String.Empty;
            Password = String.Empty;
        }

        public override void ClearHighlighting()
        {

        }

        #region IDataExchangePopulateModel Members

        /// <summary>
        /// Reads all three values from the setup's Connection; the domain root comes from its
        /// ServerUri. Connection is read without a null check, so the setup must carry one.
        /// </summary>
        public void Populate(IImportDriverSetupActiveDirectory driverSetup, Image image)
        {
            Username = driverSetup.Connection.Username;
            Password = driverSetup.Connection.Password;
            DomainRoot = driverSetup.Connection.ServerUri;
        }

        #endregion
    }
}
