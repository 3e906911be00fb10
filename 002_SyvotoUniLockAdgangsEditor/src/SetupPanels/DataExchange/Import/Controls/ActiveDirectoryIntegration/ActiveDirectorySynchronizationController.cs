/*
 * Turns view edits of the Active Directory synchronization settings into changes on the model.
 * Each setter stores one value on the model and then calls the model's IsUpdated. The
 * group-membership selector gets its own selector controller, built over the model's
 * MembersOfAdGroups selector model, so both work on the same selection state. The model is passed
 * in at construction and reached here through the inherited m_Model.
 */
using Syvoto.UniLock.AdgangsEditor.Controls.MVC;
using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector;
using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Standard;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataExchange.Import.ActiveDirectoryIntegration;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Import.Controls.ActiveDirectoryIntegration
{
    /// <summary>
    /// Controller for IActiveDirectorySynchronizationController.
    /// </summary>
    public class ActiveDirectorySynchronizationController : BasicController<IActiveDirectorySynchronizationModel>, IActiveDirectorySynchronizationController
    {
        #region Constructors

        /// <summary>
        /// Instantiates a new instance of the <see cref="ActiveDirectorySynchronizationController"/> class
        /// </summary>
        public ActiveDirectorySynchronizationController(IActiveDirectorySynchronizationModel model) : base(model)
        {
            // Wraps the model's own selector rather than a new one, so selections made through
            // this controller change the same selector that the model clears, resets and
            // populates.
            MembersOfAdGroups = new ObjectSelectorController<string, string>(m_Model.MembersOfAdGroups);
        }

        #endregion

        #region IActiveDirectorySynchronizationController

        public IObjectSelectorController<string> MembersOfAdGroups { get; private set; }

        public void SetMode(ActiveDirectorySynchronizationMode mode)
        {
            m_Model.Mode = mode;

            // Called after the assignment, so the model's update pass (which also refreshes the
            // group selector) runs with the new value already stored. Every other setter keeps
            // this same store-then-IsUpdated order.
            m_Model.IsUpdated();
        }

        public void SetFromDomainRootSpecificPath(bool specificPath)
        {
            m_Model.FromDomainRootSpecificPath = specificPath;

            m_Model.IsUpdated();
        }

        public void SetFromDomainRootSearchPath(string searchPath)
        {
            m_Model.FromDomainRootSearchPath = searchPath;

            m_Model.IsUpdated();
        }

        public void SetByDataFieldTarget(MasterDataFieldNumber syncValue)
        {
            m_Model.ByDataFieldTarget = syncValue;

            m_Model.IsUpdated();
        }

        public void SetByDataFieldSource(string syncValue)
        {
            m_Model.ByDataFieldSource = syncValue;

            m_Model.IsUpdated();
        }

        public void SetManuelFilteringSearchPath(string searchPath)
        {
            m_Model.ManuelFilteringSearchPath = searchPath;

            m_Model.IsUpdated();
        }

        public void SetManuelFilteringPersonFilter(string personFilter)
        {
            m_Model.ManuelFilteringPersonFilter = personFilter;

            m_Model.IsUpdated();
        }
        #endregion
    }
}
