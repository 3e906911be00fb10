using System.Windows.Forms;
using Syvoto.UniLock.AdgangsEditor.Controls;
using Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Common.Controls;
using Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Import.Controls.MicrosoftExchangeIntegration;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataExchange.Import.DriverSetup;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange
{
    /// <summary>
    /// Import channel from Microsoft Exchange: the connection, the rooms whose bookings are read and,
    /// per room, the shared exception periods it controls (the Exchange panel and its view), and a
    /// synchronization on demand.
    /// </summary>
    public class SPImportChannelMsExchangeServer : SPImportChannelSynchronizedBase
    {
        private const string SynchronizeDescription = "Bookinger hentes fra Exchange ved hver synkronisering. Gem ændringerne før der synkroniseres.";
        private SPMsExchangeServer spMsExchangeServer1;

        private SPImportChannelMsExchangeServer()
        {
            InitializeComponent();
        }

        public SPImportChannelMsExchangeServer(UIBase host, UniLockObjectType objectType, SetupValues setupValues, ImportDriverSetup importDriverSetup, Control parent, IViewDirty viewDirty)
            : base(host, objectType, setupValues, importDriverSetup, parent)
        {
            InitializeComponent();

            var view = spMsExchangeServer1.View;
            if (view is MsExchangeServerView concreteView)
            {
                concreteView.DirtyUpdate += UiOnDirtyUpdate;
            }
            AddChildPanels(spMsExchangeServer1, view, viewDirty, () => view.Init(GetSharedExceptionPeriods()));
        }

        private void InitializeComponent()
        {
            this.spMsExchangeServer1 = new SPMsExchangeServer();
            InitializeComponent(this.spMsExchangeServer1, nameof(spMsExchangeServer1), SynchronizeDescription);
        }
    }
}
