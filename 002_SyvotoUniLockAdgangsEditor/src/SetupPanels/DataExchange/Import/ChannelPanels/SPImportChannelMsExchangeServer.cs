using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Syvoto.UniLock.AdgangsEditor.Controls;
using Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Common.Controls;
using Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Common.Interfaces;
using Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Import.Controls.MicrosoftExchangeIntegration;
using Syvoto.UniLock.Common.CommonClassLib.AsyncTasks;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Types.DataExchange.Import;
using Syvoto.UniLock.Common.Types.DataExchange.Import.DriverSetup;
using Syvoto.UniLock.Common.UnilockControls.EventArguments;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange
{
    /// <summary>
    /// Import channel from Microsoft Exchange: the connection, the rooms whose bookings are read and,
    /// per room, the shared exception periods it controls (the Exchange panel and its view), and a
    /// synchronization on demand.
    /// </summary>
    public class SPImportChannelMsExchangeServer : SPExchangeChannelPanelBase, ISPImportChannel, IAsyncTaskEvents
    {
        private TableLayoutPanel tableLayoutPanel1;
        private SPMsExchangeServer spMsExchangeServer1;
        private SPSynchronize spSynchronize;

        private SPImportChannelMsExchangeServer()
        {
            InitializeComponent();
        }

        public SPImportChannelMsExchangeServer(UIBase host, UniLockObjectType objectType, SetupValues setupValues, ImportDriverSetup importDriverSetup, Control parent, IViewDirty viewDirty)
            : base(host, objectType, setupValues, importDriverSetup, parent)
        {
            InitializeComponent();

            // The view holds the edit state: it reports its changes and jumps through this panel.
            var view = spMsExchangeServer1.View;
            view.ViewDirty = viewDirty;
            if (view is MsExchangeServerView concreteView)
            {
                concreteView.DirtyUpdate += UiOnDirtyUpdate;
            }
            view.JumpToObject += NotifyJumpToObject;
            view.Init(GetSharedExceptionPeriods());
            spMsExchangeServer1.DirtyUpdate += UiOnDirtyUpdate;
            m_ChildPanels.Add(spMsExchangeServer1);

            spSynchronize.ViewDirty = viewDirty;
            spSynchronize.DirtyUpdate += UiOnDirtyUpdate;
            m_ChildPanels.Add(spSynchronize);
        }

        public ImportChannelType ChannelType => (m_DriverSetup as ImportDriverSetup)?.ChannelType ?? ImportChannelType.None;

        /// <summary>
        /// The view gets the event first (its own look-ups), then the
        /// synchronize panel.
        /// </summary>
        public IAsyncTaskEventResult OnProgressEvent(ULPollerServerEventArgs progressEvent)
        {
            var handlers = new AsyncTaskEventDelegates { spMsExchangeServer1.View.OnProgressEvent, spSynchronize.OnProgressEvent };
            return handlers.Any(d => d(progressEvent).IsHandled()) ? AsyncTaskEventResult.Handled : AsyncTaskEventResult.Unhandled;
        }

        public IAsyncTaskEventResult OnCompletedEvent(ULPollerServerEventArgs completedEvent)
        {
            var handlers = new AsyncTaskEventDelegates { spMsExchangeServer1.View.OnCompletedEvent, spSynchronize.OnCompletedEvent };
            return handlers.Any(d => d(completedEvent).IsHandled()) ? AsyncTaskEventResult.Handled : AsyncTaskEventResult.Unhandled;
        }

        private void UiOnSizeChanged(object sender, EventArgs e)
        {
            NotifyUpdateSize();
        }

        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.spMsExchangeServer1 = new SPMsExchangeServer();
            this.spSynchronize = new SPSynchronize();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.Controls.Add(this.spMsExchangeServer1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.spSynchronize, 0, 1);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            // 
            // spMsExchangeServer1
            // 
            this.spMsExchangeServer1.AutoSize = true;
            this.spMsExchangeServer1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.spMsExchangeServer1.Dock = DockStyle.Fill;
            this.spMsExchangeServer1.Margin = new Padding(0, 0, 0, 14);
            this.spMsExchangeServer1.Name = "spMsExchangeServer1";
            // 
            // spSynchronize
            // 
            this.spSynchronize.AutoSize = true;
            this.spSynchronize.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.spSynchronize.Dock = DockStyle.Fill;
            this.spSynchronize.Name = "spSynchronize";
            this.spSynchronize.Headline = "Synkronisering";
            this.spSynchronize.Description = "Bookinger hentes fra Exchange ved hver synkronisering. Gem ændringerne før der synkroniseres.";
            // 
            // SPImportChannelMsExchangeServer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "SPImportChannelMsExchangeServer";
            this.Size = new System.Drawing.Size(530, 600);
            this.SizeChanged += new EventHandler(this.UiOnSizeChanged);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
