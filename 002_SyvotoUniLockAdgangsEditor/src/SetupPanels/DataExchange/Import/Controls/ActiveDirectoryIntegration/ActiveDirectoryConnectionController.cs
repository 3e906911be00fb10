/*
 * Passes connection edits from the view to the connection model. Each setter stores one value
 * (domain root path, user name or password) and then calls the model's IsUpdated, so the write
 * always comes before that call.
 */
using System;
using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector;
using Syvoto.UniLock.AdgangsEditor.Controls.MVC;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Import.Controls.ActiveDirectoryIntegration
{
    public class ActiveDirectoryConnectionController : BasicController<IActiveDirectoryConnectionModel>, IActiveDirectoryConnectionController
    {
        public ActiveDirectoryConnectionController(IActiveDirectoryConnectionModel model) : base(model)
        {
        }
        
        public void SetDomainRoot(String domainRootPath)
        {
            m_Model.DomainRoot = domainRootPath;
            m_Model.IsUpdated();
        }

        public void SetUsername(String username)
        {
            m_Model.Username = username;
            m_Model.IsUpdated();
        }

        public void SetPassword(String password)
        {
            m_Model.Password = password;
            m_Model.IsUpdated();
        }
    }
}
