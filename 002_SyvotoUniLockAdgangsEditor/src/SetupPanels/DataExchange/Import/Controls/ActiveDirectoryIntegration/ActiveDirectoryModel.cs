/*
 * Aggregates the six sections of the directory import setup into one model. The constructor
 * creates each sub-model and subscribes NotifyUpdated to its Updated event. Clear, Reset and
 * Populate fan out to every section in the same fixed order, while ClearHighlighting and IsUpdated
 * reach only some sections.
 */
using System.Drawing;
using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector;
using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Containers;
using Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Import.Controls.MVC;
using Syvoto.UniLock.AdgangsEditor.Controls.MVC;
using Syvoto.UniLock.Common.Types.DataExchange.Import.DriverSetup;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Import.Controls.ActiveDirectoryIntegration
{
    public class ActiveDirectoryModel : BasicModel, IActiveDirectoryModel, IDataExchangePopulateModel<IImportDriverSetupActiveDirectory>
    {
        public IActiveDirectoryConnectionModel Connection { get; private set; }
        public IActiveDirectorySynchronizationModel Synchronization { get; private set; }
        public IActiveDirectoryDeletionModel Deletion { get; private set; }
        public IActiveDirectoryMasterDataModel MasterData { get; private set; }
        public IActiveDirectoryAccessRightsModel AccessRights { get; private set; }
        public IActiveDirectoryOperatorGroupModel OperatorGroups { get; private set; }

        /// <summary>
        /// Each subscription is made right after its sub-model is created, so every section's
        /// Updated event reaches this model's NotifyUpdated from the start.
        /// </summary>
        public ActiveDirectoryModel()
        {
            Connection = new ActiveDirectoryConnectionModel();
            Connection.Updated += NotifyUpdated;
            Synchronization = new ActiveDirectorySynchronizationModel();
            Synchronization.Updated += NotifyUpdated;
            Deletion = new ActiveDirectoryDeletionModel();
            Deletion.Updated += NotifyUpdated;
            MasterData = new ActiveDirectoryMasterDataModel();
            MasterData.Updated += NotifyUpdated;
            AccessRights = new ActiveDirectoryAccessRightsModel();
            AccessRights.Updated += NotifyUpdated;
            OperatorGroups = new ActiveDirectoryOperatorGroupModel();
            OperatorGroups.Updated += NotifyUpdated;
        }

        public override void Clear()
        {
            Connection.Clear();
            Synchronization.Clear();
            Deletion.Clear();
            MasterData.Clear();
            AccessRights.Clear();
            OperatorGroups.Clear();
        }

        public override void Reset()
        {
            Connection.Reset();
            Synchronization.Reset();
            Deletion.Reset();
            MasterData.Reset();
            AccessRights.Reset();
            OperatorGroups.Reset();
        }

        /// <summary>
        /// Connection, Deletion and MasterData have empty ClearHighlighting bodies, so only the two
        /// group sections are called here.
        /// </summary>
        public override void ClearHighlighting()
        {
            AccessRights.ClearHighlighting();
            OperatorGroups.ClearHighlighting();
        }

        /// <summary>
        /// The three sections are called before the base call, so their own IsUpdated work is done
        /// before this model's.
        /// </summary>
        public override void IsUpdated()
        {
            Synchronization.IsUpdated();
            AccessRights.IsUpdated();
            OperatorGroups.IsUpdated();
            base.IsUpdated();
        }

        #region IDataExchangePopulateModel Members

        public void Populate(IImportDriverSetupActiveDirectory driverSetup, Image image)
        {
            // A null setup leaves every section as it is. Sections are not cleared first, so a
            // fresh load needs Clear beforehand; the group sections add to their selected lists
            // rather than replacing them.
            if (driverSetup != null)
            {
                Connection.Populate(driverSetup, image);
                Synchronization.Populate(driverSetup, image);
                Deletion.Populate(driverSetup, image);
                MasterData.Populate(driverSetup, image);
                AccessRights.Populate(driverSetup, image);
                OperatorGroups.Populate(driverSetup, image);
            }
        }

        #endregion
    }
}
