/*
 * Edits how a SIA export channel identifies the customer: a list of accounts, a primary account,
 * and a per-Lokalitet account mapping held in an object selector. Fill loads the gateways into the
 * selector. Populate deep-copies the setup's accounts into a working list, builds combo items (a
 * "none" item first, then one per account) and shares them with the primary combo box and the
 * grid's cell editor. It then restores the selection and mapping, and Persist writes all three
 * back. Dirty state is the OR of the combo, the selector and an account-list comparison. The
 * Validate button starts a server connection test only when nothing is unsaved, and its progress
 * and completion events, routed through the async task starter, drive the status indicator and
 * label.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Syvoto.SharedLibrary.Exceptions;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.SharedLibrary.Win32.API;
using Syvoto.SharedLibrary.Winforms;

using Syvoto.UniLock.AdgangsEditor.Controls;
using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector;
using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Containers;
using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Editable;
using Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Common.Interfaces;

using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.AsyncTasks;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.AsyncTasks;
using Syvoto.UniLock.Common.Types.AsyncTasks.AsyncTaskStarted;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataExchange;
using Syvoto.UniLock.Common.Types.DataExchange.Common;
using Syvoto.UniLock.Common.Types.DataExchange.Export.DriverSetup;
using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;
using Syvoto.UniLock.Common.UnilockCommonResources;
using Syvoto.UniLock.Common.UnilockControls;
using Syvoto.UniLock.Common.UnilockControls.EventArguments;
using Syvoto.UniLock.Common.UnilockControls.Forms;
using Syvoto.UniLock.Common.UnilockControls.Forms.ComboBoxUtil;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid.Columns;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid.Controls;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid.DataCells.Template;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid.DataRows.Template;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid.Setup;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Export.Controls.SiaIntegration
{
  /// <summary>
  /// The panel is driven through the listed interfaces: Fill, Populate, Persist, Clear,
  /// ControlsEnabling, Closing, DirtyCheck and the two async event callbacks, plus the UI handlers
  /// wired in the constructor and designer code.
  /// </summary>
  public class SPSiaCustomerIdentification : ChildSetupPanel,
                                             ISetupPanelUserControl,
                                             IJumpToObject,
                                             IViewClear,
                                             IViewClosing,
                                             ISetupPanelPopulateReadOnly,
                                             ISetupPanelControlsEnabling,
                                             ISetupPanelDirty,
                                             IViewDirty,
                                             ISPExchangeViewPopulate<ExchangeDriverSetup>,
                                             IAsyncTaskEvents
  {
    /// <summary>The sub-task numbers of the server's connection test (as the other channels' tests number them).</summary>
    private static class AsyncTasks
    {
      /// <summary>
      /// Passed to AsyncSubTaskHandler in UiOnValidate, so the starter can route this sub-task's
      /// progress and completion to HandelValidateConnectionProgress and
      /// HandelValidateConnectionCompleted.
      /// </summary>
      public const int ValidateConnection = 1;
    }

    #region Private fields ======================================================================

    /// <summary>
    /// One starter per panel; OnProgressEvent and OnCompletedEvent forward every poller event to
    /// it, and it reports whether the event belonged to a task it started.
    /// </summary>
    private readonly IAsyncTaskStarter m_AsyncTaskStarter;
    /// <summary>
    /// The Guid.Empty item is always element 0 of m_AccountItems and is the selector view's empty
    /// value, so "no account" is stored as Guid.Empty wherever a GUID is read back from an item.
    /// </summary>
    private readonly ComboBoxItemData<Guid> m_DefaultComboBoxItem;

    /// <summary>
    /// Captured in Populate before the type check, and the only value sent to the server when the
    /// connection is validated.
    /// </summary>
    private DataExchangeChannelNumber m_ChannelNumber;
    private IExportDriverSetupSiaCustomerIdentification m_SiaCustomerIdentification;
    /// <summary>
    /// Working copy of the accounts, cloned in Populate so dialog edits never touch the setup's own
    /// list; IsAccountsDirty compares the two. FormSiaAccounts receives it by ref and may replace
    /// it.
    /// </summary>
    private List<ExportDriverSetupSiaAccount> m_EditAccounts;
    /// <summary>
    /// Always rebuilt from m_EditAccounts by GetAccountItems; the same list instance feeds both
    /// cbPrimaryAccount and m_GridEditControl.
    /// </summary>
    private List<ComboBoxItemData<Guid>> m_AccountItems;
    /// <summary>
    /// Created inside GetSetup as the editor for the grid's "Value" column; it has to be refilled
    /// with InitItems whenever m_AccountItems is rebuilt, or the grid offers stale accounts.
    /// </summary>
    private ComboBox m_GridEditControl;

    #endregion

    #region Constructors and destructor =========================================================

    public SPSiaCustomerIdentification()
    {
      // InitializeComponent must run first, because uoseMappedAccounts is used below.
      InitializeComponent();

      m_DefaultComboBoxItem = new ComboBoxItemData<Guid>(Guid.Empty, UnilockResources.DEFAULT_TEXT_NONE);
      m_AsyncTaskStarter = new AsyncTaskStarter();

      // Both lists must exist before GetSetup runs, since GetSetup hands m_AccountItems to the
      // grid editor it creates.
      m_EditAccounts = new List<ExportDriverSetupSiaAccount>();
      m_AccountItems = new List<ComboBoxItemData<Guid>>();

      // The view keys each Lokalitet by its long OID and stores a combo item as its value, with
      // the "none" item standing in for no value.
      var viewVal = new ObjectSelectorViewVal<long, ComboBoxItemData<Guid>>(m_DefaultComboBoxItem)
                    {
                      SelectedObjectWidth = 60
                    };
      uoseMappedAccounts.InitView(viewVal);

      uoseMappedAccounts.View.JumpButtonsVisible = true;
      uoseMappedAccounts.View.AvailableObjectDescription = "Valgbare lokaliteter";
      uoseMappedAccounts.View.SelectedObjectDescription = "Valgte lokaliteter";

      // Any edit in the selector, such as moving a Lokalitet or changing its account, goes
      // straight into DirtyCheck.
      uoseMappedAccounts.View.Updated += UiOnDirtyChanged;
      uoseMappedAccounts.View.JumpToObject += NotifyJumpToObject;
      // Runs after the handlers are attached and after the lists exist, because GetSetup builds
      // m_GridEditControl from m_AccountItems.
      uoseMappedAccounts.View.Setup(GetSetup());
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }

      base.Dispose(disposing);
    }

    #endregion

    #region Implementation of IViewClear ========================================================

    /// <summary>
    /// Called by Populate when the setup is not a SIA setup. It resets only the primary combo and
    /// the selector view; m_EditAccounts and m_AccountItems keep their previous contents.
    /// </summary>
    public void Clear()
    {
      cbPrimaryAccount.Populate(-1);

      uoseMappedAccounts.View.Clear();
    }

    #endregion

    #region Implementation of ISetupPanelControlsEnabling =======================================

    /// <summary>
    /// Only the four inputs are toggled; the validation label and indicator keep showing their last
    /// status.
    /// </summary>
    public void ControlsEnabling(bool enabled)
    {
      cbPrimaryAccount.Enabled = enabled;
      bCustomerIds.Enabled = enabled;
      uoseMappedAccounts.View.Enabled = enabled;
      bValidate.Enabled = enabled;
    }

    #endregion

    #region Implementation of ISPLinkPopulate ===================================================

    /// <summary>
    /// A null sequence leaves the selector untouched. Otherwise each gateway becomes an ObjectInfo
    /// keyed by its OID, using the view's shared image and the gateway's name.
    /// </summary>
    public void Fill(IEnumerable<Gateway> gateways)
    {
      if (gateways == null)
      {
        return;
      }

      // The cast relies on View being the ObjectSelectorViewVal<long, ComboBoxItemData<Guid>>
      // passed to InitView in the constructor.
      var objectInfos = gateways.Select(g => new ObjectInfo<long>(g.OID, uoseMappedAccounts.View.Image, g.ObjectName)).ToList();
      ((ObjectSelectorViewVal<long, ComboBoxItemData<Guid>>)uoseMappedAccounts.View).Init(objectInfos);
    }

    #endregion

    #region Implementation of IViewPopulate =====================================================

    /// <summary>
    /// IsPopulating suppresses the index-changed and dialog-update handlers while controls are
    /// filled. The finally block clears it even on an exception and then runs DirtyCheck once
    /// against the fresh state. For a non-SIA setup, m_SiaCustomerIdentification is null, so that
    /// DirtyCheck returns at once.
    /// </summary>
    public void Populate(ExchangeDriverSetup driverSetup)
    {
      try
      {
        IsPopulating = true;

        m_ChannelNumber = driverSetup.Info.Id.ChannelNumber;

        m_SiaCustomerIdentification = driverSetup as IExportDriverSetupSiaCustomerIdentification;
        if (m_SiaCustomerIdentification == null)
        {
          Clear();
          return;
        }

        // A deep clone is needed because FormSiaAccounts edits m_EditAccounts in place; a shallow
        // copy would change the original accounts and IsAccountsDirty would never see a
        // difference.
        m_EditAccounts = DeepCopyByExpressionTree.Clone(m_SiaCustomerIdentification.AvailableAccounts);
        m_AccountItems = GetAccountItems();

        // Items are set before any selection, so the primary GUID and the mapped GUIDs can be
        // matched against the current accounts.
        cbPrimaryAccount.InitItems(m_AccountItems, ComboBoxItemData<Guid>.GetDataMatchFunction());
        m_GridEditControl.InitItems(m_AccountItems);

        cbPrimaryAccount.Populate(ComboBoxItemData<Guid>.GetDataMatch(m_SiaCustomerIdentification.PrimaryAccountGuid));
        PopulateMappedAccounts(m_AccountItems, m_SiaCustomerIdentification.MappedAccounts);
      }
      finally
      {
        IsPopulating = false;

        DirtyCheck();
      }
    }

    #endregion

    #region Implementation of IViewPersist ======================================================

    /// <summary>
    /// Setups that are not SIA setups are left unchanged, but the result is still OK. The working
    /// account list instance itself is handed to the setup. The primary account is read with
    /// Guid.Empty as the fallback value.
    /// </summary>
    public UniLockDBResult Persist(ExchangeDriverSetup driverSetup)
    {
      var sia = driverSetup as IExportDriverSetupSiaCustomerIdentification;
      if (sia != null)
      {
        sia.AvailableAccounts = m_EditAccounts;
        sia.PrimaryAccountGuid = cbPrimaryAccount.SelectedValue(ComboBoxItemData<Guid>.GetData(Guid.Empty));
        sia.MappedAccounts = PersistMappedAccounts();
      }

      return UniLockDBResult.OK;
    }
    #endregion

    #region Implementation of IViewClosing ======================================================
    /// <summary>
    /// Closes an open accounts dialog with Abort, which makes UiOnEditAccountNumbers return without
    /// rebuilding items. SingleOrDefault throws if more than one FormSiaAccounts is open.
    /// </summary>
    public override void Closing()
    {
      FormSiaAccounts formAccounts = Application.OpenForms.OfType<FormSiaAccounts>().SingleOrDefault();
      if (formAccounts != null)
      {
        formAccounts.DialogResult = DialogResult.Abort;
        formAccounts.Close();
      }
    }
    #endregion

    #region Overrides of ChildSetupPanel ========================================================

    /// <summary>
    /// Nothing is checked until a SIA setup has been populated or while population runs. Otherwise
    /// IsDirty becomes true if the primary combo, the selector or the account list differs from the
    /// loaded state, and then the base class is notified.
    /// </summary>
    protected override void DirtyCheck()
    {
      if (m_SiaCustomerIdentification == null)
      {
        return;
      }

      if (!IsPopulating)
      {
        IsDirty = cbPrimaryAccount.IsDirty();
        IsDirty |= uoseMappedAccounts.View.IsDirty;
        IsDirty |= IsAccountsDirty();

        base.DirtyCheck();
      }
    }
    #endregion

    #region Implementation of IAsyncTaskEvents ==================================================

    /// <summary>
    /// PollerData is cast with as, so data of another type reaches the starter as null. Unhandled
    /// tells the caller that the event did not belong to this panel's task.
    /// </summary>
    public IAsyncTaskEventResult OnProgressEvent(ULPollerServerEventArgs progressEvent)
    {
      if (m_AsyncTaskStarter.ProgressEventHandler(progressEvent.PollerData as IAsyncTaskProgress))
      {
        return AsyncTaskEventResult.Handled;
      }

      return AsyncTaskEventResult.Unhandled;
    }

    public IAsyncTaskEventResult OnCompletedEvent(ULPollerServerEventArgs completedEvent)
    {
      if (m_AsyncTaskStarter.CompletedEventHandler(completedEvent.PollerData as IAsyncTaskCompleted))
      {
        return AsyncTaskEventResult.Handled;
      }

      return AsyncTaskEventResult.Unhandled;
    }

    #endregion

    #region UI event handling ===================================================================

    /// <summary>
    /// Raised by cbPrimaryAccount.SelectedIndexChanged; programmatic changes during Populate are
    /// ignored.
    /// </summary>
    private void UiOnInternalResourceIndexChanged(object sender, EventArgs e)
    {
      if (IsPopulating)
      {
        return;
      }

      OnDataChanged(sender, e);
    }

    /// <summary>
    /// Opens the accounts dialog over the working list, then rebuilds the items from whatever list
    /// the dialog leaves in m_EditAccounts.
    /// </summary>
    private void UiOnEditAccountNumbers(object sender, EventArgs e)
    {
      FormSiaAccounts formAccounts = null;
      DialogResult dialogResult;

      try
      {
        // The GUIDs in use are the primary account (Guid.Empty if none) plus one per mapped
        // Lokalitet, so the list may contain Guid.Empty and repeated GUIDs when several
        // Lokaliteter share an account.
        List<Guid> guids = new List<Guid> { cbPrimaryAccount.SelectedValue(ComboBoxItemData<Guid>.GetData(Guid.Empty)) };
        foreach (ExportDriverSetupSiaCustomerId item in PersistMappedAccounts())
        {
          guids.Add(item.AccountGuid);
        }

        formAccounts = new FormSiaAccounts
                       {
                         Text = UnilockResources.EXPORT_CHANNEL_TITEL_SIA
                       };

        formAccounts.Init(guids);
        // Passed by ref, so the dialog can replace m_EditAccounts with a new list, and
        // GetAccountItems below then reads the replacement.
        formAccounts.Populate(ref m_EditAccounts);
        formAccounts.Updated += UiOnAccountsUpdated;

        dialogResult = formAccounts.ShowDialog();
      }
      finally
      {
        // Unsubscribing in finally detaches the handler even when ShowDialog throws.
        if (formAccounts != null)
        {
          formAccounts.Updated -= UiOnAccountsUpdated;
        }
      }

      // Only Abort, which Closing also sets, skips the refresh; OK, Cancel and other results
      // rebuild the combo items.
      if (dialogResult == DialogResult.Abort)
      {
        return;
      }

      m_AccountItems = GetAccountItems();

      cbPrimaryAccount.InitItems(m_AccountItems, ComboBoxItemData<Guid>.GetDataMatchFunction());
      m_GridEditControl.InitItems(m_AccountItems);

      // The mapping is read out before being repopulated with the new items, so mappings whose
      // account GUID no longer exists are dropped. For example, if account B was deleted, a
      // Lokalitet mapped to B loses its mapping.
      PopulateMappedAccounts(m_AccountItems, PersistMappedAccounts());
    }

    /// <summary>
    /// Dialog edits mark the panel changed through OnDataChanged, except during population.
    /// </summary>
    private void UiOnAccountsUpdated(object sender, EventArgs e)
    {
      if (IsPopulating)
      {
        return;
      }

      OnDataChanged(sender, e);
    }

    private void UiOnDirtyChanged(object sender, EventArgs e)
    {
      DirtyCheck();
    }

    #region Validate SIA connection ============================================

    /// <summary>
    /// The server tests the stored configuration of m_ChannelNumber, so unsaved edits block the
    /// test with a message. Setting Undefined first blanks the indicator and empties the label. A
    /// Running result turns the indicator to waiting, and any other result marks it failed.
    /// Exceptions are only traced, leaving the indicator as it was.
    /// </summary>
    private void UiOnValidate(object sender, EventArgs e)
    {
      try
      {
        if (IsViewDirty() || IsDirty)
        {
          string message = UnilockResources.General_SaveChangesFirst;

          UMessageBox.Show(message,
                           UnilockResources.TITLE_INFORMATION,
                           MessageBoxButtons.OK,
                           MessageBoxIcon.Exclamation);

          return;
        }

        SetValidateConnectionStatus(DataExchangeValidateStatus.Undefined);

        AsyncTaskStatus result = m_AsyncTaskStarter.Start(() => ULServiceClient.UniqueInstance.Data.SiaValidateConnection(m_ChannelNumber),
                                                      new AsyncSubTaskHandler(AsyncTasks.ValidateConnection,
                                                                              HandelValidateConnectionProgress,
                                                                              HandelValidateConnectionCompleted));
        switch (result)
        {
          case AsyncTaskStatus.Running:
            SetValidateConnectionStatus(DataExchangeValidateStatus.Validating);
            break;
          default:
            SyvotoTrace.Tracer.TraceWarning("ActiveDirectoryView::UiOnValidateConnection failed");
            SetValidateConnectionStatus(DataExchangeValidateStatus.Failed);
            break;
        }
      }
      catch (Exception exception)
      {
        SyvotoTrace.Tracer.TraceError("ActiveDirectoryView::UiOnValidateConnection  Exception  {0}",
                                      exception.ToString());
      }

    }
    #endregion

    #endregion

    #region Private methods =====================================================================

    /// <summary>
    /// Builds two grid setups for the selector. The available grid has icon and Name columns, with
    /// row search on the Name field. The selected grid is editable and adds a fixed 120-pixel
    /// "Value" column whose cells edit the account through a combo box.
    /// </summary>
    private ObjectSelectorSetup GetSetup()
    {
      ULXceedGridSetupFactory ugsf;
      ugsf = new ULXceedGridSetupFactory();

      List<ULXceedColumn> columnsAllowed;
      columnsAllowed = new List<ULXceedColumn>
                       {
                         ugsf.ColumnFactory.GetIconColumn("Image"),
                         ugsf.ColumnFactory.GetTextColumn("Name",
                                                          UniLockFormatUtils.ObjectNameFromType(UniLockObjectType.Lokalitet),
                                                          resizeColumnWidth: 50,
                                                          visibleIndex: 1)
                       };

      ULXceedGridSetup ulGridSetupAllowed;
      ulGridSetupAllowed = new ULXceedGridSetup(columnsAllowed,
                                                ugsf.GetDataRowTemplate(columnsAllowed, true, true),
                                                createColumnsManually: false,
                                                dragType: UniLockObjectType.Lokalitet)
                           {
                             RowSearchType = RowSearchType.FieldName,
                             RowSearchFieldName = "Name"
                           };


      columnsAllowed = new List<ULXceedColumn>
                       {
                         ugsf.ColumnFactory.GetIconColumn("Image"),
                         ugsf.ColumnFactory.GetTextColumn("Name",
                                                          UniLockFormatUtils.ObjectNameFromType(UniLockObjectType.Lokalitet),
                                                          resizeColumnWidth: 50,
                                                          visibleIndex: 1),
                         ugsf.ColumnFactory.GetTextColumn("Value",
                                                          "Kunde ID",
                                                          Xceed.Grid.SortDirection.None,
                                                          ColumnSizeType.Fixed,
                                                          120,
                                                          50,
                                                          2)
                       };

      var dataCellTemplates = new List<IDataCellTemplate>();
      // Only the "Value" column gets an editable template with the combo viewer and editor; the
      // Image and Name cells use a plain template that handles double-click.
      foreach (ULXceedColumn column in columnsAllowed)
      {
        if (column.FieldName == "Value")
        {
          var viewController = new UlXgViewComboBox
                               {
                                 BorderStyle = BorderStyle.FixedSingle,
                                 ShowImage = false
                               };

          // Created here, not in the constructor body, so it exists only after GetSetup has run.
          // Populate and UiOnEditAccountNumbers depend on that.
          m_GridEditControl = new UlXgEditComboBox();
          m_GridEditControl.InitItems(m_AccountItems);

          dataCellTemplates.Add(new EditableDataCellTemplate
                                {
                                  FieldName = column.FieldName,
                                  HandleClick = true,
                                  HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Left,
                                  FrameColor = SystemColors.ControlDarkDark,
                                  FrameStyle = ButtonBorderStyle.Solid,
                                  ViewerManager = new Xceed.Grid.Viewers.CellViewerManager(viewController, "Value"),
                                  EditorManager = new Xceed.Grid.Editors.CellEditorManager(m_GridEditControl, "SelectedItem", true, false)
                                });
        }
        else
        {
          dataCellTemplates.Add(new CustomDataCellTemplate
                                {
                                  FieldName = column.FieldName,
                                  HandleDoubleClick = true
                                });
        }
      }

      DataRowTemplate rowTemplateAllowed;
      rowTemplateAllowed = DataRowTemplateFactory.Get(dataCellTemplates, true);

      ULXceedGridSetup ulGridSetupEditable;
      ulGridSetupEditable = new ULXceedGridSetup(columnsAllowed,
                                                 rowTemplateAllowed,
                                                 createColumnsManually: false,
                                                 dragType: UniLockObjectType.Lokalitet)
                            {
                              ReadOnly = false,
                              AllowCellNavigation = true,
                              InactiveSelectionBackColor = ULXceedGridDefinitions.InactiveSelectionBackColor,
                              SelectionBackColor = ULXceedGridDefinitions.SelectionBackColor,
                            };



      return new ObjectSelectorSetup(UniLockObjectType.Lokalitet,
                                     ulGridSetupAllowed,
                                     ulGridSetupEditable);
    }

    /// <summary>
    /// Lists of different length are dirty. Otherwise every original account must have an edited
    /// account equal in Guid, Name, AccountNumber and EncryptionKey, and the reverse must also
    /// hold. Order is ignored. For example, renaming one account leaves the counts equal, but the
    /// original no longer finds a match, so the result is true. Matches are searched rather than
    /// paired, so once counts agree, repeated entries are not counted against each other.
    /// </summary>
    private bool IsAccountsDirty()
    {
      if (m_EditAccounts.Count != m_SiaCustomerIdentification.AvailableAccounts.Count)
      {
        return true;
      }

      foreach (ExportDriverSetupSiaAccount account in m_SiaCustomerIdentification.AvailableAccounts)
      {
        if (m_EditAccounts.Any(a => a.Guid == account.Guid &&
                                     a.Name == account.Name &&
                                     a.AccountNumber == account.AccountNumber &&
                                     a.EncryptionKey == account.EncryptionKey))
        {
          continue;
        }

        return true;
      }

      foreach (ExportDriverSetupSiaAccount account in m_EditAccounts)
      {
        if (m_SiaCustomerIdentification.AvailableAccounts.Any(a => a.Guid == account.Guid &&
                                                                    a.Name == account.Name &&
                                                                    a.AccountNumber == account.AccountNumber &&
                                                                    a.EncryptionKey == account.EncryptionKey))
        {
          continue;
        }

        return true;
      }

      return false;
    }

    /// <summary>
    /// The default item always comes first, then one item per working account in list order; two
    /// accounts give three items.
    /// </summary>
    private List<ComboBoxItemData<Guid>> GetAccountItems()
    {
      List<ComboBoxItemData<Guid>> accountItems = new List<ComboBoxItemData<Guid>> { m_DefaultComboBoxItem };

      foreach (ExportDriverSetupSiaAccount account in m_EditAccounts)
      {
        accountItems.Add(new ComboBoxItemData<Guid>(account.Guid, account.Name));
      }

      return accountItems;
    }

    /// <summary>
    /// Maps each Lokalitet OID to the item whose GUID equals its account, reusing the instances
    /// from accountItems. Mappings with no matching item are skipped, and a repeated GatewayOid
    /// makes Dictionary.Add throw.
    /// </summary>
    private void PopulateMappedAccounts(List<ComboBoxItemData<Guid>> accountItems, List<ExportDriverSetupSiaCustomerId> mappedAccounts)
    {
      Dictionary<long, ComboBoxItemData<Guid>> dictionary = new Dictionary<long, ComboBoxItemData<Guid>>();
      foreach (ExportDriverSetupSiaCustomerId mappedAccount in mappedAccounts)
      {
        ComboBoxItemData<Guid> accountItem = accountItems.FirstOrDefault(i => i.Data == mappedAccount.AccountGuid);
        if (accountItem == null)
        {
          continue;
        }

        dictionary.Add(mappedAccount.GatewayOid, accountItem);
      }


      ((ObjectSelectorViewVal<long, ComboBoxItemData<Guid>>)uoseMappedAccounts.View).Populate(dictionary);
    }

    /// <summary>
    /// Reads the selector's current selection and turns each OID-to-item pair into a customer-id
    /// entry; a Lokalitet set to the default item yields Guid.Empty.
    /// </summary>
    private List<ExportDriverSetupSiaCustomerId> PersistMappedAccounts()
    {
      ((ObjectSelectorViewVal<long, ComboBoxItemData<Guid>>)uoseMappedAccounts.View).Persist(out Dictionary<long, ComboBoxItemData<Guid>> selectedObjects);

      List<ExportDriverSetupSiaCustomerId> mappedAccounts = new List<ExportDriverSetupSiaCustomerId>();
      foreach (KeyValuePair<long, ComboBoxItemData<Guid>> item in selectedObjects)
      {
        mappedAccounts.Add(new ExportDriverSetupSiaCustomerId(item.Key, item.Value.Data));
      }

      return mappedAccounts;
    }

    /// <summary>
    /// Any status other than Completed shows Failed; otherwise the server's result supplies the
    /// final status.
    /// </summary>
    private void HandelValidateConnectionCompleted(IAsyncTaskCompleted completed)
    {
      if (completed.Status != AsyncTaskStatus.Completed)
      {
        SetValidateConnectionStatus(DataExchangeValidateStatus.Failed);
        return;
      }

      HandelValidateConnectionData((DataExchangeValidateConnectionData)completed.Result);
    }

    /// <summary>
    /// Progress reports carry the same data type as the final result, so intermediate statuses
    /// update the display too.
    /// </summary>
    private void HandelValidateConnectionProgress(IAsyncTaskProgress progress)
    {
      HandelValidateConnectionData((DataExchangeValidateConnectionData)progress.Data);
    }

    private void HandelValidateConnectionData(DataExchangeValidateConnectionData data)
    {
      SetValidateConnectionStatus(data.Status);
    }

    /// <summary>
    /// The label starts hidden in the designer and becomes visible on the first status, including
    /// Undefined.
    /// </summary>
    private void SetValidateConnectionStatus(DataExchangeValidateStatus validateStatus)
    {
      siValidate.Status = ConvertValidateStatus(validateStatus);
      lblValidate.Text = GetValidateConnectionDescription(validateStatus);
      lblValidate.Visible = true;
    }

    /// <summary>
    /// Success and SuccessWhenReady share one text; Undefined and any unlisted status give an empty
    /// label.
    /// </summary>
    private string GetValidateConnectionDescription(DataExchangeValidateStatus validateStatus)
    {
      switch (validateStatus)
      {
        case DataExchangeValidateStatus.Validating:
          return UnilockResources.DATA_EXCHANGE_VALIDATING;

        case DataExchangeValidateStatus.Success:
        case DataExchangeValidateStatus.SuccessWhenReady:
          return UnilockResources.DATA_EXCHANGE_VALIDATE_CONNECTION_SUCCESS;

        case DataExchangeValidateStatus.AccessDenied:
          return UnilockResources.DATA_EXCHANGE_VALIDATE_CONNECTION_ACCESS_DENIED_SIA;

        case DataExchangeValidateStatus.Failed:
          return UnilockResources.DATA_EXCHANGE_VALIDATE_CONNECTION_FAILED;

        default:
          return string.Empty;

      }
    }

    /// <summary>
    /// With the designer colours, Waiting shows yellow, Connected green and Disconnected red;
    /// Undefined uses the control colour.
    /// </summary>
    private IOPortStatus ConvertValidateStatus(DataExchangeValidateStatus validateStatus)
    {
      switch (validateStatus)
      {
        case DataExchangeValidateStatus.Validating:
          return IOPortStatus.Waiting;

        case DataExchangeValidateStatus.Success:
        case DataExchangeValidateStatus.SuccessWhenReady:
          return IOPortStatus.Connected;

        case DataExchangeValidateStatus.Failed:
        case DataExchangeValidateStatus.AccessDenied:
          return IOPortStatus.Disconnected;

        default:
          return IOPortStatus.Undefined;

      }
    }

    #endregion

    #region Nested types ========================================================================

    /// <summary>
    /// A list-only combo box used as the grid's account editor. Entering it opens the drop-down.
    /// Drawing is suspended whenever visibility changes and resumed when the list drops down.
    /// </summary>
    private class UlXgEditComboBox : ComboBox, IControlValueChanged
    {
      public UlXgEditComboBox()
      {
        DropDownStyle = ComboBoxStyle.DropDownList;

        Enter += (sender, args) => DroppedDown = true;
        VisibleChanged += (sender, args) => Win32Window.SuspendDrawing(this);
        DropDown += (sender, args) => Win32Window.ResumeDrawing(this);
        SelectedValueChanged += (sender, args) =>
                                {
                                  // Only user changes made while the control has focus raise
                                  // ControlValueChanged; programmatic selection while the cell is
                                  // set up does not.
                                  if (Focused)
                                  {
                                    ControlValueChanged?.Invoke(this, new ControlValueChangedEventArgs(SelectedItem.GetType(), SelectedItem));
                                  }
                                };
      }

      public event EventHandler<ControlValueChangedEventArgs> ControlValueChanged;

      public new object SelectedItem
      {
        get
        {
          return base.SelectedItem;
        }
        set
        {
          // The incoming value is matched by GUID, so an equal item from another list still
          // selects. A null value or one of another type maps to Guid.Empty and selects the
          // default item, and a GUID with no matching item leaves no selection.
          Guid guid = (value as ComboBoxItemData<Guid>)?.Data ?? Guid.Empty;
          base.SelectedItem = Items.Cast<ComboBoxItemData<Guid>>().FirstOrDefault(i => i.Data == guid);
        }
      }
    }

    #endregion

    #region Component Designer generated code ===================================================

    private IContainer components = null;

    private GroupBox gbCustomerIdentification;
    private TableLayoutPanel tableLayoutPanel1;
    private Label label7;
    private Label label9;
    private TableLayoutPanel tableLayoutPanel2;
    private Label label1;
    private ComboBox cbPrimaryAccount;
    private Button bCustomerIds;
    private TableLayoutPanel tableLayoutPanel3;
    private Button bValidate;
    private Label lblValidate;
    private StatusIndicator siValidate;
    private UObjectSelector uoseMappedAccounts;
    private Label label2;

    /// <summary>
    /// Stacks seven rows: an explanatory label, the Kunde-ID'er button, the primary-account row, a
    /// help label, the mapping selector, the validate row and a closing note. It wires bValidate to
    /// UiOnValidate, bCustomerIds to UiOnEditAccountNumbers and cbPrimaryAccount's
    /// SelectedIndexChanged to UiOnInternalResourceIndexChanged.
    /// </summary>
    private void InitializeComponent()
    {
      this.gbCustomerIdentification = new System.Windows.Forms.GroupBox();
      this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
      this.label2 = new System.Windows.Forms.Label();
      this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
      this.bValidate = new System.Windows.Forms.Button();
      this.lblValidate = new System.Windows.Forms.Label();
      this.siValidate = new Syvoto.UniLock.Common.UnilockControls.StatusIndicator();
      this.bCustomerIds = new System.Windows.Forms.Button();
      this.label7 = new System.Windows.Forms.Label();
      this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
      this.label1 = new System.Windows.Forms.Label();
      this.cbPrimaryAccount = new System.Windows.Forms.ComboBox();
      this.label9 = new System.Windows.Forms.Label();
      this.uoseMappedAccounts = new Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.UObjectSelector();
      this.gbCustomerIdentification.SuspendLayout();
      this.tableLayoutPanel1.SuspendLayout();
      this.tableLayoutPanel3.SuspendLayout();
      this.tableLayoutPanel2.SuspendLayout();
      this.SuspendLayout();
      // 
      // gbCustomerIdentification
      // 
      this.gbCustomerIdentification.AutoSize = true;
      this.gbCustomerIdentification.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.gbCustomerIdentification.Controls.Add(this.tableLayoutPanel1);
      this.gbCustomerIdentification.Dock = System.Windows.Forms.DockStyle.Fill;
      this.gbCustomerIdentification.Location = new System.Drawing.Point(0, 0);
      this.gbCustomerIdentification.Margin = new System.Windows.Forms.Padding(0, 0, 0, 14);
      this.gbCustomerIdentification.Name = "gbCustomerIdentification";
      this.gbCustomerIdentification.Padding = new System.Windows.Forms.Padding(8, 12, 8, 12);
      this.gbCustomerIdentification.Size = new System.Drawing.Size(530, 462);
      this.gbCustomerIdentification.TabIndex = 2;
      this.gbCustomerIdentification.TabStop = false;
      this.gbCustomerIdentification.Text = "Identifikation af kunde";
      // 
      // tableLayoutPanel1
      // 
      this.tableLayoutPanel1.AutoSize = true;
      this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.tableLayoutPanel1.ColumnCount = 1;
      this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLayoutPanel1.Controls.Add(this.label2, 0, 3);
      this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel3, 0, 5);
      this.tableLayoutPanel1.Controls.Add(this.bCustomerIds, 0, 1);
      this.tableLayoutPanel1.Controls.Add(this.label7, 0, 0);
      this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 2);
      this.tableLayoutPanel1.Controls.Add(this.label9, 0, 6);
      this.tableLayoutPanel1.Controls.Add(this.uoseMappedAccounts, 0, 4);
      this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tableLayoutPanel1.Location = new System.Drawing.Point(8, 25);
      this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
      this.tableLayoutPanel1.Name = "tableLayoutPanel1";
      this.tableLayoutPanel1.RowCount = 7;
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableLayoutPanel1.Size = new System.Drawing.Size(514, 425);
      this.tableLayoutPanel1.TabIndex = 0;
      // 
      // label2
      // 
      this.label2.AutoSize = true;
      this.label2.Location = new System.Drawing.Point(0, 105);
      this.label2.Margin = new System.Windows.Forms.Padding(0);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(510, 26);
      this.label2.TabIndex = 10;
      this.label2.Text = "Primær kunde-ID anvendes for hændelser fra systemet og fra k-punkter i de lokaliteter, som ikke er indstillet\r\ntil at anvende et andet kunde-ID.";
      // 
      // tableLayoutPanel3
      // 
      this.tableLayoutPanel3.AutoSize = true;
      this.tableLayoutPanel3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.tableLayoutPanel3.ColumnCount = 3;
      this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLayoutPanel3.Controls.Add(this.bValidate, 0, 0);
      this.tableLayoutPanel3.Controls.Add(this.lblValidate, 2, 0);
      this.tableLayoutPanel3.Controls.Add(this.siValidate, 1, 0);
      this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tableLayoutPanel3.Location = new System.Drawing.Point(0, 361);
      this.tableLayoutPanel3.Margin = new System.Windows.Forms.Padding(0, 10, 0, 10);
      this.tableLayoutPanel3.Name = "tableLayoutPanel3";
      this.tableLayoutPanel3.RowCount = 1;
      this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLayoutPanel3.Size = new System.Drawing.Size(514, 28);
      this.tableLayoutPanel3.TabIndex = 8;
      // 
      // bValidate
      // 
      this.bValidate.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.bValidate.Location = new System.Drawing.Point(3, 3);
      this.bValidate.Name = "bValidate";
      this.bValidate.Size = new System.Drawing.Size(100, 22);
      this.bValidate.TabIndex = 4;
      this.bValidate.Text = "Valider";
      this.bValidate.UseVisualStyleBackColor = true;
      this.bValidate.Click += new System.EventHandler(this.UiOnValidate);
      // 
      // lblValidate
      // 
      this.lblValidate.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.lblValidate.AutoSize = true;
      this.lblValidate.Location = new System.Drawing.Point(127, 7);
      this.lblValidate.Margin = new System.Windows.Forms.Padding(0);
      this.lblValidate.Name = "lblValidate";
      this.lblValidate.Size = new System.Drawing.Size(10, 13);
      this.lblValidate.TabIndex = 3;
      this.lblValidate.Text = "-";
      this.lblValidate.Visible = false;
      // 
      // siValidate
      // 
      this.siValidate.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.siValidate.ColorOffline = System.Drawing.Color.Red;
      this.siValidate.ColorOfflineGradient = System.Drawing.Color.Empty;
      this.siValidate.ColorOnline = System.Drawing.Color.FromArgb(0, 192, 0);
      this.siValidate.ColorOnlineGradient = System.Drawing.Color.Empty;
      this.siValidate.ColorUnknown = System.Drawing.SystemColors.Control;
      this.siValidate.ColorUnknownGradient = System.Drawing.Color.Empty;
      this.siValidate.ColorWaiting = System.Drawing.Color.Yellow;
      this.siValidate.ColorWaitingGradient = System.Drawing.Color.Empty;
      this.siValidate.Location = new System.Drawing.Point(112, 9);
      this.siValidate.Margin = new System.Windows.Forms.Padding(6, 3, 6, 3);
      this.siValidate.Name = "siValidate";
      this.siValidate.NodeStatus = Syvoto.UniLock.Common.Types.DataContracts.Enums.ULNodeStatus.Unknown;
      this.siValidate.Size = new System.Drawing.Size(9, 9);
      this.siValidate.Status = Syvoto.UniLock.Common.Types.DataContracts.Enums.IOPortStatus.Undefined;
      this.siValidate.TabIndex = 2;
      this.siValidate.TabStop = false;
      this.siValidate.Tag = "1";
      this.siValidate.Type = Syvoto.UniLock.Common.UnilockControls.IndicatorType.Circle;
      this.siValidate.Waiting = false;
      // 
      // bCustomerIds
      // 
      this.bCustomerIds.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.bCustomerIds.Location = new System.Drawing.Point(0, 36);
      this.bCustomerIds.Margin = new System.Windows.Forms.Padding(0, 10, 0, 0);
      this.bCustomerIds.Name = "bCustomerIds";
      this.bCustomerIds.Size = new System.Drawing.Size(75, 22);
      this.bCustomerIds.TabIndex = 6;
      this.bCustomerIds.Text = "Kunde-ID'er";
      this.bCustomerIds.UseVisualStyleBackColor = true;
      this.bCustomerIds.Click += new System.EventHandler(this.UiOnEditAccountNumbers);
      // 
      // label7
      // 
      this.label7.AutoSize = true;
      this.label7.Location = new System.Drawing.Point(0, 0);
      this.label7.Margin = new System.Windows.Forms.Padding(0);
      this.label7.Name = "label7";
      this.label7.Size = new System.Drawing.Size(506, 26);
      this.label7.TabIndex = 0;
      this.label7.Text = "Kontrolcentralen registrerer kunder med et kunde ID, som sendes sammen med hændelser fra UniLock, så\r\nkontrolcentralen ved hvor hændelsen kommer fra.";
      // 
      // tableLayoutPanel2
      // 
      this.tableLayoutPanel2.AutoSize = true;
      this.tableLayoutPanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.tableLayoutPanel2.ColumnCount = 2;
      this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.tableLayoutPanel2.Controls.Add(this.label1, 0, 0);
      this.tableLayoutPanel2.Controls.Add(this.cbPrimaryAccount, 1, 0);
      this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 68);
      this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0, 10, 0, 10);
      this.tableLayoutPanel2.Name = "tableLayoutPanel2";
      this.tableLayoutPanel2.RowCount = 1;
      this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLayoutPanel2.Size = new System.Drawing.Size(514, 27);
      this.tableLayoutPanel2.TabIndex = 7;
      // 
      // label1
      // 
      this.label1.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.label1.AutoSize = true;
      this.label1.Location = new System.Drawing.Point(0, 7);
      this.label1.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(90, 13);
      this.label1.TabIndex = 4;
      this.label1.Text = "Primær kunde-ID:";
      // 
      // cbPrimaryAccount
      // 
      this.cbPrimaryAccount.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.cbPrimaryAccount.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbPrimaryAccount.FormattingEnabled = true;
      this.cbPrimaryAccount.Location = new System.Drawing.Point(96, 3);
      this.cbPrimaryAccount.Name = "cbPrimaryAccount";
      this.cbPrimaryAccount.Size = new System.Drawing.Size(277, 21);
      this.cbPrimaryAccount.TabIndex = 5;
      this.cbPrimaryAccount.SelectedIndexChanged += new System.EventHandler(this.UiOnInternalResourceIndexChanged);
      // 
      // label9
      // 
      this.label9.AutoSize = true;
      this.label9.Location = new System.Drawing.Point(0, 399);
      this.label9.Margin = new System.Windows.Forms.Padding(0);
      this.label9.Name = "label9";
      this.label9.Size = new System.Drawing.Size(494, 26);
      this.label9.TabIndex = 3;
      this.label9.Text = "Pt. sendes kun hændelser fra k-punkter hvor ID-nummeret kun indeholder tal, da SIA DC-09 protokollen\r\nkun understøtter firecifredt tal til identifikation af foreksempel døre.";
      // 
      // uoseMappedAccounts
      // 
      this.uoseMappedAccounts.Dock = System.Windows.Forms.DockStyle.Fill;
      this.uoseMappedAccounts.Location = new System.Drawing.Point(0, 141);
      this.uoseMappedAccounts.Margin = new System.Windows.Forms.Padding(0, 10, 0, 0);
      this.uoseMappedAccounts.Name = "uoseMappedAccounts";
      this.uoseMappedAccounts.Size = new System.Drawing.Size(514, 210);
      this.uoseMappedAccounts.TabIndex = 9;
      // 
      // SPSiaCustomerIdentification
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.gbCustomerIdentification);
      this.Margin = new System.Windows.Forms.Padding(0);
      this.Name = "SPSiaCustomerIdentification";
      this.Size = new System.Drawing.Size(530, 462);
      this.gbCustomerIdentification.ResumeLayout(false);
      this.gbCustomerIdentification.PerformLayout();
      this.tableLayoutPanel1.ResumeLayout(false);
      this.tableLayoutPanel1.PerformLayout();
      this.tableLayoutPanel3.ResumeLayout(false);
      this.tableLayoutPanel3.PerformLayout();
      this.tableLayoutPanel2.ResumeLayout(false);
      this.tableLayoutPanel2.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion
  }
}
