/*
 * Base panel for one data-exchange channel's setup view that sends Populate, Persist, Clear,
 * ControlsEnabling and Closing on to every panel in m_ChildPanels, which derived views fill. Only
 * the parameterised constructor creates that list (through Init) before attaching the panel to its
 * parent. The panel's dirty state is recomputed as the OR of the children's dirty flags, and the
 * check is skipped while IsPopulating is set. Size changes, poller messages and jump-to-account
 * requests are raised as events for the hosting view to handle.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
using Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Common.Interfaces;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataExchange.Common;
using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;
using Syvoto.UniLock.Common.Types.DataExchange.Export;
using Syvoto.UniLock.Common.UnilockControls.EventArguments;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Common.Controls
{
    public class SPExchangeChannelPanelBase : SetupPanelBase, ISetupPanelControlsEnabling
    {
        #region Constructors

        public SPExchangeChannelPanelBase()
        {
            InitializeComponent();
        }

        public SPExchangeChannelPanelBase(UIBase host, UniLockObjectType objectType, SetupValues setupValues, ExchangeDriverSetup driverSetup, Control parent)
            : base(host, objectType, setupValues)
        {
            InitializeComponent();
            m_DriverSetup = driverSetup;
            Init();
            SetToParent(parent);
        }
        #endregion
        #region public Events

        public event EventHandler<EventArgs> UpdateSize;
        public event EventHandler<ClientToServerMessageEventArgs> MessageToPoller;
        public event EventHandler<EventArgs> JumpToUserAccount;
        #endregion
        #region public Properties

        /// <summary>
        /// Falls back to the enum's default value when the setup, its Info or its Id is null.
        /// </summary>
        public DataExchangeChannelNumber ChannelNumber => m_DriverSetup?.Info?.Id?.ChannelNumber ?? default(DataExchangeChannelNumber);
        #endregion
        #region public Methods

        public override void Closing()
        {
            foreach (var panel in m_ChildPanels)
            {
                panel.Closing();
            }
        }

        /// <summary>
        /// IsPopulating stays set while the children load, so change notifications they raise do
        /// not recompute dirtiness mid-load. The finally block clears it before the single
        /// DirtyCheck. A null setup keeps the previous m_DriverSetup and leaves the children
        /// untouched, but DirtyCheck still runs.
        /// </summary>
        public void Populate(ExchangeDriverSetup driverSetup)
        {
            try
            {
                IsPopulating = true;
                if (driverSetup != null)
                {
                    m_DriverSetup = driverSetup;
                    foreach (var panel in m_ChildPanels)
                    {
                        panel.Populate(driverSetup);
                    }
                }
            }
            finally
            {
                IsPopulating = false;
            }
            DirtyCheck();
        }

        /// <summary>
        /// Children write in list order, and the first result other than OK stops the loop and is
        /// returned. Children after it are not written. A null setup, or an empty child list,
        /// returns OK without writing anything.
        /// </summary>
        public UniLockDBResult Persist(ExchangeDriverSetup driverSetup)
        {
            var result = UniLockDBResult.OK;
            if (driverSetup != null)
            {
                foreach (var panel in m_ChildPanels)
                {
                    result = panel.Persist(driverSetup);
                    if (result != UniLockDBResult.OK)
                    {
                        break;
                    }
                }
            }
            return result;
        }

        public void ControlsEnabling(bool enabled)
        {
            foreach (var panel in m_ChildPanels)
            {
                panel.ControlsEnabling(enabled);
            }
        }

        public void Clear()
        {
            foreach (var panel in m_ChildPanels)
            {
                panel.Clear();
            }
        }
        #endregion
        #region protected Member variables

        protected ExchangeDriverSetup m_DriverSetup;
        protected List<ISetupPanelUserControl> m_ChildPanels;
        private IContainer components;
        #endregion
        #region protected Methods

        /// <summary>Every person group, for the channel views that couple their resources to groups.</summary>
        protected static IEnumerable<dbPersonGruppe> GetPersonGroups()
        {
            // A null list from the service is replaced with an empty one, so callers can always
            // enumerate the result.
            ULServiceClient.UniqueInstance.Data.LoadPersistedULPersonGrupper(out List<dbPersonGruppe> personGroups);
            return personGroups ?? new List<dbPersonGruppe>();
        }

        /// <summary>Every shared exception period, for the channel views that book into them.</summary>
        protected static IEnumerable<dbSharedExceptionPeriod> GetSharedExceptionPeriods()
        {
            // The periods arrive keyed by id, and only the values are returned. A null dictionary
            // gives an empty sequence.
            ULServiceClient.UniqueInstance.Data.LoadAllExceptionPeriods(out Dictionary<long, dbSharedExceptionPeriod> periods);
            return periods?.Values ?? (IEnumerable<dbSharedExceptionPeriod>)new List<dbSharedExceptionPeriod>();
        }

        protected override void DirtyCheck()
        {
            if (!IsPopulating)
            {
                // Starts from false so that a child which has become clean clears the panel's flag
                // again. For example, children that are {false, true} give true, and {false,
                // false} give false.
                IsDirty = false;
                foreach (var panel in m_ChildPanels)
                {
                    IsDirty |= panel.IsDirty;
                }
                base.DirtyCheck();
            }
        }

        /// <summary>
        /// The recomputed child state may not yet include the change that raised this event, so the
        /// event's own flag is ORed in and the base check runs again. This OR still applies while
        /// populating, when DirtyCheck itself does nothing.
        /// </summary>
        protected void UiOnDirtyUpdate(object sender, DirtyEventArgs e)
        {
            DirtyCheck();
            IsDirty |= e.Dirty;
            base.DirtyCheck();
        }

        protected T GetPanelOfType<T>()
        {
            // Returns the first child implementing T, or default(T), which is null for interfaces
            // and classes, when no child matches.
            return m_ChildPanels.OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// Hook for derived views to hide a child for a given export format. The base keeps every
        /// child visible.
        /// </summary>
        protected virtual bool ShouldBeVisibleInFormat(ISetupPanelUserControl panel, ExportOutputFormats outputFormat)
        {
            return true;
        }

        protected void SetToParent(Control parentControl)
        {
            // A null parent leaves the panel unattached with its designer sizing. Once attached,
            // it fills the parent and sizes itself to its content.
            if (parentControl != null)
            {
                Parent = parentControl;
                if (Parent != null)
                {
                    AutoSizeMode = AutoSizeMode.GrowAndShrink;
                    AutoSize = true;
                    Dock = DockStyle.Fill;
                }
            }
        }

        protected void NotifyUpdateSize()
        {
            UpdateSize?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// The return value tells the caller whether any handler was subscribed and therefore
        /// received the request.
        /// </summary>
        protected bool NotifyJumpToUserAccount()
        {
            if (JumpToUserAccount != null)
            {
                JumpToUserAccount(this, new EventArgs());
                return true;
            }
            return false;
        }

        /// <summary>
        /// Forwards the original sender rather than this panel, so subscribers see which control
        /// produced the message.
        /// </summary>
        protected void UiOnMessageToPoller(object sender, ClientToServerMessageEventArgs e)
        {
            MessageToPoller?.Invoke(sender, e);
        }
        #endregion
        #region private Methods

        private void Init()
        {
            m_ChildPanels = new List<ISetupPanelUserControl>();
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // SPExportOfDataSyvotoBase_OBSOLETE
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "SPExportOfDataSyvotoBase_OBSOLETE";
            this.Size = new System.Drawing.Size(530, 525);
            this.ResumeLayout(false);
        }
    }
}
