/*
 * Holds the server address, username and password for the Pronestor connection and fills them from
 * a driver setup's Connection object. Clear and Reset both set all three values to empty strings.
 * There is no highlighting to clear.
 */
namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Import.Controls.PronestorIntegration
{
    using System.Drawing;
    using Syvoto.UniLock.AdgangsEditor.Controls.MVC;
    using Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Import.Controls.MVC;
    using Syvoto.UniLock.Common.Types.DataExchange.Import.DriverSetup;

    public class PronestorConnectionModel : BasicModel, IPronestorConnectionModel
    {
        public PronestorConnectionModel()
        {
        }

        public string ServerUri { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }

        public override void Clear()
        {
            ServerUri = string.Empty;
            Username = string.Empty;
            Password = string.Empty;
        }

        public override void Reset()
        {
            ServerUri = string.Empty;
            Username = string.Empty;
            Password = string.Empty;
        }

        public override void ClearHighlighting()
        {

        }

        /// <summary>
        /// Requires driversetup and its Connection to be non-null: PronestorModel.Populate checks
        /// only the setup itself, and a null Connection throws here. Null strings are copied as
        /// they stand.
        /// </summary>
        public void Populate(IImportDriverSetupPronestor driversetup, Image image)
        {
            ServerUri = driversetup.Connection.ServerUri;
            Username = driversetup.Connection.Username;
            Password = driversetup.Connection.Password;
        }
    }
}
