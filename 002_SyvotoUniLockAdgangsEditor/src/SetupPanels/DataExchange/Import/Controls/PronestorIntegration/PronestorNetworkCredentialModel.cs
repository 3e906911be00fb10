/*
 * Holds an optional network credential made of an enabled flag plus a domain, username and
 * password. The values are filled from the driver setup's NetworkCredential object. Clear and
 * Reset both return the model to disabled with empty strings. ClearHighlighting has nothing to
 * reset.
 */
namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Import.Controls.PronestorIntegration
{
    using System.Drawing;
    using Syvoto.UniLock.AdgangsEditor.Controls.MVC;
    using Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Import.Controls.MVC;
    using Syvoto.UniLock.Common.Types.DataExchange.Import.DriverSetup;

    public class PronestorNetworkCredentialModel : BasicModel, IPronestorNetworkCredentialModel
    {
        public PronestorNetworkCredentialModel() 
        {
        }

        public bool Enabled { get; set; }
        public string Domain { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }

        public override void Clear()
        {
            Enabled = false;
            Domain = string.Empty;
            Username = string.Empty;
            Password = string.Empty;
        }

        public override void Reset()
        {
            Enabled = false;
            Domain = string.Empty;
            Username = string.Empty;
            Password = string.Empty;
        }

        public override void ClearHighlighting()
        {

        }

        /// <summary>
        /// Expects driverSetup and its NetworkCredential to be non-null, because
        /// PronestorModel.Populate checks only driverSetup. Values are copied as they stand,
        /// including null strings and a false Enabled.
        /// </summary>
        public void Populate(IImportDriverSetupPronestor driverSetup, Image image)
        {
            Enabled = driverSetup.NetworkCredential.Enabled;
            Domain = driverSetup.NetworkCredential.Domain;
            Username = driverSetup.NetworkCredential.Username;
            Password = driverSetup.NetworkCredential.Password;
        }
    }
}
