using System;
using System.Windows.Forms;
using Syvoto.UniLock.AdgangsEditor.Controls;
using Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Common.Controls;
using Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Import.Controls.ActiveDirectoryIntegration;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataExchange.Import.DriverSetup;
using Syvoto.UniLock.Common.UnilockControls.EventArguments;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange
{
    /// <summary>
    /// Import channel from Active Directory: the connection, which persons and groups are read and
    /// how their fields map (the Active Directory panel and its view), and a synchronization on
    /// demand.
    /// </summary>
    public class SPImportChannelActiveDirectory : SPImportChannelSynchronizedBase
    {
        private const string SynchronizeDescription = "Personer og grupper hentes fra Active Directory ved hver synkronisering. Gem ændringerne før der synkroniseres.";
        private SPActiveDirectory spActiveDirectory1;

        private SPImportChannelActiveDirectory()
        {
            InitializeComponent();
        }

        public SPImportChannelActiveDirectory(UIBase host, UniLockObjectType objectType, SetupValues setupValues, ImportDriverSetup importDriverSetup, Control parent, IViewDirty viewDirty)
            : base(host, objectType, setupValues, importDriverSetup, parent)
        {
            InitializeComponent();

            var view = spActiveDirectory1.View;
            if (view is ActiveDirectoryView activeDirectoryView)
            {
                activeDirectoryView.DirtyUpdate += UiOnDirtyUpdate;
            }
            view.JumpToLicense += UiOnJumpToLicense;
            AddChildPanels(spActiveDirectory1, view, viewDirty, () =>
            {
                view.Init(GetPersonGroups());
                view.Init(GetOperatorGroups());
            });
        }

        /// <summary>
        /// The licence window tells which licence the Active Directory import needs.
        /// </summary>
        private void UiOnJumpToLicense(object sender, EventArgs e)
        {
            NotifyJumpToObject(this, new ObjectIdEventArgs(UniLockObjectType.License, 0L));
        }

        private static dbOIDDictionary GetOperatorGroups()
        {
            ULServiceClient.UniqueInstance.Data.GetPersistedULOIDDictionary(out dbOIDDictionary operatorGroups, UniLockObjectType.OperatorGroup);
            return operatorGroups;
        }

        private void InitializeComponent()
        {
            this.spActiveDirectory1 = new SPActiveDirectory();
            InitializeComponent(this.spActiveDirectory1, nameof(spActiveDirectory1), SynchronizeDescription);
        }
    }
}
