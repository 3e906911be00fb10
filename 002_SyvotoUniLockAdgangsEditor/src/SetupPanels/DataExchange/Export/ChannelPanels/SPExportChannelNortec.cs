/*
 * Builds the setup panel for the Nortec export channel out of four child panels: master data,
 * login info, key code inversion and synchronization. The constructor lays out the controls, then
 * Init subscribes to each child's DirtyUpdate and registers it in m_ChildPanels, and only then
 * does Populate push the driver setup into every registered child. Persist walks the same list to
 * collect values back into an ExportDriverSetupNortec and then renames two person master data
 * fields. Poller events go to the synchronize child and export test results go to the login child.
 * The dirty state is the OR of all children and is not computed while IsPopulating is set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using Syvoto.UniLock.AdgangsEditor.Controls;
using Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Common.Controls;
using Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Common.Interfaces;

using Syvoto.UniLock.Common.CommonClassLib.AsyncTasks;

using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataExchange.Export;
using Syvoto.UniLock.Common.Types.DataExchange.Export.DriverSetup;
using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;

using Syvoto.UniLock.Common.UnilockControls.Forms.ComboBoxUtil;

using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.UnilockControls.EventArguments;
using ExportDriverTestResult = Syvoto.UniLock.Common.Types.DataContracts.EventObjects.ExportDriverTestResult;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Export.ChannelPanels
{
    public partial class SPExportChannelNortec : SPExchangeChannelPanelBase,
        ISPExportChannel, ISPExchangeChannel, ISetupPanelUserControl, IJumpToObject, IViewClear,
        IViewClosing, ISetupPanelPopulateReadOnly, ISetupPanelControlsEnabling, ISetupPanelDirty, IViewDirty,
        ISPExchangeViewPopulate<ExchangeDriverSetup>
    , IAsyncTaskEvents
    {
        /// <summary>
        /// Only lays out the controls; nothing is added to m_ChildPanels here, so Populate, Persist
        /// and DirtyCheck reach no child panel on an instance built this way.
        /// </summary>
        private SPExportChannelNortec()
        {
            InitializeComponent();
        }

        public SPExportChannelNortec(UIBase host, UniLockObjectType objectType, SetupValues setupValues, ExportDriverSetup exportDriverSetup, Control parent, IViewDirty viewDirty)
            : base(host, objectType, setupValues, exportDriverSetup, parent)
        {
            // The order matters: the controls must exist before Init subscribes to them, and the
            // children must be registered before Populate iterates over them.
            InitializeComponent();
            Init(viewDirty);
            SetToParent(parent);
            Populate(m_DriverSetup);
        }

        #region IAsyncTaskEvents
        /// <summary>
        /// Called from poller when a progress event is recieved.
        /// </summary>
        public IAsyncTaskEventResult OnProgressEvent(ULPollerServerEventArgs progressEvent)
        {
            // Both poller callbacks are passed on unchanged, and p_Synchronize produces the
            // returned result.
            return p_Synchronize.OnProgressEvent(progressEvent);
        }

        /// <summary>
        /// Called from poller when a completed event is recieved.
        /// </summary>
        public IAsyncTaskEventResult OnCompletedEvent(ULPollerServerEventArgs completedEvent)
        {
            return p_Synchronize.OnCompletedEvent(completedEvent);
        }
        #endregion

        #region ISPExportChannel
        public ExportChannelType ChannelType
        {
            // Returns Unknown when m_DriverSetup is null or is not an ExportDriverSetup.
            get { return ((m_DriverSetup as ExportDriverSetup)?.ChannelType ?? ExportChannelType.Unknown); }
        }

        /// <summary>
        /// Hides the inherited Parent but reads and writes the same base property, so every caller
        /// sees the same value.
        /// </summary>
        public new Control Parent { get => base.Parent; set => base.Parent = value; }

        System.Drawing.Size ISPExchangeChannel.Size
        {
            get { return this.Size; }
            // Explicit interface implementation that forwards to the control's own Size.
            set { this.Size = value; }
        }

        public void Populate(ExchangeDriverSetup driverSetup)
        {
            // While this flag is set, DirtyCheck does nothing, so DirtyUpdate events raised by
            // children during population do not mark the panel dirty; the finally block clears the
            // flag even if something throws, and a single DirtyCheck follows.
            IsPopulating = true;
            try
            {
                // Any other setup type, including null, falls through to Init only when no child
                // panels have been registered yet.
                if (driverSetup is ExportDriverSetupNortec)
                {
                    try
                    {
                        ExportDriverSetupNortec driver = driverSetup as ExportDriverSetupNortec;

                        //Populate all childpanels
                        foreach (ISetupPanelUserControl childPanel in m_ChildPanels)
                            childPanel.Populate(driver);
                    }
                    catch (Exception ex)
                    {
                        // The exception is traced and swallowed, so the children after the failing
                        // one in m_ChildPanels stay unpopulated.
                        SyvotoTrace.Tracer.TraceError("SPExportChannelNortec::Populate  Exception  {0}", ex.ToString());
                    }
                }
                else if (m_ChildPanels.Count == 0) //If no compatible data is set, we init
                    Init(null);
            }
            finally
            {
                IsPopulating = false;
            }
            //Test for dirty.
            DirtyCheck();
        }

        public UniLockDBResult Persist(ExchangeDriverSetup driverSetup)
        {

            // A null or non-Nortec setup is ignored, and OK is still returned.
            ExportDriverSetupNortec driver = driverSetup as ExportDriverSetupNortec;
            if(driver != null)
            {
                foreach (ISetupPanelUserControl childPanel in m_ChildPanels)
                    childPanel.Persist(driver);

                // Runs after every child has written into driver, so NumberField and StatusField
                // are read once the child panels have written their values; the matching entries
                // in the shared setup values receive fixed names.
                SetFieldNames(driver.NumberField, "Lejlighedsnummer");
                SetFieldNames(driver.StatusField, "Status");
            }

            return UniLockDBResult.OK;

        }

        public void OnExportTestResult(ExportDriverTestResult testResult)
        {
            p_LoginInfo.OnExportTestResult(testResult);
        }
        #endregion

        #region ISetupPanelUserControl
        public bool IsPersistPossible(out string information)
        {
            information = string.Empty;
            // Persisting is never blocked by this panel.
            return true;
        }
        #endregion

        #region dirty
        protected override void DirtyCheck()
        {
            if (!IsPopulating)
            {
                // Resets the flag, then ORs in every child's flag, so one dirty child makes the
                // whole panel dirty before base.DirtyCheck runs.
                IsDirty = false;
                foreach(ISetupPanelUserControl child in m_ChildPanels)
                    IsDirty |= child.IsDirty;

                base.DirtyCheck();
            }
        }
        #endregion

        #region UI EVENTS
        private void UiOnSizeChanged(object sender, EventArgs e)
        {
            NotifyUpdateSize();
        }
        #endregion

        #region PRIVATE CODE
        private void SetFieldNames(MasterDataFieldNumber fieldNumber, string fieldName)
        {
            // SingleOrDefault throws if two naming entries share a field number; when none matches
            // it returns null and nothing is renamed.
            DomPersonMasterFieldNaming field = m_SetupValues.PersonFieldNames.Elements
                .Where(f => f.FieldNumber == fieldNumber)
                .SingleOrDefault();

            if (field != null)
                field.FieldName = fieldName;
        }
        private void Init(IViewDirty viewDirty)
        {
            // The lambda defers the lookup, so the item list is rebuilt on every call the master
            // data panel makes to it.
            Func<IEnumerable<ComboBoxItemMasterData>> masterDataItems = () => { return GetMasterDataFieldDisplayNameItems(true, true, true); };
            // This call order fixes the order of m_ChildPanels, which is the order in which
            // children are populated and persisted.
            InitMasterDataPanel(masterDataItems);
            InitLoginInfo(viewDirty);
            InitInvertKeyCode();
            InitSynchronize(viewDirty);
        }

        private void InitMasterDataPanel(Func<IEnumerable<ComboBoxItemMasterData>> masterDataItems)
        {
            p_MasterData.DirtyUpdate += UiOnDirtyUpdate;

            //Init with nortec speciffic data
            p_MasterData.MasterDataCount = ExportDriverSetupNortec.MasterDataCount;
            // Each index from 0 to MasterDataCount minus 1 gets the same item source; the two
            // names set below label index 0 and index 1.
            for (int i = 0; i < ExportDriverSetupNortec.MasterDataCount; i++)
                p_MasterData.Init(i, masterDataItems);

            //Set fieldnames
            p_MasterData.SetFieldNames(
                new List<string>()
                {
                    "Lejlighedsnummer:", //1
                    "Status:" //2
                });

            p_MasterData.HeadLine = "Opsætning af stamdatafelter";
            p_MasterData.Description = "Herover vælges hvilke personstamdatafelter der bruges af Nortec kanalen." +
                   "\r\n\r\n" +
                   "I [Lejlighedsnummer] vælges hvilket stamdatafelt der bruges til at identificere personen i Nortecs system." +
                   "\r\n" +
                   "I [Status] angives hvilket felt statusen fra Nortec skal skrives i.";


            // An empty list means the channel has no hard-coded fields.
            p_MasterData.SetHardcodedFields(new List<KeyValuePair<string, string>>());

            m_ChildPanels.Add(p_MasterData);
        }

        private void InitLoginInfo(IViewDirty viewDirty)
        {
            // viewDirty is null when Init is reached through Populate.
            p_LoginInfo.ViewDirty = viewDirty;
            p_LoginInfo.DirtyUpdate += UiOnDirtyUpdate;
            p_LoginInfo.MessageToPoller += UiOnMessageToPoller;
            // Clearing comes before the headline is set, so the headline set next is left in
            // place.
            p_LoginInfo.Clear();
            p_LoginInfo.HeadLine = "Login oplysninger til Nortec server";

            p_LoginInfo.ShowHostname = false;

            m_ChildPanels.Add(p_LoginInfo);
        }
        
        private void InitInvertKeyCode()
        {
            p_InvertKeyCode.DirtyUpdate += UiOnDirtyUpdate;
            // Clear runs before the headline is set, so the headline set next is left in place.
            p_InvertKeyCode.Clear();
            p_InvertKeyCode.Headline = "Eksport af nøglekode";

            m_ChildPanels.Add(p_InvertKeyCode);
        }

        private void InitSynchronize(IViewDirty viewDirty)
        {
            // This child receives viewDirty and DirtyUpdate but no MessageToPoller subscription;
            // its poller events arrive through OnProgressEvent and OnCompletedEvent instead.
            p_Synchronize.ViewDirty = viewDirty;
            p_Synchronize.DirtyUpdate += UiOnDirtyUpdate;

            m_ChildPanels.Add(p_Synchronize);
        }
        #endregion
    }
}
