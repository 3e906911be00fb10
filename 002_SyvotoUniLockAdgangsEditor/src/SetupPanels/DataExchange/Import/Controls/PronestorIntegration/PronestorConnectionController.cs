/*
 * Copies edits of the server address, username and password into the connection model. Each setter
 * writes one property and then calls the model's IsUpdated.
 */
namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Import.Controls.PronestorIntegration
{
    using Syvoto.UniLock.AdgangsEditor.Controls.MVC;

    public class PronestorConnectionController : BasicController<IPronestorConnectionModel>, IPronestorConnectionController
    {
        public PronestorConnectionController(IPronestorConnectionModel model)
            : base(model)
        {
        }

        /// <summary>
        /// The value is assigned before IsUpdated is called, so anything that reacts to the update
        /// reads the new value.
        /// </summary>
        public void SetServerUri(string serverUri)
        {
            m_Model.ServerUri = serverUri;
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
