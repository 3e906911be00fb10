/*
 * Sets up the panel for one NOX export channel. The full constructor builds the designer layout,
 * then Init subscribes each child sub-panel's DirtyUpdate to the shared UiOnDirtyUpdate handler
 * and adds the sub-panel to m_ChildPanels. After that, the constructor chooses the poller program
 * function the file-path selector validates against, based on the channel number. Poller progress
 * and completion events are passed to the file-path selector and the synchronize panel. Size
 * changes and jump-to-user-account requests from the designer controls are forwarded to the base
 * notifications.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Syvoto.UniLock.AdgangsEditor.Controls;
using Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Common.Controls;
using Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Common.Interfaces;
using Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Export.Controls;
using Syvoto.UniLock.Common.CommonClassLib.AsyncTasks;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Types.DataExchange.Common;
using Syvoto.UniLock.Common.Types.DataExchange.Export;
using Syvoto.UniLock.Common.Types.DataExchange.Export.DriverSetup;
using Syvoto.UniLock.Common.UnilockControls.Forms.ComboBoxUtil;
using ExportDriverTestResult = Syvoto.UniLock.Common.Types.DataContracts.EventObjects.ExportDriverTestResult;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Export.ChannelPanels
{
    /// <summary>
    /// Used for managing one transfer channel and the associated visualisation.
    /// </summary>
    public partial class SPExportChannelNox : SPExchangeChannelPanelBase, ISPExportChannel, IAsyncTaskEvents
    {
        /// <summary>
        /// Only builds the designer controls; it calls no Init, so no child panel is subscribed or
        /// added to m_ChildPanels and no validation function is set.
        /// </summary>
        public SPExportChannelNox()
        {
            InitializeComponent();
        }

        public SPExportChannelNox(UIBase host, UniLockObjectType objectType, SetupValues setupValues, ExportDriverSetup exportDriverSetup, Control parent, IViewDirty viewDirty)
            : base(host, objectType, setupValues, exportDriverSetup, parent)
        {
            InitializeComponent();
            // Must come after InitializeComponent, because every Init step touches controls that
            // InitializeComponent creates.
            Init(viewDirty);

            var channel = exportDriverSetup.Info.Id.ChannelNumber;

            // The switch has no default, so a channel number other than Channel1 to Channel4
            // leaves ValidateProgramFunction as the selector already had it.
            switch (channel)
            {
                case DataExchangeChannelNumber.Channel1:
                    spExchangeFilePathSelector1.ValidateProgramFunction = PollerProgramFunction.NoxExportChannel1;
                    break;

                case DataExchangeChannelNumber.Channel2:
                    spExchangeFilePathSelector1.ValidateProgramFunction = PollerProgramFunction.NoxExportChannel2;
                    break;

                case DataExchangeChannelNumber.Channel3:
                    spExchangeFilePathSelector1.ValidateProgramFunction = PollerProgramFunction.NoxExportChannel3;
                    break;

                case DataExchangeChannelNumber.Channel4:
                    spExchangeFilePathSelector1.ValidateProgramFunction = PollerProgramFunction.NoxExportChannel4;
                    break;
            }
        }

        #region IAsyncTaskEvents

        public IAsyncTaskEventResult OnProgressEvent(ULPollerServerEventArgs progressEvent)
        {
            AsyncTaskEventDelegates availableHandlers = new AsyncTaskEventDelegates
                {
                    spExchangeFilePathSelector1.OnProgressEvent, spSynchronize.OnProgressEvent
                };

            // Any stops at the first delegate that reports handled, so the file-path selector sees
            // the event first. spSynchronize is only called when the selector leaves the event
            // unhandled; for example, an event the selector handles never reaches spSynchronize.
            return availableHandlers.Any(d => d(progressEvent).IsHandled())
                       ? AsyncTaskEventResult.Handled
                       : AsyncTaskEventResult.Unhandled;
        }

        public IAsyncTaskEventResult OnCompletedEvent(ULPollerServerEventArgs completedEvent)
        {
            AsyncTaskEventDelegates availableHandlers = new AsyncTaskEventDelegates
                {
                    spExchangeFilePathSelector1.OnCompletedEvent, spSynchronize.OnCompletedEvent
                };

            // Same short-circuit order as OnProgressEvent: the selector first, then spSynchronize
            // only if the selector leaves the event unhandled.
            return availableHandlers.Any(d => d(completedEvent).IsHandled())
                       ? AsyncTaskEventResult.Handled
                       : AsyncTaskEventResult.Unhandled;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// The ?. turns a null m_DriverSetup, or one that is not an ExportDriverSetup, into null,
        /// which ?? then maps to ExportChannelType.None.
        /// </summary>
        public ExportChannelType ChannelType => (m_DriverSetup as ExportDriverSetup)?.ChannelType ?? ExportChannelType.None;

        public void OnExportTestResult(ExportDriverTestResult testResult)
        {
        }

        #endregion

        #region Private Parts

        private void UiOnSizeChanged(object sender, EventArgs e)
        {
            NotifyUpdateSize();
        }

        private void UiOnJumpToUserAccount(object sender, EventArgs e)
        {
            NotifyJumpToUserAccount();
        }

        private void Init(IViewDirty viewDirty)
        {
            // Kept as a delegate rather than a list, so the master data field items are looked up
            // each time the master data panel invokes it, not once here.
            Func<IEnumerable<ComboBoxItemMasterData>> masterDataItems
                = () => GetMasterDataFieldDisplayNameItems(true, false, true);

            // Sub-panels are added to m_ChildPanels in this call order.
            InitFilePathSelector();
            InitNoxOperatorProfiles();
            InitNoxUserProfiles();
            InitInvertKeyCode();
            InitMasterDataPanel(masterDataItems);
            InitSynchronize(viewDirty);
        }

        private void InitFilePathSelector()
        {
            spExchangeFilePathSelector1.DirtyUpdate += UiOnDirtyUpdate;
            m_ChildPanels.Add(spExchangeFilePathSelector1);
        }

        private void InitNoxOperatorProfiles()
        {
            spNoxOperatorProfiles1.DirtyUpdate += UiOnDirtyUpdate;
            m_ChildPanels.Add(spNoxOperatorProfiles1);
        }

        private void InitNoxUserProfiles()
        {
            spNoxUserProfiles1.DirtyUpdate += UiOnDirtyUpdate;
            spNoxUserProfiles1.JumpToObject += NotifyJumpToObject;
            // Loads the person groups through the service client while the constructor runs, so
            // building this panel waits for that load.
            spNoxUserProfiles1.Fill(GetPersonGroups());
            m_ChildPanels.Add(spNoxUserProfiles1);
        }

        private void InitInvertKeyCode()
        {
            spExportInvertKeyCode1.DirtyUpdate += UiOnDirtyUpdate;
            spExportInvertKeyCode1.Clear();
            m_ChildPanels.Add(spExportInvertKeyCode1);
        }

        private void InitMasterDataPanel(Func<IEnumerable<ComboBoxItemMasterData>> masterDataItems)
        {
            spExportOfDataMasterData1.DirtyUpdate += UiOnDirtyUpdate;
            // Set to 1 before the loop so it runs once, for index 0. That matches the single entry
            // in the field-name list passed to SetFieldNames below.
            spExportOfDataMasterData1.MasterDataCount = 1;

            for (int i = 0; i < spExportOfDataMasterData1.MasterDataCount; i++)
            {
                spExportOfDataMasterData1.Init(i, masterDataItems);
            }

            List<string> masterDatafieldNames = new List<string>
                {
                    "Ekstra områder i NOX med fuld rettighed:"
                };

            spExportOfDataMasterData1.SetFieldNames(masterDatafieldNames);
            m_ChildPanels.Add(spExportOfDataMasterData1);
        }

        private void InitSynchronize(IViewDirty viewDirty)
        {
            // The view-dirty reference is handed to the synchronize panel before its DirtyUpdate
            // is subscribed.
            spSynchronize.ViewDirty = viewDirty;
            spSynchronize.DirtyUpdate += UiOnDirtyUpdate;
            m_ChildPanels.Add(spSynchronize);
        }

        private IEnumerable<dbPersonGruppe> GetPersonGroups()
        {
            // Returns whatever list the service call places in the out parameter, without
            // filtering or copying it.
            ULServiceClient.UniqueInstance.Data.LoadPersistedULPersonGrupper(out List<dbPersonGruppe> personGruppes);
            return personGruppes;
        }
        #endregion
    }
}
