/*
 * Lets the view map a master-data field to a directory attribute name. The dictionary indexer adds
 * the entry for a new id or overwrites an existing one, and the model's IsUpdated is called
 * afterwards.
 */
using System;

using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector;
using Syvoto.UniLock.Common.Types.DataExchange.Import.ActiveDirectoryIntegration;
using Syvoto.UniLock.AdgangsEditor.Controls.MVC;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Import.Controls.ActiveDirectoryIntegration
{
    public class ActiveDirectoryMasterDataController : BasicController<IActiveDirectoryMasterDataModel>, IActiveDirectoryMasterDataController
    {

        public ActiveDirectoryMasterDataController(IActiveDirectoryMasterDataModel model) : base(model)
        {
        }

        public void SetActiveDirectoryField(ActiveDirectorySourceFieldId id, String name)
        {
            m_Model.AdSourceFields[id] = name;
            m_Model.IsUpdated();
        }
    }
}
