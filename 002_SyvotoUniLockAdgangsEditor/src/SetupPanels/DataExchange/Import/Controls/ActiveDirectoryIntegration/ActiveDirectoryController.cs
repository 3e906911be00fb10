/*
 * Builds the controller tree for the directory import setup, with one sub-controller per section
 * of the model, each wrapping the matching sub-model. The six sections are connection,
 * synchronization, deletion, master data, access rights and operator groups. All six are created
 * once in the constructor and exposed through properties with private setters.
 */
using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Sortable;
using Syvoto.UniLock.AdgangsEditor.Controls.MVC;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Import.Controls.ActiveDirectoryIntegration
{
    public class ActiveDirectoryController : BasicController<IActiveDirectoryModel>, IActiveDirectoryController
    {
        public ActiveDirectoryController(IActiveDirectoryModel model) : base(model)
        {
            // m_Model must already hold all six sub-models here; ActiveDirectoryModel creates them
            // in its constructor.
            Connection = new ActiveDirectoryConnectionController(m_Model.Connection);
            Synchronization = new ActiveDirectorySynchronizationController(m_Model.Synchronization);
            Deletion = new ActiveDirectoryDeletionController(m_Model.Deletion);
            MasterData = new ActiveDirectoryMasterDataController(m_Model.MasterData);
            AccessRights = new ActiveDirectoryAccessRightsController(m_Model.AccessRights);
            OperatorGroups = new ActiveDirectoryOperatorGroupController(m_Model.OperatorGroups);
        }

        public IActiveDirectoryConnectionController Connection { get; private set; }
        public IActiveDirectorySynchronizationController Synchronization { get; private set; }
        public IActiveDirectoryDeletionController Deletion { get; private set; }
        public IActiveDirectoryMasterDataController MasterData { get; private set; }
        public IActiveDirectoryAccessRightsController AccessRights { get; private set; }
        public IActiveDirectoryOperatorGroupController OperatorGroups { get; private set; }

    }
}
