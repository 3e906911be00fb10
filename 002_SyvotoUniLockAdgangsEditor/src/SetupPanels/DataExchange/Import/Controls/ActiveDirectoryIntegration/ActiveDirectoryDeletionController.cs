/*
 * Lets the view set the person deletion mode: SetMode stores the chosen
 * ActiveDirectoryPersonDeletionMode on the model and then calls the model's IsUpdated.
 */
using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector;
using Syvoto.UniLock.Common.Types.DataExchange.Import.ActiveDirectoryIntegration;
using Syvoto.UniLock.AdgangsEditor.Controls.MVC;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Import.Controls.ActiveDirectoryIntegration
{
    public class ActiveDirectoryDeletionController : BasicController<IActiveDirectoryDeletionModel>, IActiveDirectoryDeletionController
    {
        public ActiveDirectoryDeletionController(IActiveDirectoryDeletionModel model) : base(model)
        {
        }

        public void SetMode(ActiveDirectoryPersonDeletionMode mode)
        {
            m_Model.Mode = mode;
            m_Model.IsUpdated();
        }
    }
}
