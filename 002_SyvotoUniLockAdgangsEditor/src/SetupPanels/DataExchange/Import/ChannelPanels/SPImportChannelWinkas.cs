using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Syvoto.UniLock.AdgangsEditor.Controls;
using Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Common.Controls;
using Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Common.Interfaces;
using Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Import.Controls.WinkasIntegration;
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
    /// Import channel from WinKAS: the connection, the resources whose bookings are read and, per
    /// resource, the person groups and shared exception periods it controls (the WinKAS panel and
    /// its view), and a synchronization on demand.
    /// </summary>
    public class SPImportChannelWinkas : SPExchangeChannelPanelBase, ISPImportChannel, IAsyncTaskEvents
    {
        private TableLayoutPanel tableLayoutPanel1;
        private SPWinkas spWinkas1;
        private SPSynchronize spSynchronize;

        private SPImportChannelWinkas()
        {
            InitializeComponent();
        }

        public SPImportChannelWinkas(UIBase host, UniLockObjectType objectType, SetupValues setupValues, ImportDriverSetup importDriverSetup, Control parent, IViewDirty viewDirty)
            : base(host, objectType, setupValues, importDriverSetup, parent)
        {
            InitializeComponent();

            // The view holds the edit state: it reports its changes and jumps through this panel.
            var view = spWinkas1.View;
            view.ViewDirty = viewDirty;
            if (view is WinkasView concreteView)
            {
                concreteView.DirtyUpdate += UiOnDirtyUpdate;
            }
            view.JumpToObject += NotifyJumpToObject;
            view.Init(GetPersonGroups(), GetSharedExceptionPeriods());
            spWinkas1.DirtyUpdate += UiOnDirtyUpdate;
            m_ChildPanels.Add(spWinkas1);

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
            var handlers = new AsyncTaskEventDelegates { spWinkas1.View.OnProgressEvent, spSynchronize.OnProgressEvent };
            return handlers.Any(d => d(progressEvent).IsHandled()) ? AsyncTaskEventResult.Handled : AsyncTaskEventResult.Unhandled;
        }

        public IAsyncTaskEventResult OnCompletedEvent(ULPollerServerEventArgs completedEvent)
        {
            var handlers = new AsyncTaskEventDelegates { spWinkas1.View.OnCompletedEvent, spSynchronize.OnCompletedEvent };
            return handlers.Any(d => d(completedEvent).IsHandled()) ? AsyncTaskEventResult.Handled : AsyncTaskEventResult.Unhandled;
        }

        private void UiOnSizeChanged(object sender, EventArgs e)
        {
            NotifyUpdateSize();
        }

        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.spWinkas1 = new SPWinkas();
            this.spSynchronize = new SPSynchronize();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.Controls.Add(this.spWinkas1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.spSynchronize, 0, 1);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            // 
            // spWinkas1
            // 
            this.spWinkas1.AutoSize = true;
            this.spWinkas1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.spWinkas1.Dock = DockStyle.Fill;
            this.spWinkas1.Margin = new Padding(0, 0, 0, 14);
            this.spWinkas1.Name = "spWinkas1";
            // 
            // spSynchronize
            // 
            this.spSynchronize.AutoSize = true;
            this.spSynchronize.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.spSynchronize.Dock = DockStyle.Fill;
            this.spSynchronize.Name = "spSynchronize";
            this.spSynchronize.Headline = "Synkronisering";
            this.spSynchronize.Description = "Bookinger hentes fra WinKAS ved hver synkronisering. Gem ændringerne før der synkroniseres.";
            // 
            // SPImportChannelWinkas
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "SPImportChannelWinkas";
            this.Size = new System.Drawing.Size(530, 600);
            this.SizeChanged += new EventHandler(this.UiOnSizeChanged);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
