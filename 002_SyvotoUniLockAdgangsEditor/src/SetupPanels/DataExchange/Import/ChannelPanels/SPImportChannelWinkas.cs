using System.Windows.Forms;
using Syvoto.UniLock.AdgangsEditor.Controls;
using Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Common.Controls;
using Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Import.Controls.WinkasIntegration;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataExchange.Import.DriverSetup;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange
{
    /// <summary>
    /// Import channel from WinKAS: the connection, the resources whose bookings are read and, per
    /// resource, the person groups and shared exception periods it controls (the WinKAS panel and
    /// its view), and a synchronization on demand.
    /// </summary>
    public class SPImportChannelWinkas : SPImportChannelSynchronizedBase
    {
        private const string SynchronizeDescription = "Bookinger hentes fra WinKAS ved hver synkronisering. Gem ændringerne før der synkroniseres.";
        private SPWinkas spWinkas1;

        private SPImportChannelWinkas()
        {
            InitializeComponent();
        }

        public SPImportChannelWinkas(UIBase host, UniLockObjectType objectType, SetupValues setupValues, ImportDriverSetup importDriverSetup, Control parent, IViewDirty viewDirty)
            : base(host, objectType, setupValues, importDriverSetup, parent)
        {
            InitializeComponent();

            var view = spWinkas1.View;
            if (view is WinkasView concreteView)
            {
                concreteView.DirtyUpdate += UiOnDirtyUpdate;
            }
            AddChildPanels(spWinkas1, view, viewDirty, () => view.Init(GetPersonGroups(), GetSharedExceptionPeriods()));
        }

        private void InitializeComponent()
        {
            this.spWinkas1 = new SPWinkas();
            InitializeComponent(this.spWinkas1, nameof(spWinkas1), SynchronizeDescription);
        }
    }
}
