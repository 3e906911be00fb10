using System.Windows.Forms;
using Syvoto.UniLock.AdgangsEditor.Controls;
using Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Common.Controls;
using Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Import.Controls.ConventusIntegration;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataExchange.Import.DriverSetup;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange
{
    /// <summary>
    /// Import channel from Conventus: the connection, the units whose bookings are read and, per
    /// unit, the person groups and shared exception periods it controls (the Conventus panel and
    /// its view), and a synchronization on demand.
    /// </summary>
    public class SPImportChannelConventus : SPImportChannelSynchronizedBase
    {
        private const string SynchronizeDescription = "Bookinger og medlemmer hentes fra Conventus ved hver synkronisering. Gem ændringerne før der synkroniseres.";
        private SPConventus spConventus1;

        private SPImportChannelConventus()
        {
            InitializeComponent();
        }

        public SPImportChannelConventus(UIBase host, UniLockObjectType objectType, SetupValues setupValues, ImportDriverSetup importDriverSetup, Control parent, IViewDirty viewDirty)
            : base(host, objectType, setupValues, importDriverSetup, parent)
        {
            InitializeComponent();

            var view = spConventus1.View;
            if (view is ConventusView concreteView)
            {
                concreteView.DirtyUpdate += UiOnDirtyUpdate;
            }
            AddChildPanels(spConventus1, view, viewDirty, () => view.Init(GetPersonGroups(), GetSharedExceptionPeriods()));
        }

        private void InitializeComponent()
        {
            this.spConventus1 = new SPConventus();
            InitializeComponent(this.spConventus1, nameof(spConventus1), SynchronizeDescription);
        }
    }
}
