using System;
using System.Linq;
using System.Windows.Forms;
using Syvoto.UniLock.AdgangsEditor.Controls;
using Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Common.Controls;
using Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Common.Interfaces;
using Syvoto.UniLock.Common.CommonClassLib.AsyncTasks;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Types.DataExchange.Import;
using Syvoto.UniLock.Common.Types.DataExchange.Import.DriverSetup;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange
{
    /// <summary>
    /// Import channel of one integration: the integration's panel, whose view holds the edit state,
    /// above a synchronize panel for a synchronization on demand.
    /// </summary>
    public class SPImportChannelSynchronizedBase : SPExchangeChannelPanelBase, ISPImportChannel, IAsyncTaskEvents
    {
        private TableLayoutPanel tableLayoutPanel1;
        private SPSynchronize spSynchronize;
        private IAsyncTaskEvents m_ChannelView;

        protected SPImportChannelSynchronizedBase()
        {
        }

        protected SPImportChannelSynchronizedBase(UIBase host, UniLockObjectType objectType, SetupValues setupValues, ImportDriverSetup importDriverSetup, Control parent)
            : base(host, objectType, setupValues, importDriverSetup, parent)
        {
        }

        public ImportChannelType ChannelType => (m_DriverSetup as ImportDriverSetup)?.ChannelType ?? ImportChannelType.None;

        /// <summary>
        /// The view gets the event first (its own look-ups), then the
        /// synchronize panel.
        /// </summary>
        public IAsyncTaskEventResult OnProgressEvent(ULPollerServerEventArgs progressEvent)
        {
            var handlers = new AsyncTaskEventDelegates { m_ChannelView.OnProgressEvent, spSynchronize.OnProgressEvent };
            return handlers.Any(d => d(progressEvent).IsHandled()) ? AsyncTaskEventResult.Handled : AsyncTaskEventResult.Unhandled;
        }

        public IAsyncTaskEventResult OnCompletedEvent(ULPollerServerEventArgs completedEvent)
        {
            var handlers = new AsyncTaskEventDelegates { m_ChannelView.OnCompletedEvent, spSynchronize.OnCompletedEvent };
            return handlers.Any(d => d(completedEvent).IsHandled()) ? AsyncTaskEventResult.Handled : AsyncTaskEventResult.Unhandled;
        }

        /// <summary>
        /// The view holds the edit state: it reports its changes and jumps through this panel;
        /// initView gives it the objects it offers. Both panels then join the child panels.
        /// </summary>
        protected void AddChildPanels<TPanel, TView>(TPanel channelPanel, TView view, IViewDirty viewDirty, Action initView)
            where TPanel : ChildSetupPanel, ISetupPanelUserControl
            where TView : ISPExchangeViewDirty, IJumpToObject, IAsyncTaskEvents
        {
            m_ChannelView = view;
            view.ViewDirty = viewDirty;
            view.JumpToObject += NotifyJumpToObject;
            initView();
            channelPanel.DirtyUpdate += UiOnDirtyUpdate;
            m_ChildPanels.Add(channelPanel);

            spSynchronize.ViewDirty = viewDirty;
            spSynchronize.DirtyUpdate += UiOnDirtyUpdate;
            m_ChildPanels.Add(spSynchronize);
        }

        private void UiOnSizeChanged(object sender, EventArgs e)
        {
            NotifyUpdateSize();
        }

        /// <summary>
        /// Lays out the integration's panel above the synchronize panel, which tells what each
        /// synchronization reads.
        /// </summary>
        protected void InitializeComponent(ChildSetupPanel channelPanel, string channelPanelName, string synchronizeDescription)
        {
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.spSynchronize = new SPSynchronize();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.Controls.Add(channelPanel, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.spSynchronize, 0, 1);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            // 
            // channelPanel
            // 
            channelPanel.AutoSize = true;
            channelPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            channelPanel.Dock = DockStyle.Fill;
            channelPanel.Margin = new Padding(0, 0, 0, 14);
            channelPanel.Name = channelPanelName;
            // 
            // spSynchronize
            // 
            this.spSynchronize.AutoSize = true;
            this.spSynchronize.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.spSynchronize.Dock = DockStyle.Fill;
            this.spSynchronize.Name = "spSynchronize";
            this.spSynchronize.Headline = "Synkronisering";
            this.spSynchronize.Description = synchronizeDescription;
            // 
            // SPImportChannelSynchronizedBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = GetType().Name;
            this.Size = new System.Drawing.Size(530, 600);
            this.SizeChanged += new EventHandler(this.UiOnSizeChanged);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
