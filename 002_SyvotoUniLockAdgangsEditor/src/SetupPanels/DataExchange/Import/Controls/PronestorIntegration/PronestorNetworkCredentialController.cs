/*
 * Copies edits of the network credential into its model: the enabled flag, domain, username and
 * password. Each setter writes one value and then calls the model's IsUpdated.
 */
namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Import.Controls.PronestorIntegration
{
    using Syvoto.UniLock.AdgangsEditor.Controls.MVC;

    public class PronestorNetworkCredentialController : BasicController<IPronestorNetworkCredentialModel>, IPronestorNetworkCredentialController
    {
        public PronestorNetworkCredentialController(IPronestorNetworkCredentialModel model) 
            : base(model)
        {
        }

        /// <summary>
        /// Only the flag is stored. Switching it off leaves the domain, username and password as
        /// they are.
        /// </summary>
        public void SetEnabled(bool enabled)
        {
            m_Model.Enabled = enabled;
            m_Model.IsUpdated();
        }
        public void SetDomain(string domain)
        {
            m_Model.Domain = domain;
            m_Model.IsUpdated();
        }
        public void SetUsername(string username)
        {
            m_Model.Username = username;
            m_Model.IsUpdated();
        }
        public void SetPassword(string password)
        {
            m_Model.Password = password;
            m_Model.IsUpdated();
        }
    }
}
