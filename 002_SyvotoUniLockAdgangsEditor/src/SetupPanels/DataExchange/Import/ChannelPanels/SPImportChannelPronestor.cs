using System.Windows.Forms;
using Syvoto.UniLock.AdgangsEditor.Controls;
using Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Common.Controls;
using Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Import.Controls.PronestorIntegration;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataExchange.Import.DriverSetup;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange
{
    /// <summary>
    /// Import channel from Pronestor: the network login and connection, the rooms whose bookings are
    /// read and, per room, the shared exception periods it controls (the Pronestor panel and its
    /// view), and a synchronization on demand.
    /// </summary>
    public class SPImportChannelPronestor : SPImportChannelSynchronizedBase
    {
        private const string SynchronizeDescription = "Bookinger hentes fra Pronestor ved hver synkronisering. Gem ændringerne før der synkroniseres.";
        private SPPronestor spPronestor1;

        private SPImportChannelPronestor()
        {
            InitializeComponent();
        }

        public SPImportChannelPronestor(UIBase host, UniLockObjectType objectType, SetupValues setupValues, ImportDriverSetup importDriverSetup, Control parent, IViewDirty viewDirty)
            : base(host, objectType, setupValues, importDriverSetup, parent)
        {
            InitializeComponent();

            var view = spPronestor1.View;
            if (view is PronestorView concreteView)
            {
                concreteView.DirtyUpdate += UiOnDirtyUpdate;
            }
            AddChildPanels(spPronestor1, view, viewDirty, () => view.Init(GetSharedExceptionPeriods()));
        }

        private void InitializeComponent()
        {
            this.spPronestor1 = new SPPronestor();
            InitializeComponent(this.spPronestor1, nameof(spPronestor1), SynchronizeDescription);
        }
    }
}
