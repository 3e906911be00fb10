/*
 * Edits security-level timetables in a WinForms object window: a weekly period graph, eight
 * prioritized exceptions, an optional special-day calendar, a used-by list and a note. Selecting
 * an object runs PopulateForEdit, which loads the timetable and its users from the service,
 * reloads the special-day calendar, rebuilds the exception function choices and fills each tab
 * while m_Populating holds back change handlers. OnAccept pulls edits back through the Collect
 * methods, validates the exceptions, caps references to other timetables and saves through the
 * service client. OnLoad must load the OID dictionaries before the combos and navigation controls
 * are filled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using Syvoto.SharedLibrary;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Exceptions;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.SharedLibrary.Win32.API;
using Syvoto.UniLock.AdgangsEditor.Controls;
using Syvoto.UniLock.AdgangsEditor.Print;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.SpecialDayCalendars;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.UnilockCommonResources;
using Syvoto.UniLock.Common.UnilockControls;
using Syvoto.UniLock.Common.UnilockControls.EventArguments;
using Syvoto.UniLock.Common.UnilockControls.Exceptions;
using Syvoto.UniLock.Common.UnilockControls.Forms;
using Syvoto.UniLock.Common.UnilockControls.Forms.ComboBoxUtil;
using Syvoto.UniLock.Common.UnilockControls.SecurityLevelTimeTableControl;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid.Setup;
using PersistenceInfo = Syvoto.UniLock.Common.CommonClassLib.PersistenceInfo;

namespace Syvoto.UniLock.AdgangsEditor
{
   /// <summary>
   /// Security timetable object.
   /// </summary>
   public class ObjectSecurityTimetables : TimetableExceptions
   {
      #region Internal variables

      /// <summary>
      /// The eight exception controls in display order, 1 to 8. Loops that must treat every
      /// container alike use this list, such as setting default functions or refilling function
      /// choices.
      /// </summary>
      private readonly List<ExceptionContainer> m_ExceptionContainers;

      /// <summary>
      /// OID of the timetable last shown. PopulateForEdit compares against it so the graph's
      /// buttons are reset only when a different object is chosen, not on a reload of the same one.
      /// </summary>
      private long m_OID;

      /// <summary>
      /// The timetable being edited. Its OID, name, note and special-day settings are written back
      /// here by the Collect methods before saving.
      /// </summary>
      private SecurityTimetable m_SikkerhedsniveauTidstabel;
      /// <summary>
      /// Level periods for the graph. They are read from the loaded object and replaced from
      /// securityLevelsControl1 when collecting.
      /// </summary>
      private List<SecurityTimetableLevel> m_SikkerhedsniveauTidstabelSkift;
      /// <summary>
      /// OIDs and names of all stored security timetables. They become the "use other timetable"
      /// entries in the exception function lists, excluding the timetable being edited.
      /// </summary>
      private dbOIDDictionary m_SikkerhedsniveauTidstabellerOIDDictionary;
      /// <summary>
      /// The level-event edit form, non-null only while that modal dialog is open. This lets
      /// PopulateEditLevelEvents and CloseChildForms reach it.
      /// </summary>
      private Form_LevelEvent m_EditLevelEvents;
      /// <summary>
      /// OIDs and names of the special-day calendars. They fill the calendar combo box, and a new
      /// timetable preselects the calendar when this holds exactly one entry.
      /// </summary>
      private dbOIDDictionary m_SpecialDayCalenderOIDDictionary;

      #endregion

      #region Controls

      /// <summary>
      /// The Components.
      /// </summary>
      private IContainer components;

      /// <summary>
      /// Tabcontrol for Sikkerhedsniveau Tidstabel.
      /// </summary>
      protected System.Windows.Forms.TabControl tabControl_SikkerhedsniveauTidstabeller1;

      /// <summary>
      /// Tabpage Tidstabeller 1.
      /// </summary>
      protected UniLockTabPage tabPage_Tidstabeller1;
      /// <summary>
      /// Tabpage Tidstabeller 2.
      /// </summary>
      protected UniLockTabPage tabPage_Tidstabeller2;
      /// <summary>
      /// Tabpage Tidstabeller 3.
      /// </summary>
      protected UniLockTabPage tabPage_Tidstabeller3;
      /// <summary>
      /// Label states Sikkerhedsniveauet er blevet brugt af: Tab 1.
      /// </summary>
      protected System.Windows.Forms.Label label_SikkerhedsniveauTidstabeller_BrugesAf01;
      /// <summary>
      /// Button Bruges af: Tab 1.
      /// </summary>
      protected System.Windows.Forms.Button button_SikkerhedsniveauTidstabeller_BrugesAf01;
      /// <summary>
      /// Tabpage Tidstabeller 4.
      /// </summary>
      protected UniLockTabPage tabPage_Tidstabeller4;
      private SecurityLevelsControl securityLevelsControl1;
      private System.Windows.Forms.GroupBox groupBox1;
      private System.Windows.Forms.Button Button_ShowEditForm;
      /// <summary>
      /// Textbox Notat Tab 4.
      /// </summary>
      protected System.Windows.Forms.TextBox textBox_SikkerhedsniveauTidstabeller_Note1;
      /// <summary>
      /// Read-only grid of objects that use this timetable. SetupGrid configures it and
      /// PopulateBrugesAf fills it.
      /// </summary>
      private ULXceedGrid UsedByList;
      private Xceed.Grid.DataRow dataRowTemplate1;
      private Xceed.Grid.GroupByRow groupByRow1;
      private Xceed.Grid.ColumnManagerRow columnManagerRow1;
      private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
      private Syvoto.UniLock.Common.UnilockControls.AccessRestrictable.AccessRestrictablePanel arpExceptions;
      private Syvoto.UniLock.Common.UnilockControls.AccessRestrictable.AccessRestrictablePanel arpUsedBy;
      private System.Windows.Forms.Panel p_UsedBy;
      private System.Windows.Forms.SplitContainer sc_UsedBy;
      private System.Windows.Forms.TableLayoutPanel tlp_UsedBy;
      private System.Windows.Forms.TableLayoutPanel tlp_Exceptions;
      /// <summary>
      /// Group box for the special day calender.
      /// </summary>
      protected System.Windows.Forms.GroupBox gbSpecialDayCalendar;
      /// <summary>
      /// Button to jump to selected special day calender.
      /// </summary>
      protected System.Windows.Forms.Button bJumpSpecialdayCalendar;
      /// <summary>
      /// Checkbox to specify that the special day calender should be used.
      /// </summary>
      protected System.Windows.Forms.CheckBox cbUseSpecialDayCalendar;
      /// <summary>
      /// Combobox to select the special day calender to use.
      /// </summary>
      protected UniLockComboBox cbSpecialDayCalendar;
      /// <summary>
      /// Label 2 description the special day calender usage in the graphic.
      /// </summary>
      protected System.Windows.Forms.Label label_SecurityLevelTimetable_SpecialDayCalender2;
      /// <summary>
      /// Label 1 description the special day calender usage in the graphic.
      /// </summary>
      protected System.Windows.Forms.Label label_SecurityLevelTimetable_SpecialDayCalender;
      private System.Windows.Forms.FlowLayoutPanel ExceptionsLayoutPanel;
      /// <summary>
      /// Exception slot 1. The designer sets ExceptionNumber 1 to 8 on the containers, matching the
      /// numbers SelectExceptionContainer maps.
      /// </summary>
      private ExceptionContainer exceptionContainer1;
      private ExceptionContainer exceptionContainer2;
      private ExceptionContainer exceptionContainer3;
      private ExceptionContainer exceptionContainer4;
      private ExceptionContainer exceptionContainer5;
      private ExceptionContainer exceptionContainer6;
      private ExceptionContainer exceptionContainer7;
      private ExceptionContainer exceptionContainer8;
      private Label label2;
      /// <summary>
      /// Button for jump to license.
      /// </summary>
      protected Button ButtonJumpLicense;
      private Label labelSpecialdaysNotActive;
      private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
      private UniLockTabPage tpSpecialDayCalendar;
      private Syvoto.UniLock.Common.UnilockControls.AccessRestrictable.AccessRestrictablePanel arpSpecialDayCalendar;
      private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;

      #endregion

      /// <summary>
      /// Initializes a new instance of the <see cref="ObjectSecurityTimetables"/> class.
      /// </summary>
      public ObjectSecurityTimetables()
      {
         // The designer controls must exist before the grid, the container list and the default
         // functions below can use them.
         InitializeComponent();
         InitBaseControlGridView(p_UsedBy);
         SetupGrid();

         // Cleared so the change handlers react to user edits once loading is done;
         // PopulateForEdit sets it again while it fills controls.
         m_Populating = false;
         SubObjectType = UniLockObjectType.SikkerhedsniveauTidstabel;

         // Placeholder calendar, so later code that reads PeriodTypes has an object before
         // SetSpecialDayCalendar loads or builds the real one.
         m_SpecialDayCalendar = new SpecialDayCalendar();

         // The order follows the exception numbers, so index i holds the container for exception i
         // + 1.
         m_ExceptionContainers = new List<ExceptionContainer>(new[] { exceptionContainer1, exceptionContainer2, exceptionContainer3, exceptionContainer4, exceptionContainer5, exceptionContainer6, exceptionContainer7, exceptionContainer8 });
         foreach (ExceptionContainer ctrl in m_ExceptionContainers)
         {
            // Containers fall back to a constant STsleep level, the same function
            // CreateNewObjectsSet gives each fresh exception.
            ctrl.DefaultFunction = ExceptionFunctionSecurityTimetable.ConstantLevel(SecurityLevelType.STsleep);
         }
      }

      /// <summary>
      /// Destructor
      /// </summary>
      ~ObjectSecurityTimetables()
      {
         if (m_ShiftContainerTimer != null)
         {
            m_ShiftContainerTimer.Enabled = false;
            m_ShiftContainerTimer.Dispose();
         }
      }

      ///	<summary>
      ///	Executes each time this form is loaded.
      ///	</summary>
      protected override void OnLoad(EventArgs eventArgs)
      {
         // Window settings are applied before the base load runs its own initialization.
         LoadWindowSettings(UniLockObjectType.SikkerhedsniveauTidstabel);

         base.OnLoad(eventArgs);

         SetupButtonHandlers();

         // All three restricted panels require the CanModify page right before their contents are
         // shown.
         arpExceptions.DisplayRight = PageRight.CanModify;
         arpUsedBy.DisplayRight = PageRight.CanModify;
         arpSpecialDayCalendar.DisplayRight = PageRight.CanModify;

         // The timetable and special-day calendar dictionaries and the shared periods must be
         // present before the shared exception combos and the navigation controls are populated
         // below.
         UniLockDBResult Res = LoadAdditionalOidDictionaries();

         // The first container cannot move up and the last cannot move down, so those buttons are
         // hidden at the ends of the list.
         exceptionContainer1.SetMoveUpButtonVisibility(false);
         exceptionContainer8.SetMoveDownButtonVisibility(false);

         // A failed load is reported but does not stop the form; the remaining steps still run
         // with whatever dictionaries were loaded.
         if (Res != UniLockDBResult.OK)
         {
            ShowMessageBox(AdgangsEditorResources.ObjectPerson_Trace6 + " SikkerhedsniveauTidstabeller:Form_Load", UnilockResources.ERROR_DURING_OPERATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
         }

         PopulateSharedExceptionCombos();

         //Populate the navigation controls
         Res = PopulateObjectNavigationCtrls();
         if (Res != UniLockDBResult.OK)
         {
            ShowMessageBox(AdgangsEditorResources.ObjectPerson_Trace12 + " SikkerhedsniveauTidstabeller:Form_Load", UnilockResources.ERROR_DURING_OPERATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
         }
      }

      private void SetupGrid()
      {
         IULXceedGridSetupFactory factoryGridType = new ULXceedGridSetupFactory();

         ULXceedGridUtils.SetupGrid(UsedByList, factoryGridType.GetUniLockUsedByGrid(true, true), GridControl_CellDoubleclicked);
         UsedByList.SelectionMode = SelectionMode.One;

         // Specialized row search
         UsedByList.RowSearchEnabled = RowSearchType.Specialized;
         UsedByList.RowSearchColumn = 2;
      }

      /// <summary>
      /// Runs after the form is first shown. It picks the object to display, then sets the tab
      /// rights, then wires the exception events.
      /// </summary>
      private void ObjectSecurityTimetablesShown(object sender, EventArgs eventArgs)
      {
         try
         {
            // A positive JumpOID means the window was opened to show a specific timetable;
            // otherwise the first object in the navigator is selected.
            if (JumpOID > 0)
            {
               MoveToObject(JumpOID);
            }
            else
            {
               SelectFirstObject();
            }
            SetTabControlStatus();

            // Subscribing only after the first object is populated means changes raised while
            // filling the containers for that object reach no handler.
            SubscribeToExceptionChangedEvents();
         }

         catch
         {
         }
      }

      /// <summary>
      /// Each of the eight containers reports period edits, move-up and move-down clicks, and jump
      /// clicks to the shared handlers, so any container drives the same logic.
      /// </summary>
      private void SubscribeToExceptionChangedEvents()
      {
         exceptionContainer1.ExceptionperiodChanged += PeriodHasChanged;
         exceptionContainer2.ExceptionperiodChanged += PeriodHasChanged;
         exceptionContainer3.ExceptionperiodChanged += PeriodHasChanged;
         exceptionContainer4.ExceptionperiodChanged += PeriodHasChanged;
         exceptionContainer5.ExceptionperiodChanged += PeriodHasChanged;
         exceptionContainer6.ExceptionperiodChanged += PeriodHasChanged;
         exceptionContainer7.ExceptionperiodChanged += PeriodHasChanged;
         exceptionContainer8.ExceptionperiodChanged += PeriodHasChanged;

         exceptionContainer1.MovePeriodUpClicked += ExceptionMoveUpClick;
         exceptionContainer2.MovePeriodUpClicked += ExceptionMoveUpClick;
         exceptionContainer3.MovePeriodUpClicked += ExceptionMoveUpClick;
         exceptionContainer4.MovePeriodUpClicked += ExceptionMoveUpClick;
         exceptionContainer5.MovePeriodUpClicked += ExceptionMoveUpClick;
         exceptionContainer6.MovePeriodUpClicked += ExceptionMoveUpClick;
         exceptionContainer7.MovePeriodUpClicked += ExceptionMoveUpClick;
         exceptionContainer8.MovePeriodUpClicked += ExceptionMoveUpClick;

         exceptionContainer1.MovePeriodDownClicked += ExceptionMoveDownClick;
         exceptionContainer2.MovePeriodDownClicked += ExceptionMoveDownClick;
         exceptionContainer3.MovePeriodDownClicked += ExceptionMoveDownClick;
         exceptionContainer4.MovePeriodDownClicked += ExceptionMoveDownClick;
         exceptionContainer5.MovePeriodDownClicked += ExceptionMoveDownClick;
         exceptionContainer6.MovePeriodDownClicked += ExceptionMoveDownClick;
         exceptionContainer7.MovePeriodDownClicked += ExceptionMoveDownClick;
         exceptionContainer8.MovePeriodDownClicked += ExceptionMoveDownClick;

         exceptionContainer1.JumpButtonClicked += new Action<long>(exceptionContainer_JumpButtonClicked);
         exceptionContainer2.JumpButtonClicked += new Action<long>(exceptionContainer_JumpButtonClicked);
         exceptionContainer3.JumpButtonClicked += new Action<long>(exceptionContainer_JumpButtonClicked);
         exceptionContainer4.JumpButtonClicked += new Action<long>(exceptionContainer_JumpButtonClicked);
         exceptionContainer5.JumpButtonClicked += new Action<long>(exceptionContainer_JumpButtonClicked);
         exceptionContainer6.JumpButtonClicked += new Action<long>(exceptionContainer_JumpButtonClicked);
         exceptionContainer7.JumpButtonClicked += new Action<long>(exceptionContainer_JumpButtonClicked);
         exceptionContainer8.JumpButtonClicked += new Action<long>(exceptionContainer_JumpButtonClicked);
      }

      /// <summary>
      /// A period edit in any container first re-evaluates the dirty state, then redraws the
      /// exception images to match the new periods.
      /// </summary>
      private void PeriodHasChanged()
      {
         OnDirtyCheck(null, EventArgs.Empty);
         CalculateAndSetExceptionImages();
      }

      /// <summary>
      /// Save operator dependent settings from operator objects.
      /// </summary>
      /// <param name="settings">The travelerOperatorSetting to save.</param>
      public override void GetOperatorSettings(OperatorSettings settings)
      {
         base.GetOperatorSettings(settings);
         // The used-by splitter position and grid layout are stored per operator next to the base
         // settings.
         settings.SaveSplitContainerState(sc_UsedBy);
         settings.SaveGridState(UsedByList);
      }

      /// <summary>
      /// Load and apply the operator settings to operator objects.
      /// </summary>
      /// <param name="settings">The travelerOperatorSetting to load.</param>
      public override void SetOperatorSettings(OperatorSettings settings)
      {
         base.SetOperatorSettings(settings);
         settings.LoadSplitContainerState(sc_UsedBy);
         settings.LoadGridState(UsedByList);

         // After restoring the splitter, the grid is resized to the restored width so it does not
         // keep the designer size.
         ResizeBaseControlGridView(p_UsedBy, GetSplitContainerWidthGridView(sc_UsedBy));
      }

      /// <summary>
      /// Custimise the navigator controls.
      /// </summary>
      protected override void CustomiseBaseControls()
      {
         // Remove inactive tabpage.
         tabControl_Base1.TabPages.RemoveAt(1);
      }

      /// <summary>
      /// Shows or hides controls for editing.
      /// </summary>
      /// <param name="showControl">true = show</param>
      protected override void ShowEditControls(bool showControl)
      {
         // The timetable tabs and the name field are hidden or shown together, for example while
         // no object is selected.
         tabControl_SikkerhedsniveauTidstabeller1.Visible = showControl;
         label_Base_Name.Visible = showControl;
         tbObjectName.Visible = showControl;
      }

      /// <summary>
      /// Creates a new obj.
      /// If the checkbox "copyStateFromCurrentSet" is checked the oid will be 0.
      /// </summary>
      /// <param name="copyStateFromCurrentSet">Copies the state from the currentSet</param>
      /// <returns></returns>
      protected override bool CreateNewObjectsSet(bool copyStateFromCurrentSet)
      {
         // Copying is refused until the current timetable has been saved, because a copy needs
         // stored state to start from.
         if (copyStateFromCurrentSet && !m_ObjectPersisted)
         {
            return false;
         }

         if (copyStateFromCurrentSet)
         {
            // Zeroing the OIDs detaches the copy from the stored timetable and its exceptions;
            // OnAccept later takes the OID returned by the save.
            m_SikkerhedsniveauTidstabel.OID = 0;

            foreach (TimetableException undtagelse in m_TidstabelUndtagelser)
            {
               undtagelse.TimeTableOid = 0;
            }
         }
         else
         {
            // A blank timetable with an empty name and no level periods; the exception list is
            // rebuilt in full below.
            m_SikkerhedsniveauTidstabel = new SecurityTimetable { ObjectName = string.Empty };

            m_SikkerhedsniveauTidstabelSkift = new List<SecurityTimetableLevel>();

            // New created timetables must be created with 8 exceptions
            m_TidstabelUndtagelser = new List<TimetableException>(MaxExceptionCount);
            m_UsedByObjects = new UsedByObjects();

            // Priorities run 1 to 8 in creation order, for example i = 0 gives Priority 1 and i =
            // 7 gives Priority 8. Every exception starts inactive with a constant STsleep level.
            for (int i = 0; i < MaxExceptionCount; i++)
            {
               TimetableException undt = new TimetableException
                                       {
                                          Active = false,
                                          Function = ExceptionFunctionSecurityTimetable.ConstantLevel(SecurityLevelType.STsleep),
                                          Priority = i + 1
                                       };
               m_TidstabelUndtagelser.Add(undt);
            }

            // If there is exact only one SpecialDay calendar, select it by default.
            if (m_SpecialDayCalenderOIDDictionary.Elements.Count == 1)
            {
               m_SikkerhedsniveauTidstabel.UseSpecialDayCalendar = true;
               m_SikkerhedsniveauTidstabel.SpecialDayCalendarOid = m_SpecialDayCalenderOIDDictionary.Elements.First().Key;
            }
         }

         // Create a guid to sub configuration.
         m_SikkerhedsniveauTidstabel.Guid = Guid.NewGuid();

         return true;
      }

      /// <summary>
      /// Counts distinct timetables referenced by active "use other timetable" exceptions. The
      /// dictionary keys remove duplicates: active exceptions pointing at OIDs 10, 10 and 20 give a
      /// count of 2. Inactive exceptions and other function types are not counted.
      /// </summary>
      private int CountNumberOfReferences(IEnumerable<TimetableException> sikkerhedsniveauTidstabelUndtagelseliste)
      {
         Dictionary<long, int> referedTimetables = new Dictionary<long, int>();

         foreach (TimetableException undtagelse in sikkerhedsniveauTidstabelUndtagelseliste)
         {
            if (undtagelse.Active)
            {
               if (undtagelse.Function is ExceptionFunctionSecurityTimetable)
               {
                  ExceptionFunctionSecurityTimetable function = undtagelse.Function as ExceptionFunctionSecurityTimetable;

                  if (function is ExceptionFunctionSecurityTimetable && function.FunctionType == SecurityTimetableFunction.UseOther)
                  {
                     referedTimetables[function.OtherTimetableOid] = 1;
                  }
               }
            }
         }
         return referedTimetables.Count;
      }

      protected override void OnAdd(object sender, EventArgs eventArgs)
      {
         base.OnAdd(sender, eventArgs);
         // A new object is editable at once, so the timetable tab control is enabled after the
         // base creates it.
         SetTabControlStatus(tabControl_SikkerhedsniveauTidstabeller1, true);
      }

      /// <summary>
      /// Eight exceptions per timetable, matching the eight containers and the numbers
      /// SelectExceptionContainer accepts.
      /// </summary>
      protected override int MaxExceptionCount => 8;

      /// <summary>
      /// Save the content of the view in the data access object.
      /// </summary>
      /// <remarks>
      /// This action also validate some data
      /// </remarks>
      /// <returns>Return result of the operation.</returns>
      internal override UniLockDBResult OnAccept(object sender, EventArgs eventArgs)
      {
         UniLockDBResult dbRes = UniLockDBResult.OK;

         // A stored object with no edits needs no save. An unsaved new object always passes on to
         // validation and saving.
         if (m_ObjectPersisted && !IsDirty)
         {
            return dbRes;
         }

         // Collect all collectable data.
         if (!(CollectSikkerhedsniveauTidstabel() & CollectNote()))
         {
            SyvotoTrace.Tracer.TraceError("{0}::{1}  Collect  OID={2}", GetType().Name, MethodBase.GetCurrentMethod().Name, m_SikkerhedsniveauTidstabel.OID);
            ShowMessageBox(AdgangsEditorResources.Global_ValueNotValid, AdgangsEditorResources.Global_ErrorWhenStoringObject, MessageBoxButtons.OK, MessageBoxIcon.Error);
            return UniLockDBResult.Error;
         }

         // The snapshot fails when an exception has invalid times. exceptionErrors then holds the
         // numbers of the failing exceptions for the warning text.
         if (!CollectSikkerhedsniveauTidstabelUndtagelser(out List<byte> exceptionErrors))
         {
            StringBuilder chkErrors = new StringBuilder();

            foreach (byte undt in exceptionErrors)
            {
               chkErrors.AppendFormat("{0}, ", undt);
            }
            // Removes the trailing ", ". Errors 2 and 5 build "2, 5, ", which becomes "2, 5".
            if (chkErrors.Length > 0)
            {
               chkErrors.Remove(chkErrors.Length - 2, 2);
            }

            string timeWarningMessage = string.Format(AdgangsEditorResources.ObjectSecurityTimetables_TimeWarning, chkErrors);
            ShowMessageBox(timeWarningMessage, null, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return UniLockDBResult.Error;
         }
         // At most three distinct other timetables may be referenced. Four or more shows an error
         // and nothing is saved.
         if (CountNumberOfReferences(m_TidstabelUndtagelser) <= 3)
         {
            // The collected lists are attached to the object only now, just before the service
            // call sends it.
            m_SikkerhedsniveauTidstabel.SecurityLevels = m_SikkerhedsniveauTidstabelSkift;
            m_SikkerhedsniveauTidstabel.SecurityTimetableExceptions = m_TidstabelUndtagelser;

            // Update object in db
            dbRes = ULServiceClient.UniqueInstance.Data.SaveResultFromEdit_SecurityLevelTimeTable(SessionInfo, m_SikkerhedsniveauTidstabel, out long newOid);
            if (dbRes.IsOk)
            {
               // The save returns the OID, which is new when the object was created or copied, so
               // it is stored before the tree entry is updated.
               m_SikkerhedsniveauTidstabel.OID = newOid;

               IsDirty = false;
               m_ObjectPersisted = true;
               lbNewObjectNotSaved.Visible = false;

               // Object changed so also update the tree.
               m_SelectedObject.Change(m_SikkerhedsniveauTidstabel.OID, m_SikkerhedsniveauTidstabel.ObjectName);
            }
            else
            {
               SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("UniLockDBRes  {0}", false, 2, dbRes), new object[] { });
               ShowPersistenceError(PersistenceInfo.PersistenceAction.Write, dbRes, m_SikkerhedsniveauTidstabel);
            }
         }
         else
         {
            ShowMessageBox(AdgangsEditorResources.ObjectSecurityTimetables_TidstabelMaxTreeMessage, UnilockResources.Global_UniLockNetTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
            dbRes = UniLockDBResult.Error;
         }
         return dbRes;
      }

      protected override void OnDelete(object sender, EventArgs eventArgs)
      {
         // The checks short-circuit in order: the confirmation is asked only when the operator may
         // delete. An unsaved object is never sent to the service.
         if (!CheckOperatorCanCreateOrDelete || !ConfirmDeleteObject() || !m_ObjectPersisted)
         {
            return;
         }

         UniLockDBResult dbRes = ULServiceClient.UniqueInstance.Data.DeleteFromEdit_SecurityTimetable(m_SikkerhedsniveauTidstabel.OID, SessionInfo);
         if (dbRes.IsOk)
         {
            // On success the base removes the node and moves the selection, using the OID of the
            // selected navigator object.
            PostDeleteObject(m_SelectedObject.OID);
         }
         else
         {
            SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("UniLockDBRes  {0}", false, 2, dbRes), new object[] { });
            ShowPersistenceError(PersistenceInfo.PersistenceAction.Remove, dbRes, m_SikkerhedsniveauTidstabel);
         }
      }

      protected override void OnPrintObject(object sender, EventArgs e)
      {
         // Opens the print dialog modally, without a taskbar entry.
         new ObjectPrintSaftylevelTimetables { ShowInTaskbar = false }.ShowDialog();
      }

      /// <summary>
      /// Closes child forms.
      /// </summary>
      protected override void CloseChildForms(object sender)
      {
         base.CloseChildForms(sender);

         // Advanced printform.
         ObjectPrintSaftylevelTimetables frmObjectPrint = Application.OpenForms
            .OfType<ObjectPrintSaftylevelTimetables>()
            .SingleOrDefault();

         frmObjectPrint?.Close();
         // The level-event dialog is closed only when it is currently open.
         m_EditLevelEvents?.Close();
      }

      /// <summary>
      /// Reacts to changes other windows report. It refreshes the dictionaries a type depends on,
      /// then repopulates the current object only if it exists and has no unsaved edits.
      /// </summary>
      internal override void ObjectHasChanged(ObjectChangedEvent changeType, UniLockObjectType objectType, long oid, string objectName)
      {
         base.ObjectHasChanged(changeType, objectType, oid, objectName);

         bool isEditObjectChanged = false;
         switch (objectType)
         {
            case UniLockObjectType.Adgang:
               isEditObjectChanged = IsEditObjectAvailableAndUnchanged;
               break;

            case UniLockObjectType.SpecialDayCalendar:
               // A changed calendar may alter names or period types, so the calendar dictionary is
               // fetched again before repopulating.
               ULServiceClient.UniqueInstance.Data.GetPersistedULOIDDictionary(out m_SpecialDayCalenderOIDDictionary, UniLockObjectType.SpecialDayCalendar);
               isEditObjectChanged = IsEditObjectAvailableAndUnchanged;
               break;

            case UniLockObjectType.DatoTid:
               // Date-time changes alter the shared periods, so they are reloaded and pushed into
               // all eight exception combos.
               LoadSharedPeriods();
               PopulateSharedExceptionCombos();
               isEditObjectChanged = IsEditObjectAvailableAndUnchanged;
               break;

            case UniLockObjectType.SikkerhedsniveauTidstabel:
               ULServiceClient.UniqueInstance.Data.GetPersistedULOIDDictionary(out m_SikkerhedsniveauTidstabellerOIDDictionary, UniLockObjectType.SikkerhedsniveauTidstabel);
               // Any timetable change refreshes the dictionary used for "use other" choices, but
               // the current object is reloaded only when the changed OID is its own.
               isEditObjectChanged = IsEditObjectAvailableAndUnchanged && oid == m_SikkerhedsniveauTidstabel.OID;
               break;
         }

         if (isEditObjectChanged)
         {
            // Reloads from the server, which also refreshes the used-by list and discards nothing,
            // since only clean objects reach this point.
            PopulateForEdit(m_SikkerhedsniveauTidstabel.OID, true, out UniLockDBResult populateResult);
         }
      }

      private bool IsEditObjectAvailableAndUnchanged => m_SikkerhedsniveauTidstabel != null && !IsDirty;

      /// <summary>
      /// Rebuilds the function choice list shared by all containers in three groups: 13 constant
      /// levels in a fixed order, one entry per period type of the current special-day calendar,
      /// then one entry per other stored timetable.
      /// </summary>
      private void PopulateStaticComboBoxWithExceptionFunction(bool persistSelection = false)
      {
         // The previous flag is restored at the end instead of being cleared, so a call made
         // during PopulateForEdit keeps that method's populating state.
         bool lastState = m_Populating;
         m_Populating = true;

         List<SecurityLevelType> levels = new List<SecurityLevelType>();
         levels.Add(SecurityLevelType.STsleep);
         levels.Add(SecurityLevelType.UniLESSsleep);
         levels.Add(SecurityLevelType.SimpleOnline);
         levels.Add(SecurityLevelType.STnormal);
         levels.Add(SecurityLevelType.UniLESSnormal);
         levels.Add(SecurityLevelType.SimpleShopOpenOnline);
         levels.Add(SecurityLevelType.STshopOpen);
         levels.Add(SecurityLevelType.UniLESSshopOpen);
         levels.Add(SecurityLevelType.SimpleCode1Online);
         levels.Add(SecurityLevelType.STcode1);
         levels.Add(SecurityLevelType.UniLESScode1);
         levels.Add(SecurityLevelType.Video);
         levels.Add(SecurityLevelType.Off);

         List<ComboBoxItemExceptionFunction> functions = new List<ComboBoxItemExceptionFunction>();
         foreach (SecurityLevelType level in levels)
         {
            functions.Add(
               new ComboBoxItemExceptionFunction(
                  ExceptionFunctionSecurityTimetable.ConstantLevel(level), GetSecurityLevelString(level)));
         }

         foreach (SpecialDayCalendarPeriodType type in m_SpecialDayCalendar.PeriodTypes)
         {
            functions.Add(new ComboBoxItemExceptionFunction(
                             ExceptionFunctionSecurityTimetable.UseSpecialDayCalendar(type.PeriodType),
                             AdgangsEditorResources.ObjectTimetables_UseSpecialday + type.ObjectName));
         }

         foreach (KeyValuePair<long, string> element in m_SikkerhedsniveauTidstabellerOIDDictionary.Elements)
         {
            // The edited timetable is left out so an exception cannot refer to its own timetable.
            // With no object loaded, every timetable is offered.
            if (m_SikkerhedsniveauTidstabel == null || element.Key != m_SikkerhedsniveauTidstabel.OID)
            {
               functions.Add(new ComboBoxItemExceptionFunction(
                                ExceptionFunctionSecurityTimetable.UseOtherSecurityTimetable(element.Key),
                                AdgangsEditorResources.ObjectSecurityTimetables_UseOther + element.Value));
            }
         }

         foreach (ExceptionContainer container in m_ExceptionContainers)
         {
            // persistSelection is passed to InitFunctions; the calendar handlers pass true when
            // the list is rebuilt during editing, and PopulateForEdit passes false.
            container.InitFunctions(functions, persistSelection);
         }

         m_Populating = lastState;
      }

      private string GetSecurityLevelString(SecurityLevelType securityLevel)
      {
         // The Danish prefix is a fixed literal placed before the combined level text.
         return @"Fast sikkerhedsniveau - " + ULLevelEventDescription.GetCombinedText(securityLevel);
      }

      /// <summary>
      /// Gives each container the shared period choices, again after date-time objects change.
      /// </summary>
      private void PopulateSharedExceptionCombos()
      {
         PopulateStaticComboBoxWithSharedException(exceptionContainer1);
         PopulateStaticComboBoxWithSharedException(exceptionContainer2);
         PopulateStaticComboBoxWithSharedException(exceptionContainer3);
         PopulateStaticComboBoxWithSharedException(exceptionContainer4);
         PopulateStaticComboBoxWithSharedException(exceptionContainer5);
         PopulateStaticComboBoxWithSharedException(exceptionContainer6);
         PopulateStaticComboBoxWithSharedException(exceptionContainer7);
         PopulateStaticComboBoxWithSharedException(exceptionContainer8);
      }


      /// <summary>
      /// Maps a 1-based exception number to its container. Numbers outside 1 to 8 give null and
      /// false, which callers use to skip them.
      /// </summary>
      protected override bool SelectExceptionContainer(int number, out ExceptionContainer ctrlContainer)

      {
         ctrlContainer = null;

         switch (number)
         {
            case 1:
               ctrlContainer = exceptionContainer1;
               break;
            case 2:
               ctrlContainer = exceptionContainer2;
               break;
            case 3:
               ctrlContainer = exceptionContainer3;
               break;
            case 4:
               ctrlContainer = exceptionContainer4;
               break;
            case 5:
               ctrlContainer = exceptionContainer5;
               break;
            case 6:
               ctrlContainer = exceptionContainer6;
               break;
            case 7:
               ctrlContainer = exceptionContainer7;
               break;
            case 8:
               ctrlContainer = exceptionContainer8;
               break;
         }

         return ctrlContainer != null;
      }

      /// <summary>
      /// Fetches oid dictionary for all objects from server.
      /// Each object has to load its oid dictionary in this method even if the it does not have a navigation control.
      /// </summary>
      protected override UniLockDBResult GetOidDictionary() => ULServiceClient.UniqueInstance.Data.GetPersistedULOIDDictionary(out m_OidDictionary, UniLockObjectType.SikkerhedsniveauTidstabel);

      /// <summary>
      /// Get the additional oidDictionaries.
      /// </summary>
      protected override UniLockDBResult LoadAdditionalOidDictionaries()
      {
         UniLockDBResult dbRes;

         // Load the base object dictionaries.
         if (!(dbRes = base.LoadAdditionalOidDictionaries()).IsOkOrEmptyResult)
         {
            return dbRes;
         }

         if (!(dbRes = ULServiceClient.UniqueInstance.Data.GetPersistedULOIDDictionary(out m_SikkerhedsniveauTidstabellerOIDDictionary, UniLockObjectType.SikkerhedsniveauTidstabel)).IsOkOrEmptyResult)
         {
            return dbRes;
         }

         if (!(dbRes = ULServiceClient.UniqueInstance.Data.GetPersistedULOIDDictionary(out m_SpecialDayCalenderOIDDictionary, UniLockObjectType.SpecialDayCalendar)).IsOkOrEmptyResult)
         {
            return dbRes;
         }

         if (!(dbRes = LoadSharedPeriods()).IsOk)
         {
            return dbRes;
         }

         return UniLockDBResult.OK;
      }

      /// <summary>
      /// Populates controls for edit.
      /// </summary>
      /// <param name="oid">Object id for the object to load.</param>
      /// <param name="fetchFromServer">Should the object be loaded from the server, or should an existing object be reloaded and populated.</param>
      /// <param name="dbRes">Outparameter with the result of the operation.</param>
      protected override bool PopulateForEdit(long oid, bool fetchFromServer, out UniLockDBResult dbRes)
      {
         dbRes = UniLockDBResult.None;
         bool success;
         try
         {
            Win32Window.SuspendDrawing(this);

            m_Populating = true;

            // The graph's buttons are reset only on a change of object, so reloading the same
            // timetable keeps them as they were.
            if (m_OID != oid)
            {
               m_OID = oid;
               securityLevelsControl1.ResetButtons();
            }

            // Loads data from the server when choosing another object.
            if (fetchFromServer && oid != 0)
            {
               dbRes = ULServiceClient.UniqueInstance.Data.LoadForEdit_SecurityLevelTimeTable(oid, out m_SikkerhedsniveauTidstabel);
               if (dbRes.IsOk)
               {
                  // Get objects that use the security object.
                  dbRes = ULServiceClient.UniqueInstance.Data.LoadSecurityTimetablesUsedBy(oid, out m_UsedByObjects);
               }

               // The lists are taken from the loaded object, so after this the fields and the
               // object share the same list instances.
               m_SikkerhedsniveauTidstabelSkift = m_SikkerhedsniveauTidstabel.SecurityLevels;
               m_TidstabelUndtagelser = m_SikkerhedsniveauTidstabel.SecurityTimetableExceptions;
               m_FictiveDaysActive = true;

               if (!dbRes.IsOk)
               {
                  SyvotoTrace.Tracer.TraceWarning("{0}::{1}  OID={2}  {3}", GetType().Name, MethodBase.GetCurrentMethod().Name, oid, dbRes.ToString());
               }

               m_ObjectPersisted = true;
            }

            // The calendar must be loaded first, because the function list and the graph's
            // special-day names both read m_SpecialDayCalendar.
            SetSpecialDayCalendar(m_SikkerhedsniveauTidstabel.UseSpecialDayCalendar, m_SikkerhedsniveauTidstabel.SpecialDayCalendarOid);
            PopulateStaticComboBoxesWithSpecialDayCalender(cbSpecialDayCalendar, m_SpecialDayCalenderOIDDictionary);

            // Remember to set the populating flag.
            PopulateStaticComboBoxWithExceptionFunction(false);
            // Each populate step runs even after an earlier one fails. The &= collects one overall
            // result without skipping steps.
            success = PopulateTimeStamps();
            success &= PopulateSikkerhedsniveauTidstabel();
            success &= PopulateUndtagelser();
            success &= PopulateBrugesAf();
            success &= PopulateNote();
            success &= PopulateSpecialDayCalendar();

            PopulateEditLevelEvents();

            // Enable specified controls depending on the view mode
            SetControlsEnablingSpecialDayCalendar();

            // The warning and the license jump button appear when fictive days are inactive or the
            // license lacks the exception-function right.
            bool specialDayFunctionAreInactive = !m_FictiveDaysActive || !ULLicense.Instance.CurrentRights.HasPermissionTo(LicenseRight.Undtagelsesfunktioner, false);
            labelSpecialdaysNotActive.Visible = specialDayFunctionAreInactive;
            ButtonJumpLicense.Visible = specialDayFunctionAreInactive;

            // Clear dbRes if not OK
            if (!success)
            {
               dbRes = UniLockDBResult.None;
            }

            // Filling controls counts as no edit, so the dirty flag is cleared after all controls
            // are set.
            IsDirty = false;


            // Take a snapshot of the current control state.
            for (int i = 1; i <= MaxExceptionCount; i++)
            {
               ExceptionContainer ctrlContainer;
               if (SelectExceptionContainer(i, out ctrlContainer))
               {
                  ctrlContainer.SaveInitialState();
               }
            }
         }

         catch (Exception e)
         {
            SyvotoTrace.Tracer.TraceError("{0}::{1}  Exception  {2}", GetType().Name, MethodBase.GetCurrentMethod().Name, e.ToString());
            success = false;
         }

         finally
         {
            // Runs even after an exception, so drawing always resumes and the populating flag is
            // cleared. The images are then computed from the final container state.
            Win32Window.ResumeDrawing(this);
            m_Populating = false;
            CalculateAndSetExceptionImages();
         }
         this.ResumeLayout();
         return success;
      }

      /// <summary>
      /// Populates the tidstabel fields.
      /// </summary>
      private bool PopulateSikkerhedsniveauTidstabel()
      {
         // Update the Exceptions in the SecurityLevelsControl.
         List<TimetableException> exceptionsClone = CreateUndtagelsesListClone(m_TidstabelUndtagelser);
         exceptionsClone.RemoveAll(IsNotActive);
         CompactUndtagelsesList(exceptionsClone);
         securityLevelsControl1.SetExceptionPeriods(exceptionsClone);

         securityLevelsControl1.SetSecurityLevelPeriods(m_SikkerhedsniveauTidstabelSkift);

         // Update the Period names in the SecurityLevelsControl.
         UpdateSecurityTimetableControl();
         return true;
      }

      private void UpdateSecurityTimetableControl()
      {
         securityLevelsControl1.SetSpecialDayPeriods(m_SpecialDayCalendar.Periods);
         // Names are applied only when the calendar has at least 13 period types. Only types
         // SpecialDayA to SpecialDayF are mapped; any other type is passed over.
         if (m_SpecialDayCalendar.PeriodTypes.Count >= 13)
         {
            foreach (SpecialDayCalendarPeriodType type in m_SpecialDayCalendar.PeriodTypes)
            {
               switch (type.PeriodType)
               {
                  case CalendarPeriodType.SpecialDayA:
                     securityLevelsControl1.NameSpecialDayA = type.ObjectName;
                     break;
                  case CalendarPeriodType.SpecialDayB:
                     securityLevelsControl1.NameSpecialDayB = type.ObjectName;
                     break;
                  case CalendarPeriodType.SpecialDayC:
                     securityLevelsControl1.NameSpecialDayC = type.ObjectName;
                     break;
                  case CalendarPeriodType.SpecialDayD:
                     securityLevelsControl1.NameSpecialDayD = type.ObjectName;
                     break;
                  case CalendarPeriodType.SpecialDayE:
                     securityLevelsControl1.NameSpecialDayE = type.ObjectName;
                     break;
                  case CalendarPeriodType.SpecialDayF:
                     securityLevelsControl1.NameSpecialDayF = type.ObjectName;
                     break;
                  default:
                     break;
               }
            }
         }
      }

      private bool PopulateSpecialDayCalendar()
      {
         // Both controls are set from the loaded object; the m_Populating flag set by
         // PopulateForEdit keeps their change handlers from reloading the calendar.
         cbUseSpecialDayCalendar.Populate(m_SikkerhedsniveauTidstabel.UseSpecialDayCalendar);

         // Populate object ComboBox from Function property
         cbSpecialDayCalendar.Populate(ComboBoxItemData<long>.GetDataMatch(m_SikkerhedsniveauTidstabel.SpecialDayCalendarOid));
         // Moves the combo's focus to the entry whose OID matches the stored calendar.
         SetFocusInUlComboBox(m_SikkerhedsniveauTidstabel.SpecialDayCalendarOid, cbSpecialDayCalendar);

         return true;
      }

      /// <summary>
      /// Populates "Bruges af" controls.
      /// </summary>
      private bool PopulateBrugesAf()
      {
         bool result = true;

         try
         {
            // The grid selection is saved before the rows are rebuilt and restored afterwards, so
            // the same user stays selected after a refresh.
            GridSelectionMemory memory = GridSelectionMemory.SaveSelection(UsedByList);

            UsedByList.RemoveAllRows();
            // Rows for access objects and for other timetables that use this one are added in that
            // order.
            PopulateUsedByFromList(m_UsedByObjects, UsedByList, UniLockObjectType.Adgang);
            PopulateUsedByFromList(m_UsedByObjects, UsedByList, UniLockObjectType.SikkerhedsniveauTidstabel);

            // The jump button is updated for the new rows, since rebuilding can leave nothing
            // selected.
            UpdateJumpButtonIconAndState(UsedByList, button_SikkerhedsniveauTidstabeller_BrugesAf01);

            memory.RestoreSelection();
         }

         catch (Exception e)
         {
            SyvotoTrace.Tracer.TraceError("{0}::{1}  Exception  {2}", GetType().Name, MethodBase.GetCurrentMethod().Name, e.ToString());
            result = false;
         }

         return result;
      }

      /// <summary>
      /// Populates "Notat" control.
      /// </summary>
      private bool PopulateNote()
      {
         bool result = true;
         try
         {
            // The note goes into both Text and Tag of the note box in one chained assignment.
            textBox_SikkerhedsniveauTidstabeller_Note1.Tag
               = textBox_SikkerhedsniveauTidstabeller_Note1.Text = m_SikkerhedsniveauTidstabel.Note;
         }
         catch (Exception e)
         {
            SyvotoTrace.Tracer.TraceError("{0}::{1}  Exception  {2}", GetType().Name, MethodBase.GetCurrentMethod().Name, e.ToString());
            result = false;
         }

         return result;
      }

      /// <summary>
      /// Gets the object to edit.
      /// </summary>
      /// <returns>Edit object.</returns>
      protected override IdbBaseTypeDOM GetObjectToEdit() => m_SikkerhedsniveauTidstabel;

      /// <summary>
      /// Collects data for "Sikkerhedsniveau Tidstabel".
      /// </summary>
      private bool CollectSikkerhedsniveauTidstabel()
      {
         // Copies the name, the calendar checkbox and combo, and the graph's level periods into
         // the object and fields. It always returns true.
         m_SikkerhedsniveauTidstabel.ObjectName = tbObjectName.Text;
         m_SikkerhedsniveauTidstabel.UseSpecialDayCalendar = cbUseSpecialDayCalendar.Checked;
         m_SikkerhedsniveauTidstabel.SpecialDayCalendarOid = ((ComboBoxItemOid) cbSpecialDayCalendar.SelectedItem).Data;
         m_SikkerhedsniveauTidstabelSkift = securityLevelsControl1.GetSecurityLevelPeriods();

         return true;
      }

      /// <summary>
      /// Collects data for "Sikkerhedsniveau Tidstabel Undtagelse #".
      /// </summary>
      private bool CollectSikkerhedsniveauTidstabelUndtagelser(out List<byte> exceptionErrors)
      {
         // Clear also empties the list the edited object holds, since PopulateForEdit shares it;
         // the snapshot then supplies a new list, which OnAccept attaches again after validation.
         m_TidstabelUndtagelser.Clear();
         return CreateUndtagelsesSnapShot(out m_TidstabelUndtagelser, out exceptionErrors);
      }

      /// <summary>
      /// Collects data for the "Notat" control.
      /// </summary>
      private bool CollectNote()
      {
         m_SikkerhedsniveauTidstabel.Note = textBox_SikkerhedsniveauTidstabeller_Note1.Text;
         return true;
      }

      #region Change and check method

      /// <summary>
      /// Check on controls that do not use the base control class.
      /// </summary>
      /// <returns>True if some control values have changed.</returns>
      protected override bool DirtyCheck_OtherControls()
      {
         bool isDirty = false;

         // Single | operators evaluate every container's HasObjectChanged and the graph check, so
         // each one runs on every dirty check.
         return isDirty | securityLevelsControl1.IsTableDirty()
                | exceptionContainer1.HasObjectChanged() | exceptionContainer2.HasObjectChanged()
                | exceptionContainer3.HasObjectChanged() | exceptionContainer4.HasObjectChanged()
                | exceptionContainer5.HasObjectChanged() | exceptionContainer6.HasObjectChanged()
                | exceptionContainer7.HasObjectChanged() | exceptionContainer8.HasObjectChanged();
      }

      /// <summary>
      /// Predicate used with RemoveAll to drop inactive exceptions before they are drawn in the
      /// graph.
      /// </summary>
      private static bool IsNotActive(TimetableException exception) => !exception.Active;

      /// <summary>
      /// Any level-period edit in the graph starts a dirty check.
      /// </summary>
      private void SecurityLevelsControl1SlChanged(SecurityLevelDataChangedEventArgs T)
      {
         OnDirtyCheck(null, EventArgs.Empty);
      }

      #endregion

      #region Tabpages and tabcontrol management

      /// <summary>
      /// TabControl selecting
      /// </summary>
      private void TabControlSikkerhedsniveauTidstabeller1Selecting(object sender, TabControlCancelEventArgs tabControlArgs)
      {
         // Only interested in event on tabpage Tidstabeller 1.
         if (tabControlArgs.TabPageIndex != 0)
         {
            return;
         }

         // While controls are being filled the graph gets its exceptions from PopulateForEdit, so
         // the snapshot here is skipped.
         if (m_Populating)
         {
            return;
         }

         // Builds exceptions from the containers' current, unsaved values so the Perioder graph
         // reflects edits on the exception tab. The validation errors are ignored here.
         CreateUndtagelsesSnapShot(out List<TimetableException> undtagelser, out List<byte> exceptionErrors);

         undtagelser.RemoveAll(IsNotActive);
         CompactUndtagelsesList(undtagelser);
         securityLevelsControl1.SetExceptionPeriods(undtagelser);
      }

      /// <summary>
      /// Button click for jumping to object.
      /// </summary>
      private void ButtonSikkerhedsniveauTidstabellerBrugesAf01Click(object sender, EventArgs eventArgs)
      {
         // Jumps to the access object selected in the used-by grid.
         JumpToSelectedObject(UsedByList, UniLockObjectType.Adgang);
      }


      protected override void SetTabControlStatus()
      {
         // Accesses the value at run-time so also the access rights for the
         // current operator are used in this method.
         //
         // Sikkerhedsniveauets tabs as following,
         //  [0] = "Perioder"
         //  [1] = "Undtagelser"
         //  [2] = "Specialdagskalender"
         //  [3] = "Bruges af"
         //  [4] = "Notat"
         SetTabControlStatus(tabControl_SikkerhedsniveauTidstabeller1);
      }

      private void OnJumpLicenseClicked(object sender, EventArgs eventArgs)
      {
         // Opens the license window, reached from the notice that exception functions are
         // inactive.
         ShowObjectWindow(UniLockObjectType.ULLicense);
      }

      #endregion

      private void UiOnJumpSpecialDayCalendar(object sender, EventArgs eventArgs)
      {
         // Opens the calendar currently selected in the combo box.
         JumpToSelectedObject(cbSpecialDayCalendar, UniLockObjectType.SpecialDayCalendar);
      }

      private void Button_ShowEditForm_Click(object sender, EventArgs e)
      {
         try
         {
            // The field holds the form while it is open so PopulateEditLevelEvents can fill it.
            // The finally block unsubscribes and clears the field when the modal dialog closes,
            // including after an exception.
            m_EditLevelEvents = new Form_LevelEvent();
            m_EditLevelEvents.SendEvents += OnSendEvents;
            PopulateEditLevelEvents();
            m_EditLevelEvents.ShowDialog();
         }
         finally
         {
            m_EditLevelEvents.SendEvents -= OnSendEvents;
            m_EditLevelEvents = null;
         }

      }

      /// <summary>
      /// This method fills the list of Custom Level Events into the the edit form for these.
      /// </summary>
      private void PopulateEditLevelEvents()
      {
         // Without a calendar object the form gets an empty list of period types.
         List<SpecialDayCalendarPeriodType> specialDayCalenderPeriodTypes = m_SpecialDayCalendar != null
            ? m_SpecialDayCalendar.PeriodTypes
            : new List<SpecialDayCalendarPeriodType>();
         // Does nothing unless the dialog is open, so PopulateForEdit can call this at any time.
         m_EditLevelEvents?.Populate(
            specialDayCalenderPeriodTypes,
            securityLevelsControl1.GetLevelEvents(),
            32);
      }

      /// <summary>
      /// Send the Custom Level Events to the current security timetable
      /// </summary>
      /// <param name="events">The events send from the form for Custom Level Events</param>
      private void OnSendEvents(List<ULLevelEvent> events)
      {
         // Events sent from the dialog replace the graph's level events; the graph's change event
         // then marks the object dirty.
         securityLevelsControl1.SetLevelEvents(events);
      }

      private void UsedByList_SelectedRowsChanged(object sender, EventArgs e)
      {
         // Enables the button if any rows are selected.
         UpdateJumpButtonIconAndState(UsedByList, button_SikkerhedsniveauTidstabeller_BrugesAf01);
      }

      protected override void PostDeleteObject(long deletedOid, bool selectNext = true)
      {
         // base method will move to the next object in the tree.
         base.PostDeleteObject(deletedOid, selectNext);

         // if the tree is empty, we we must clear all fields else it will fail in
         // OnAccept because sgObjectName is empty.
         if (NumberOfObjects(m_FocusedNavigationCtrl) == 0)
         {
            m_SikkerhedsniveauTidstabel.ObjectName = string.Empty;
         }
      }

      private void UiOnTabPageSizeChanged(object sender, EventArgs e)
      {
         // Only a size change of the used-by tab resizes the grid; the other tabs raise no resize
         // here.
         if (Equals(sender, tabPage_Tidstabeller3))
         {
            ResizeBaseControlGridView(p_UsedBy, GetSplitContainerWidthGridView(sc_UsedBy));
         }
      }

      private void UiOnSplitterMoved(object sender, SplitterEventArgs e)
      {
         // The grid width follows the splitter so the used-by list fills its panel.
         ResizeBaseControlGridView(p_UsedBy, GetSplitContainerWidthGridView(sc_UsedBy));
      }
      private void UiOnMinimumSizeChanged(object sender, MinimumSizeEventArgs e)
      {
         // Passes the grid's minimum-size change to the shared base handler.
         UiOnMinimumSizeChangedBase(sender, e);
      }
      
      #region SpecialDayCalendar

      /// <summary>
      /// Toggling the calendar reloads it or falls back to the default period types, then updates
      /// enabling, graph names and the function list in that order, because the later steps read
      /// the loaded calendar.
      /// </summary>
      private void UiOnUseSpecialDayCalendarCheckedChanged(object sender, EventArgs e)
      {
         if (m_Populating)
         {
            return;
         }

         SetSpecialDayCalendar(cbUseSpecialDayCalendar.Checked, ((ComboBoxItemOid)cbSpecialDayCalendar.SelectedItem).Data);
         SetControlsEnablingSpecialDayCalendar();
         UpdateSecurityTimetableControl();
         // The rebuild keeps the current selection in each container, because the user is editing
         // and has not saved yet.
         PopulateStaticComboBoxWithExceptionFunction(true);
      }

      /// <summary>
      /// Choosing another calendar runs the same sequence as the checkbox, reading the state of
      /// both controls.
      /// </summary>
      private void UiOnSpecialDayCalendarChanged(object sender, EventArgs e)
      {
         if (m_Populating)
         {
            return;
         }

         SetSpecialDayCalendar(cbUseSpecialDayCalendar.Checked, ((ComboBoxItemOid)cbSpecialDayCalendar.SelectedItem).Data);
         SetControlsEnablingSpecialDayCalendar();
         UpdateSecurityTimetableControl();
         PopulateStaticComboBoxWithExceptionFunction(true);
      }

      private void SetControlsEnablingSpecialDayCalendar()
      {
         // The combo and its jump button are usable only while the calendar checkbox is ticked.
         bJumpSpecialdayCalendar.Enabled = cbSpecialDayCalendar.Enabled = cbUseSpecialDayCalendar.Checked;
      }

      private void SetSpecialDayCalendar(bool useSpecialDayCalendar, long specialDayCalendarOid)
      {
         // A calendar is loaded only when it is in use and an OID is chosen. Otherwise a local
         // calendar with the default period types is used, so the function list and the graph
         // still have types to work with.
         if (useSpecialDayCalendar && specialDayCalendarOid != 0)
         {
            ULServiceClient.UniqueInstance.Data.LoadForEdit_SpecialdagsKalender(specialDayCalendarOid, out m_SpecialDayCalendar);
         }
         else
         {
            m_SpecialDayCalendar = new SpecialDayCalendar { PeriodTypes = SpecialDayCalendarsUtils.GetDefaultPeriodTypes() };
         }
      }
      #endregion

      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         // Designer components are disposed only on an explicit dispose, not from the finalizer
         // path.
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      #region Komponent Designer genererede kode

      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         this.components = new System.ComponentModel.Container();
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ObjectSecurityTimetables));
         this.tabControl_SikkerhedsniveauTidstabeller1 = new System.Windows.Forms.TabControl();
         this.tabPage_Tidstabeller1 = new Syvoto.UniLock.Common.UnilockControls.UniLockTabPage(this.components);
         this.groupBox1 = new System.Windows.Forms.GroupBox();
         this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
         this.securityLevelsControl1 = new Syvoto.UniLock.Common.UnilockControls.SecurityLevelTimeTableControl.SecurityLevelsControl();
         this.Button_ShowEditForm = new System.Windows.Forms.Button();
         this.tabPage_Tidstabeller2 = new Syvoto.UniLock.Common.UnilockControls.UniLockTabPage(this.components);
         this.arpExceptions = new Syvoto.UniLock.Common.UnilockControls.AccessRestrictable.AccessRestrictablePanel();
         this.tlp_Exceptions = new System.Windows.Forms.TableLayoutPanel();
         this.ExceptionsLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
         this.exceptionContainer1 = new Syvoto.UniLock.Common.UnilockControls.Exceptions.ExceptionContainer();
         this.exceptionContainer2 = new Syvoto.UniLock.Common.UnilockControls.Exceptions.ExceptionContainer();
         this.exceptionContainer3 = new Syvoto.UniLock.Common.UnilockControls.Exceptions.ExceptionContainer();
         this.exceptionContainer4 = new Syvoto.UniLock.Common.UnilockControls.Exceptions.ExceptionContainer();
         this.exceptionContainer5 = new Syvoto.UniLock.Common.UnilockControls.Exceptions.ExceptionContainer();
         this.exceptionContainer6 = new Syvoto.UniLock.Common.UnilockControls.Exceptions.ExceptionContainer();
         this.exceptionContainer7 = new Syvoto.UniLock.Common.UnilockControls.Exceptions.ExceptionContainer();
         this.exceptionContainer8 = new Syvoto.UniLock.Common.UnilockControls.Exceptions.ExceptionContainer();
         this.label2 = new System.Windows.Forms.Label();
         this.ButtonJumpLicense = new System.Windows.Forms.Button();
         this.labelSpecialdaysNotActive = new System.Windows.Forms.Label();
         this.tpSpecialDayCalendar = new Syvoto.UniLock.Common.UnilockControls.UniLockTabPage(this.components);
         this.arpSpecialDayCalendar = new Syvoto.UniLock.Common.UnilockControls.AccessRestrictable.AccessRestrictablePanel();
         this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
         this.gbSpecialDayCalendar = new System.Windows.Forms.GroupBox();
         this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
         this.bJumpSpecialdayCalendar = new System.Windows.Forms.Button();
         this.label_SecurityLevelTimetable_SpecialDayCalender2 = new System.Windows.Forms.Label();
         this.cbUseSpecialDayCalendar = new System.Windows.Forms.CheckBox();
         this.cbSpecialDayCalendar = new Syvoto.UniLock.Common.UnilockControls.UniLockComboBox(this.components);
         this.label_SecurityLevelTimetable_SpecialDayCalender = new System.Windows.Forms.Label();
         this.tabPage_Tidstabeller3 = new Syvoto.UniLock.Common.UnilockControls.UniLockTabPage(this.components);
         this.arpUsedBy = new Syvoto.UniLock.Common.UnilockControls.AccessRestrictable.AccessRestrictablePanel();
         this.p_UsedBy = new System.Windows.Forms.Panel();
         this.sc_UsedBy = new System.Windows.Forms.SplitContainer();
         this.tlp_UsedBy = new System.Windows.Forms.TableLayoutPanel();
         this.UsedByList = new Syvoto.UniLock.Common.UnilockControls.XceedGrid.ULXceedGrid(this.components);
         this.dataRowTemplate1 = new Xceed.Grid.DataRow();
         this.groupByRow1 = new Xceed.Grid.GroupByRow();
         this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
         this.label_SikkerhedsniveauTidstabeller_BrugesAf01 = new System.Windows.Forms.Label();
         this.button_SikkerhedsniveauTidstabeller_BrugesAf01 = new System.Windows.Forms.Button();
         this.tabPage_Tidstabeller4 = new Syvoto.UniLock.Common.UnilockControls.UniLockTabPage(this.components);
         this.textBox_SikkerhedsniveauTidstabeller_Note1 = new System.Windows.Forms.TextBox();
         ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
         this.splitContainer1.Panel1.SuspendLayout();
         this.splitContainer1.Panel2.SuspendLayout();
         this.splitContainer1.SuspendLayout();
         this.tpObjectListAll.SuspendLayout();
         this.tpObjectTreeAll.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
         this.splitContainer2.Panel1.SuspendLayout();
         this.splitContainer2.Panel2.SuspendLayout();
         this.splitContainer2.SuspendLayout();
         this.tabControl_Base1.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.ObjectListAll)).BeginInit();
         this.tabControl_SikkerhedsniveauTidstabeller1.SuspendLayout();
         this.tabPage_Tidstabeller1.SuspendLayout();
         this.groupBox1.SuspendLayout();
         this.tableLayoutPanel1.SuspendLayout();
         this.tabPage_Tidstabeller2.SuspendLayout();
         this.arpExceptions.ClientArea.SuspendLayout();
         this.tlp_Exceptions.SuspendLayout();
         this.ExceptionsLayoutPanel.SuspendLayout();
         this.tpSpecialDayCalendar.SuspendLayout();
         this.arpSpecialDayCalendar.ClientArea.SuspendLayout();
         this.tableLayoutPanel3.SuspendLayout();
         this.gbSpecialDayCalendar.SuspendLayout();
         this.tableLayoutPanel2.SuspendLayout();
         this.tabPage_Tidstabeller3.SuspendLayout();
         this.arpUsedBy.ClientArea.SuspendLayout();
         this.p_UsedBy.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.sc_UsedBy)).BeginInit();
         this.sc_UsedBy.Panel1.SuspendLayout();
         this.sc_UsedBy.SuspendLayout();
         this.tlp_UsedBy.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.UsedByList)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
         this.tabPage_Tidstabeller4.SuspendLayout();
         this.SuspendLayout();
         // 
         // toolStripPanel_Top
         // 
         this.toolStripPanel_Top.Size = new System.Drawing.Size(984, 25);
         // 
         // toolStripPanel_Buttom
         // 
         this.toolStripPanel_Buttom.Location = new System.Drawing.Point(0, 540);
         this.toolStripPanel_Buttom.Size = new System.Drawing.Size(984, 22);
         // 
         // splitContainer1
         // 
         this.splitContainer1.Size = new System.Drawing.Size(984, 515);
         this.splitContainer1.SplitterDistance = 150;
         // 
         // tpObjectListAll
         // 
         this.tpObjectListAll.Size = new System.Drawing.Size(142, 489);
         // 
         // tpObjectTreeAll
         // 
         this.tpObjectTreeAll.Size = new System.Drawing.Size(142, 393);
         // 
         // ObjectTreeAll
         // 
         this.ObjectTreeAll.Size = new System.Drawing.Size(136, 387);
         // 
         // tbObjectName
         // 
         this.tbObjectName.TabIndex = 1;
         // 
         // splitContainer2
         // 
         this.splitContainer2.Panel2.Controls.Add(this.tabControl_SikkerhedsniveauTidstabeller1);
         this.splitContainer2.Size = new System.Drawing.Size(829, 515);
         // 
         // tabControl_Base1
         // 
         this.tabControl_Base1.Size = new System.Drawing.Size(150, 515);
         // 
         // ObjectListAll
         // 
         this.ObjectListAll.FixedColumnSplitter.Visible = false;
         this.ObjectListAll.RowSelectorPane.AllowRowResize = false;
         this.ObjectListAll.RowSelectorPane.Visible = false;
         this.ObjectListAll.Size = new System.Drawing.Size(136, 483);
         // 
         // tabControl_SikkerhedsniveauTidstabeller1
         // 
         this.tabControl_SikkerhedsniveauTidstabeller1.Controls.Add(this.tabPage_Tidstabeller1);
         this.tabControl_SikkerhedsniveauTidstabeller1.Controls.Add(this.tabPage_Tidstabeller2);
         this.tabControl_SikkerhedsniveauTidstabeller1.Controls.Add(this.tpSpecialDayCalendar);
         this.tabControl_SikkerhedsniveauTidstabeller1.Controls.Add(this.tabPage_Tidstabeller3);
         this.tabControl_SikkerhedsniveauTidstabeller1.Controls.Add(this.tabPage_Tidstabeller4);
         this.tabControl_SikkerhedsniveauTidstabeller1.Dock = System.Windows.Forms.DockStyle.Fill;
         this.tabControl_SikkerhedsniveauTidstabeller1.HotTrack = true;
         this.tabControl_SikkerhedsniveauTidstabeller1.Location = new System.Drawing.Point(0, 0);
         this.tabControl_SikkerhedsniveauTidstabeller1.Name = "tabControl_SikkerhedsniveauTidstabeller1";
         this.tabControl_SikkerhedsniveauTidstabeller1.SelectedIndex = 0;
         this.tabControl_SikkerhedsniveauTidstabeller1.Size = new System.Drawing.Size(829, 481);
         this.tabControl_SikkerhedsniveauTidstabeller1.TabIndex = 2;
         this.tabControl_SikkerhedsniveauTidstabeller1.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.TabControlSikkerhedsniveauTidstabeller1Selecting);
         // 
         // tabPage_Tidstabeller1
         // 
         this.tabPage_Tidstabeller1.AutoScroll = true;
         this.tabPage_Tidstabeller1.BackColor = System.Drawing.Color.Transparent;
         this.tabPage_Tidstabeller1.Controls.Add(this.groupBox1);
         this.tabPage_Tidstabeller1.Location = new System.Drawing.Point(4, 22);
         this.tabPage_Tidstabeller1.Name = "tabPage_Tidstabeller1";
         this.tabPage_Tidstabeller1.ObjectType = Syvoto.UniLock.Common.Types.DataContracts.Enums.UniLockObjectType.SikkerhedsniveauTidstabel_Perioder;
         this.tabPage_Tidstabeller1.Padding = new System.Windows.Forms.Padding(3);
         this.tabPage_Tidstabeller1.Size = new System.Drawing.Size(821, 455);
         this.tabPage_Tidstabeller1.TabIndex = 0;
         this.tabPage_Tidstabeller1.Text = "Perioder";
         this.tabPage_Tidstabeller1.UseVisualStyleBackColor = true;
         // 
         // groupBox1
         // 
         this.groupBox1.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right);
         this.groupBox1.Controls.Add(this.tableLayoutPanel1);
         this.groupBox1.Location = new System.Drawing.Point(0, 17);
         this.groupBox1.Name = "groupBox1";
         this.groupBox1.Size = new System.Drawing.Size(815, 438);
         this.groupBox1.TabIndex = 1;
         this.groupBox1.TabStop = false;
         // 
         // tableLayoutPanel1
         // 
         this.tableLayoutPanel1.ColumnCount = 2;
         this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
         this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
         this.tableLayoutPanel1.Controls.Add(this.securityLevelsControl1, 0, 0);
         this.tableLayoutPanel1.Controls.Add(this.Button_ShowEditForm, 1, 0);
         this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
         this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 16);
         this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
         this.tableLayoutPanel1.Name = "tableLayoutPanel1";
         this.tableLayoutPanel1.RowCount = 1;
         this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
         this.tableLayoutPanel1.Size = new System.Drawing.Size(809, 419);
         this.tableLayoutPanel1.TabIndex = 1;
         // 
         // securityLevelsControl1
         // 
         this.securityLevelsControl1.AutoSize = true;
         this.securityLevelsControl1.BackColor = System.Drawing.SystemColors.ControlLightLight;
         this.securityLevelsControl1.Dock = System.Windows.Forms.DockStyle.Fill;
         this.securityLevelsControl1.Location = new System.Drawing.Point(3, 3);
         this.securityLevelsControl1.Name = "securityLevelsControl1";
         this.securityLevelsControl1.Size = new System.Drawing.Size(769, 413);
         this.securityLevelsControl1.TabIndex = 0;
         this.securityLevelsControl1.Tag = "Dummyvalue - if null, the control is not dirtychecked";
         this.securityLevelsControl1.SecurityLevelsChanged += new GenericEventHandler<Syvoto.UniLock.Common.UnilockControls.SecurityLevelTimeTableControl.SecurityLevelDataChangedEventArgs>(this.SecurityLevelsControl1SlChanged);
         // 
         // Button_ShowEditForm
         // 
         this.Button_ShowEditForm.Image = global::Syvoto.UniLock.AdgangsEditor.Properties.Resources.Pencil_16n_Blue;
         this.Button_ShowEditForm.Location = new System.Drawing.Point(778, 3);
         this.Button_ShowEditForm.Name = "Button_ShowEditForm";
         this.Button_ShowEditForm.Size = new System.Drawing.Size(28, 23);
         this.Button_ShowEditForm.TabIndex = 0;
         this.Button_ShowEditForm.UseVisualStyleBackColor = true;
         this.Button_ShowEditForm.Click += new System.EventHandler(this.Button_ShowEditForm_Click);
         // 
         // tabPage_Tidstabeller2
         // 
         this.tabPage_Tidstabeller2.AutoScroll = true;
         this.tabPage_Tidstabeller2.BackColor = System.Drawing.Color.Transparent;
         this.tabPage_Tidstabeller2.Controls.Add(this.arpExceptions);
         this.tabPage_Tidstabeller2.Location = new System.Drawing.Point(4, 22);
         this.tabPage_Tidstabeller2.Name = "tabPage_Tidstabeller2";
         this.tabPage_Tidstabeller2.ObjectType = Syvoto.UniLock.Common.Types.DataContracts.Enums.UniLockObjectType.DatoTid;
         this.tabPage_Tidstabeller2.Padding = new System.Windows.Forms.Padding(3, 1, 3, 3);
         this.tabPage_Tidstabeller2.Size = new System.Drawing.Size(821, 455);
         this.tabPage_Tidstabeller2.TabIndex = 1;
         this.tabPage_Tidstabeller2.Text = "Undtagelser";
         this.tabPage_Tidstabeller2.UseVisualStyleBackColor = true;
         // 
         // arpExceptions
         // 
         // 
         // arpExceptions.ClientArea
         // 
         this.arpExceptions.ClientArea.AutoSize = true;
         this.arpExceptions.ClientArea.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
         this.arpExceptions.ClientArea.Controls.Add(this.tlp_Exceptions);
         this.arpExceptions.ClientArea.Dock = System.Windows.Forms.DockStyle.Fill;
         this.arpExceptions.ClientArea.Location = new System.Drawing.Point(0, 0);
         this.arpExceptions.ClientArea.Margin = new System.Windows.Forms.Padding(0);
         this.arpExceptions.ClientArea.Name = "ClientArea";
         this.arpExceptions.ClientArea.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
         this.arpExceptions.ClientArea.Size = new System.Drawing.Size(815, 451);
         this.arpExceptions.ClientArea.TabIndex = 0;
         this.arpExceptions.ClientAreaAutoScroll = false;
         this.arpExceptions.ClientAreaAutoSize = true;
         this.arpExceptions.ClientAreaAutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
         this.arpExceptions.Dock = System.Windows.Forms.DockStyle.Fill;
         this.arpExceptions.LicenseMessage = null;
         this.arpExceptions.Location = new System.Drawing.Point(3, 1);
         this.arpExceptions.MessageTextColor = System.Drawing.SystemColors.ControlText;
         this.arpExceptions.Name = "arpExceptions";
         this.arpExceptions.Size = new System.Drawing.Size(815, 451);
         this.arpExceptions.TabIndex = 39;
         this.arpExceptions.WindowManager = null;
         // 
         // tlp_Exceptions
         // 
         this.tlp_Exceptions.AutoSize = true;
         this.tlp_Exceptions.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
         this.tlp_Exceptions.ColumnCount = 3;
         this.tlp_Exceptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
         this.tlp_Exceptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
         this.tlp_Exceptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
         this.tlp_Exceptions.Controls.Add(this.ExceptionsLayoutPanel, 0, 2);
         this.tlp_Exceptions.Controls.Add(this.label2, 0, 0);
         this.tlp_Exceptions.Controls.Add(this.ButtonJumpLicense, 1, 1);
         this.tlp_Exceptions.Controls.Add(this.labelSpecialdaysNotActive, 0, 1);
         this.tlp_Exceptions.Dock = System.Windows.Forms.DockStyle.Fill;
         this.tlp_Exceptions.Location = new System.Drawing.Point(0, 10);
         this.tlp_Exceptions.Name = "tlp_Exceptions";
         this.tlp_Exceptions.RowCount = 3;
         this.tlp_Exceptions.RowStyles.Add(new System.Windows.Forms.RowStyle());
         this.tlp_Exceptions.RowStyles.Add(new System.Windows.Forms.RowStyle());
         this.tlp_Exceptions.RowStyles.Add(new System.Windows.Forms.RowStyle());
         this.tlp_Exceptions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
         this.tlp_Exceptions.Size = new System.Drawing.Size(815, 441);
         this.tlp_Exceptions.TabIndex = 41;
         // 
         // ExceptionsLayoutPanel
         // 
         this.ExceptionsLayoutPanel.AutoScroll = true;
         this.ExceptionsLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
         this.ExceptionsLayoutPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
         this.tlp_Exceptions.SetColumnSpan(this.ExceptionsLayoutPanel, 2);
         this.ExceptionsLayoutPanel.Controls.Add(this.exceptionContainer1);
         this.ExceptionsLayoutPanel.Controls.Add(this.exceptionContainer2);
         this.ExceptionsLayoutPanel.Controls.Add(this.exceptionContainer3);
         this.ExceptionsLayoutPanel.Controls.Add(this.exceptionContainer4);
         this.ExceptionsLayoutPanel.Controls.Add(this.exceptionContainer5);
         this.ExceptionsLayoutPanel.Controls.Add(this.exceptionContainer6);
         this.ExceptionsLayoutPanel.Controls.Add(this.exceptionContainer7);
         this.ExceptionsLayoutPanel.Controls.Add(this.exceptionContainer8);
         this.ExceptionsLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
         this.ExceptionsLayoutPanel.Location = new System.Drawing.Point(3, 82);
         this.ExceptionsLayoutPanel.Name = "ExceptionsLayoutPanel";
         this.ExceptionsLayoutPanel.Size = new System.Drawing.Size(642, 362);
         this.ExceptionsLayoutPanel.TabIndex = 43;
         // 
         // exceptionContainer1
         // 
         this.exceptionContainer1.AutoSize = true;
         this.exceptionContainer1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
         this.exceptionContainer1.DefaultFunction = null;
         this.exceptionContainer1.ExceptionNumber = 1;
         this.exceptionContainer1.Location = new System.Drawing.Point(3, 3);
         this.exceptionContainer1.Name = "exceptionContainer1";
         this.exceptionContainer1.Size = new System.Drawing.Size(612, 128);
         this.exceptionContainer1.TabIndex = 0;
         // 
         // exceptionContainer2
         // 
         this.exceptionContainer2.AutoSize = true;
         this.exceptionContainer2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
         this.exceptionContainer2.DefaultFunction = null;
         this.exceptionContainer2.ExceptionNumber = 2;
         this.exceptionContainer2.Location = new System.Drawing.Point(3, 137);
         this.exceptionContainer2.Name = "exceptionContainer2";
         this.exceptionContainer2.Size = new System.Drawing.Size(612, 128);
         this.exceptionContainer2.TabIndex = 1;
         // 
         // exceptionContainer3
         // 
         this.exceptionContainer3.AutoSize = true;
         this.exceptionContainer3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
         this.exceptionContainer3.DefaultFunction = null;
         this.exceptionContainer3.ExceptionNumber = 3;
         this.exceptionContainer3.Location = new System.Drawing.Point(3, 271);
         this.exceptionContainer3.Name = "exceptionContainer3";
         this.exceptionContainer3.Size = new System.Drawing.Size(612, 128);
         this.exceptionContainer3.TabIndex = 2;
         // 
         // exceptionContainer4
         // 
         this.exceptionContainer4.AutoSize = true;
         this.exceptionContainer4.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
         this.exceptionContainer4.DefaultFunction = null;
         this.exceptionContainer4.ExceptionNumber = 4;
         this.exceptionContainer4.Location = new System.Drawing.Point(3, 405);
         this.exceptionContainer4.Name = "exceptionContainer4";
         this.exceptionContainer4.Size = new System.Drawing.Size(612, 128);
         this.exceptionContainer4.TabIndex = 3;
         // 
         // exceptionContainer5
         // 
         this.exceptionContainer5.AutoSize = true;
         this.exceptionContainer5.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
         this.exceptionContainer5.DefaultFunction = null;
         this.exceptionContainer5.ExceptionNumber = 5;
         this.exceptionContainer5.Location = new System.Drawing.Point(3, 539);
         this.exceptionContainer5.Name = "exceptionContainer5";
         this.exceptionContainer5.Size = new System.Drawing.Size(612, 128);
         this.exceptionContainer5.TabIndex = 4;
         // 
         // exceptionContainer6
         // 
         this.exceptionContainer6.AutoSize = true;
         this.exceptionContainer6.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
         this.exceptionContainer6.DefaultFunction = null;
         this.exceptionContainer6.ExceptionNumber = 6;
         this.exceptionContainer6.Location = new System.Drawing.Point(3, 673);
         this.exceptionContainer6.Name = "exceptionContainer6";
         this.exceptionContainer6.Size = new System.Drawing.Size(612, 128);
         this.exceptionContainer6.TabIndex = 5;
         // 
         // exceptionContainer7
         // 
         this.exceptionContainer7.AutoSize = true;
         this.exceptionContainer7.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
         this.exceptionContainer7.DefaultFunction = null;
         this.exceptionContainer7.ExceptionNumber = 7;
         this.exceptionContainer7.Location = new System.Drawing.Point(3, 807);
         this.exceptionContainer7.Name = "exceptionContainer7";
         this.exceptionContainer7.Size = new System.Drawing.Size(612, 128);
         this.exceptionContainer7.TabIndex = 6;
         // 
         // exceptionContainer8
         // 
         this.exceptionContainer8.AutoSize = true;
         this.exceptionContainer8.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
         this.exceptionContainer8.DefaultFunction = null;
         this.exceptionContainer8.ExceptionNumber = 8;
         this.exceptionContainer8.Location = new System.Drawing.Point(3, 941);
         this.exceptionContainer8.Name = "exceptionContainer8";
         this.exceptionContainer8.Size = new System.Drawing.Size(612, 128);
         this.exceptionContainer8.TabIndex = 7;
         // 
         // label2
         // 
         this.label2.Anchor = System.Windows.Forms.AnchorStyles.Left;
         this.label2.AutoSize = true;
         this.tlp_Exceptions.SetColumnSpan(this.label2, 3);
         this.label2.Location = new System.Drawing.Point(3, 0);
         this.label2.Margin = new System.Windows.Forms.Padding(3, 0, 0, 10);
         this.label2.Name = "label2";
         this.label2.Size = new System.Drawing.Size(470, 39);
         this.label2.TabIndex = 40;
         this.label2.Text = resources.GetString("label2.Text");
         // 
         // ButtonJumpLicense
         // 
         this.ButtonJumpLicense.Anchor = System.Windows.Forms.AnchorStyles.Left;
         this.ButtonJumpLicense.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
         this.ButtonJumpLicense.Image = global::Syvoto.UniLock.AdgangsEditor.Properties.Resources.Date_and_Time_16_h_p8;
         this.ButtonJumpLicense.Location = new System.Drawing.Point(264, 52);
         this.ButtonJumpLicense.Name = "ButtonJumpLicense";
         this.ButtonJumpLicense.Size = new System.Drawing.Size(24, 24);
         this.ButtonJumpLicense.TabIndex = 42;
         this.ButtonJumpLicense.UseVisualStyleBackColor = true;
         this.ButtonJumpLicense.Visible = false;
         this.ButtonJumpLicense.Click += new System.EventHandler(this.OnJumpLicenseClicked);
         // 
         // labelSpecialdaysNotActive
         // 
         this.labelSpecialdaysNotActive.Anchor = System.Windows.Forms.AnchorStyles.Left;
         this.labelSpecialdaysNotActive.AutoSize = true;
         this.labelSpecialdaysNotActive.ForeColor = System.Drawing.Color.Red;
         this.labelSpecialdaysNotActive.Location = new System.Drawing.Point(3, 57);
         this.labelSpecialdaysNotActive.Name = "labelSpecialdaysNotActive";
         this.labelSpecialdaysNotActive.Size = new System.Drawing.Size(255, 13);
         this.labelSpecialdaysNotActive.TabIndex = 41;
         this.labelSpecialdaysNotActive.Text = "Fiktive specialdage og Undtagelser er ikke aktiveret.";
         this.labelSpecialdaysNotActive.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
         this.labelSpecialdaysNotActive.Visible = false;
         // 
         // tpSpecialDayCalendar
         // 
         this.tpSpecialDayCalendar.AutoScroll = true;
         this.tpSpecialDayCalendar.Controls.Add(this.arpSpecialDayCalendar);
         this.tpSpecialDayCalendar.Location = new System.Drawing.Point(4, 22);
         this.tpSpecialDayCalendar.Name = "tpSpecialDayCalendar";
         this.tpSpecialDayCalendar.ObjectType = Syvoto.UniLock.Common.Types.DataContracts.Enums.UniLockObjectType.SpecialDayCalendar;
         this.tpSpecialDayCalendar.Padding = new System.Windows.Forms.Padding(3);
         this.tpSpecialDayCalendar.Size = new System.Drawing.Size(629, 359);
         this.tpSpecialDayCalendar.TabIndex = 4;
         this.tpSpecialDayCalendar.Text = "Specialdagskalender";
         this.tpSpecialDayCalendar.UseVisualStyleBackColor = true;
         // 
         // arpSpecialDayCalendar
         // 
         this.arpSpecialDayCalendar.AutoSize = true;
         this.arpSpecialDayCalendar.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
         // 
         // arpSpecialDayCalendar.ClientArea
         // 
         this.arpSpecialDayCalendar.ClientArea.AutoSize = true;
         this.arpSpecialDayCalendar.ClientArea.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
         this.arpSpecialDayCalendar.ClientArea.Controls.Add(this.tableLayoutPanel3);
         this.arpSpecialDayCalendar.ClientArea.Dock = System.Windows.Forms.DockStyle.Fill;
         this.arpSpecialDayCalendar.ClientArea.Location = new System.Drawing.Point(0, 0);
         this.arpSpecialDayCalendar.ClientArea.Margin = new System.Windows.Forms.Padding(0);
         this.arpSpecialDayCalendar.ClientArea.Name = "ClientArea";
         this.arpSpecialDayCalendar.ClientArea.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
         this.arpSpecialDayCalendar.ClientArea.Size = new System.Drawing.Size(559, 125);
         this.arpSpecialDayCalendar.ClientArea.TabIndex = 0;
         this.arpSpecialDayCalendar.ClientAreaAutoScroll = false;
         this.arpSpecialDayCalendar.ClientAreaAutoSize = true;
         this.arpSpecialDayCalendar.ClientAreaAutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
         this.arpSpecialDayCalendar.LicenseMessage = null;
         this.arpSpecialDayCalendar.Location = new System.Drawing.Point(3, 1);
         this.arpSpecialDayCalendar.Margin = new System.Windows.Forms.Padding(0);
         this.arpSpecialDayCalendar.MessageTextColor = System.Drawing.SystemColors.ControlText;
         this.arpSpecialDayCalendar.Name = "arpSpecialDayCalendar";
         this.arpSpecialDayCalendar.Size = new System.Drawing.Size(559, 125);
         this.arpSpecialDayCalendar.TabIndex = 0;
         this.arpSpecialDayCalendar.WindowManager = null;
         // 
         // tableLayoutPanel3
         // 
         this.tableLayoutPanel3.AutoSize = true;
         this.tableLayoutPanel3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
         this.tableLayoutPanel3.ColumnCount = 1;
         this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
         this.tableLayoutPanel3.Controls.Add(this.gbSpecialDayCalendar, 0, 0);
         this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
         this.tableLayoutPanel3.Location = new System.Drawing.Point(0, 5);
         this.tableLayoutPanel3.Name = "tableLayoutPanel3";
         this.tableLayoutPanel3.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
         this.tableLayoutPanel3.RowCount = 2;
         this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
         this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
         this.tableLayoutPanel3.Size = new System.Drawing.Size(559, 120);
         this.tableLayoutPanel3.TabIndex = 0;
         // 
         // gbSpecialDayCalendar
         // 
         this.gbSpecialDayCalendar.AutoSize = true;
         this.gbSpecialDayCalendar.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
         this.tableLayoutPanel3.SetColumnSpan(this.gbSpecialDayCalendar, 2);
         this.gbSpecialDayCalendar.Controls.Add(this.tableLayoutPanel2);
         this.gbSpecialDayCalendar.Dock = System.Windows.Forms.DockStyle.Fill;
         this.gbSpecialDayCalendar.Location = new System.Drawing.Point(0, 5);
         this.gbSpecialDayCalendar.Margin = new System.Windows.Forms.Padding(0);
         this.gbSpecialDayCalendar.Name = "gbSpecialDayCalendar";
         this.gbSpecialDayCalendar.Padding = new System.Windows.Forms.Padding(8, 12, 8, 12);
         this.gbSpecialDayCalendar.Size = new System.Drawing.Size(559, 115);
         this.gbSpecialDayCalendar.TabIndex = 44;
         this.gbSpecialDayCalendar.TabStop = false;
         this.gbSpecialDayCalendar.Text = "Specialdagskalender";
         // 
         // tableLayoutPanel2
         // 
         this.tableLayoutPanel2.AutoSize = true;
         this.tableLayoutPanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
         this.tableLayoutPanel2.ColumnCount = 3;
         this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
         this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
         this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
         this.tableLayoutPanel2.Controls.Add(this.bJumpSpecialdayCalendar, 2, 1);
         this.tableLayoutPanel2.Controls.Add(this.label_SecurityLevelTimetable_SpecialDayCalender2, 0, 2);
         this.tableLayoutPanel2.Controls.Add(this.cbUseSpecialDayCalendar, 0, 0);
         this.tableLayoutPanel2.Controls.Add(this.cbSpecialDayCalendar, 1, 1);
         this.tableLayoutPanel2.Controls.Add(this.label_SecurityLevelTimetable_SpecialDayCalender, 0, 1);
         this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
         this.tableLayoutPanel2.Location = new System.Drawing.Point(8, 25);
         this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
         this.tableLayoutPanel2.Name = "tableLayoutPanel2";
         this.tableLayoutPanel2.RowCount = 3;
         this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
         this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
         this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
         this.tableLayoutPanel2.Size = new System.Drawing.Size(543, 78);
         this.tableLayoutPanel2.TabIndex = 7;
         // 
         // bJumpSpecialdayCalendar
         // 
         this.bJumpSpecialdayCalendar.Anchor = System.Windows.Forms.AnchorStyles.Left;
         this.bJumpSpecialdayCalendar.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
         this.bJumpSpecialdayCalendar.Image = global::Syvoto.UniLock.AdgangsEditor.Properties.Resources.IMG153_Calendar_2_Month_16_n_p_16x16;
         this.bJumpSpecialdayCalendar.Location = new System.Drawing.Point(519, 29);
         this.bJumpSpecialdayCalendar.Margin = new System.Windows.Forms.Padding(5, 0, 0, 0);
         this.bJumpSpecialdayCalendar.Name = "bJumpSpecialdayCalendar";
         this.bJumpSpecialdayCalendar.Size = new System.Drawing.Size(24, 24);
         this.bJumpSpecialdayCalendar.TabIndex = 6;
         this.bJumpSpecialdayCalendar.UseVisualStyleBackColor = true;
         this.bJumpSpecialdayCalendar.Click += new System.EventHandler(this.UiOnJumpSpecialDayCalendar);
         // 
         // label_SecurityLevelTimetable_SpecialDayCalender2
         // 
         this.label_SecurityLevelTimetable_SpecialDayCalender2.AutoSize = true;
         this.tableLayoutPanel2.SetColumnSpan(this.label_SecurityLevelTimetable_SpecialDayCalender2, 3);
         this.label_SecurityLevelTimetable_SpecialDayCalender2.Location = new System.Drawing.Point(0, 65);
         this.label_SecurityLevelTimetable_SpecialDayCalender2.Margin = new System.Windows.Forms.Padding(0, 10, 0, 0);
         this.label_SecurityLevelTimetable_SpecialDayCalender2.Name = "label_SecurityLevelTimetable_SpecialDayCalender2";
         this.label_SecurityLevelTimetable_SpecialDayCalender2.Size = new System.Drawing.Size(453, 13);
         this.label_SecurityLevelTimetable_SpecialDayCalender2.TabIndex = 4;
         this.label_SecurityLevelTimetable_SpecialDayCalender2.Text = "Sikkerhedsniveau-tidstabellen vil følge de specialdage der er i den valgte special" +
    "dagskalender.";
         // 
         // cbUseSpecialDayCalendar
         // 
         this.cbUseSpecialDayCalendar.AutoSize = true;
         this.cbUseSpecialDayCalendar.ForeColor = System.Drawing.SystemColors.ControlText;
         this.cbUseSpecialDayCalendar.Location = new System.Drawing.Point(3, 0);
         this.cbUseSpecialDayCalendar.Margin = new System.Windows.Forms.Padding(3, 0, 0, 10);
         this.cbUseSpecialDayCalendar.Name = "cbUseSpecialDayCalendar";
         this.cbUseSpecialDayCalendar.Size = new System.Drawing.Size(63, 17);
         this.cbUseSpecialDayCalendar.TabIndex = 4;
         this.cbUseSpecialDayCalendar.Text = "Anvend";
         this.cbUseSpecialDayCalendar.UseVisualStyleBackColor = true;
         this.cbUseSpecialDayCalendar.CheckedChanged += new System.EventHandler(this.UiOnUseSpecialDayCalendarCheckedChanged);
         // 
         // cbSpecialDayCalendar
         // 
         this.cbSpecialDayCalendar.Anchor = (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
         this.cbSpecialDayCalendar.ContentType = Syvoto.UniLock.Common.Types.DataContracts.Enums.UniLockObjectType.SpecialDayCalendar;
         this.cbSpecialDayCalendar.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.cbSpecialDayCalendar.FormattingEnabled = true;
         this.cbSpecialDayCalendar.Location = new System.Drawing.Point(114, 30);
         this.cbSpecialDayCalendar.Margin = new System.Windows.Forms.Padding(0);
         this.cbSpecialDayCalendar.Name = "cbSpecialDayCalendar";
         this.cbSpecialDayCalendar.Size = new System.Drawing.Size(400, 21);
         this.cbSpecialDayCalendar.TabIndex = 5;
         this.cbSpecialDayCalendar.SelectedIndexChanged += new System.EventHandler(this.UiOnSpecialDayCalendarChanged);
         // 
         // label_SecurityLevelTimetable_SpecialDayCalender
         // 
         this.label_SecurityLevelTimetable_SpecialDayCalender.Anchor = System.Windows.Forms.AnchorStyles.Left;
         this.label_SecurityLevelTimetable_SpecialDayCalender.AutoSize = true;
         this.label_SecurityLevelTimetable_SpecialDayCalender.Location = new System.Drawing.Point(0, 34);
         this.label_SecurityLevelTimetable_SpecialDayCalender.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
         this.label_SecurityLevelTimetable_SpecialDayCalender.Name = "label_SecurityLevelTimetable_SpecialDayCalender";
         this.label_SecurityLevelTimetable_SpecialDayCalender.Size = new System.Drawing.Size(109, 13);
         this.label_SecurityLevelTimetable_SpecialDayCalender.TabIndex = 1;
         this.label_SecurityLevelTimetable_SpecialDayCalender.Text = "Specialdagskalender:";
         // 
         // tabPage_Tidstabeller3
         // 
         this.tabPage_Tidstabeller3.BackColor = System.Drawing.Color.Transparent;
         this.tabPage_Tidstabeller3.Controls.Add(this.arpUsedBy);
         this.tabPage_Tidstabeller3.Location = new System.Drawing.Point(4, 22);
         this.tabPage_Tidstabeller3.Name = "tabPage_Tidstabeller3";
         this.tabPage_Tidstabeller3.ObjectType = Syvoto.UniLock.Common.Types.DataContracts.Enums.UniLockObjectType.Placeholder_BrugesAf_SikkerhedsniveauTidstabel;
         this.tabPage_Tidstabeller3.Padding = new System.Windows.Forms.Padding(3, 1, 3, 3);
         this.tabPage_Tidstabeller3.Size = new System.Drawing.Size(629, 359);
         this.tabPage_Tidstabeller3.TabIndex = 2;
         this.tabPage_Tidstabeller3.Text = "Bruges af";
         this.tabPage_Tidstabeller3.UseVisualStyleBackColor = true;
         this.tabPage_Tidstabeller3.SizeChanged += new System.EventHandler(this.UiOnTabPageSizeChanged);
         // 
         // arpUsedBy
         // 
         this.arpUsedBy.AutoSize = true;
         this.arpUsedBy.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
         // 
         // arpUsedBy.ClientArea
         // 
         this.arpUsedBy.ClientArea.AutoScroll = true;
         this.arpUsedBy.ClientArea.Controls.Add(this.p_UsedBy);
         this.arpUsedBy.ClientArea.Dock = System.Windows.Forms.DockStyle.Fill;
         this.arpUsedBy.ClientArea.Location = new System.Drawing.Point(0, 0);
         this.arpUsedBy.ClientArea.Margin = new System.Windows.Forms.Padding(0);
         this.arpUsedBy.ClientArea.Name = "ClientArea";
         this.arpUsedBy.ClientArea.Size = new System.Drawing.Size(623, 355);
         this.arpUsedBy.ClientArea.TabIndex = 0;
         this.arpUsedBy.ClientAreaAutoScroll = true;
         this.arpUsedBy.ClientAreaAutoSize = false;
         this.arpUsedBy.ClientAreaAutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
         this.arpUsedBy.Dock = System.Windows.Forms.DockStyle.Fill;
         this.arpUsedBy.LicenseMessage = null;
         this.arpUsedBy.Location = new System.Drawing.Point(3, 1);
         this.arpUsedBy.Margin = new System.Windows.Forms.Padding(0);
         this.arpUsedBy.MessageTextColor = System.Drawing.SystemColors.ControlText;
         this.arpUsedBy.Name = "arpUsedBy";
         this.arpUsedBy.Size = new System.Drawing.Size(623, 355);
         this.arpUsedBy.TabIndex = 4;
         this.arpUsedBy.WindowManager = null;
         // 
         // p_UsedBy
         // 
         this.p_UsedBy.Controls.Add(this.sc_UsedBy);
         this.p_UsedBy.Dock = System.Windows.Forms.DockStyle.Fill;
         this.p_UsedBy.Location = new System.Drawing.Point(0, 0);
         this.p_UsedBy.Margin = new System.Windows.Forms.Padding(0);
         this.p_UsedBy.Name = "p_UsedBy";
         this.p_UsedBy.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
         this.p_UsedBy.Size = new System.Drawing.Size(623, 355);
         this.p_UsedBy.TabIndex = 4;
         // 
         // sc_UsedBy
         // 
         this.sc_UsedBy.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
         this.sc_UsedBy.Dock = System.Windows.Forms.DockStyle.Fill;
         this.sc_UsedBy.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
         this.sc_UsedBy.Location = new System.Drawing.Point(0, 10);
         this.sc_UsedBy.Margin = new System.Windows.Forms.Padding(0);
         this.sc_UsedBy.Name = "sc_UsedBy";
         // 
         // sc_UsedBy.Panel1
         // 
         this.sc_UsedBy.Panel1.BackColor = System.Drawing.SystemColors.Window;
         this.sc_UsedBy.Panel1.Controls.Add(this.tlp_UsedBy);
         this.sc_UsedBy.Panel1.Padding = new System.Windows.Forms.Padding(0, 0, 4, 0);
         // 
         // sc_UsedBy.Panel2
         // 
         this.sc_UsedBy.Panel2.BackColor = System.Drawing.SystemColors.Window;
         this.sc_UsedBy.Panel2MinSize = 0;
         this.sc_UsedBy.Size = new System.Drawing.Size(623, 345);
         this.sc_UsedBy.SplitterDistance = 500;
         this.sc_UsedBy.TabIndex = 0;
         this.sc_UsedBy.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.UiOnSplitterMoved);
         // 
         // tlp_UsedBy
         // 
         this.tlp_UsedBy.AutoSize = true;
         this.tlp_UsedBy.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
         this.tlp_UsedBy.ColumnCount = 2;
         this.tlp_UsedBy.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
         this.tlp_UsedBy.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
         this.tlp_UsedBy.Controls.Add(this.UsedByList, 0, 1);
         this.tlp_UsedBy.Controls.Add(this.label_SikkerhedsniveauTidstabeller_BrugesAf01, 0, 0);
         this.tlp_UsedBy.Controls.Add(this.button_SikkerhedsniveauTidstabeller_BrugesAf01, 1, 0);
         this.tlp_UsedBy.Dock = System.Windows.Forms.DockStyle.Fill;
         this.tlp_UsedBy.Location = new System.Drawing.Point(0, 0);
         this.tlp_UsedBy.Margin = new System.Windows.Forms.Padding(0);
         this.tlp_UsedBy.Name = "tlp_UsedBy";
         this.tlp_UsedBy.RowCount = 2;
         this.tlp_UsedBy.RowStyles.Add(new System.Windows.Forms.RowStyle());
         this.tlp_UsedBy.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
         this.tlp_UsedBy.Size = new System.Drawing.Size(496, 345);
         this.tlp_UsedBy.TabIndex = 0;
         // 
         // UsedByList
         // 
         this.UsedByList.AllowCellNavigation = false;
         this.UsedByList.AllowedDropTypes = ((System.Collections.Generic.HashSet<int>)(resources.GetObject("UsedByList.AllowedDropTypes")));
         this.tlp_UsedBy.SetColumnSpan(this.UsedByList, 2);
         this.UsedByList.DataRowTemplate = this.dataRowTemplate1;
         this.UsedByList.Dock = System.Windows.Forms.DockStyle.Fill;
         this.UsedByList.DragType = 0;
         this.UsedByList.FixedColumnSplitter.Visible = false;
         this.UsedByList.FixedHeaderRows.Add(this.groupByRow1);
         this.UsedByList.FixedHeaderRows.Add(this.columnManagerRow1);
         this.UsedByList.GridLineBackColor = System.Drawing.Color.Transparent;
         this.UsedByList.GridLineColor = System.Drawing.Color.Transparent;
         this.UsedByList.Location = new System.Drawing.Point(0, 30);
         this.UsedByList.Margin = new System.Windows.Forms.Padding(0);
         this.UsedByList.Name = "UsedByList";
         this.UsedByList.ReadOnly = true;
         this.UsedByList.RowSearchColumn = 0;
         this.UsedByList.RowSearchColumnName = "";
         this.UsedByList.RowSearchEnabled = Syvoto.UniLock.Common.UnilockControls.XceedGrid.RowSearchType.Decoupled;
         this.UsedByList.RowSelectorPane.AllowRowResize = false;
         this.UsedByList.RowSelectorPane.Visible = false;
         this.UsedByList.Size = new System.Drawing.Size(496, 315);
         this.UsedByList.TabIndex = 3;
         this.UsedByList.MinimumSizeChanged += new System.EventHandler<Syvoto.UniLock.Common.UnilockControls.EventArguments.MinimumSizeEventArgs>(this.UiOnMinimumSizeChanged);
         this.UsedByList.SelectedRowsChanged += new System.EventHandler(this.UsedByList_SelectedRowsChanged);
         // 
         // label_SikkerhedsniveauTidstabeller_BrugesAf01
         // 
         this.label_SikkerhedsniveauTidstabeller_BrugesAf01.Anchor = System.Windows.Forms.AnchorStyles.Left;
         this.label_SikkerhedsniveauTidstabeller_BrugesAf01.AutoSize = true;
         this.label_SikkerhedsniveauTidstabeller_BrugesAf01.Location = new System.Drawing.Point(0, 8);
         this.label_SikkerhedsniveauTidstabeller_BrugesAf01.Margin = new System.Windows.Forms.Padding(0);
         this.label_SikkerhedsniveauTidstabeller_BrugesAf01.Name = "label_SikkerhedsniveauTidstabeller_BrugesAf01";
         this.label_SikkerhedsniveauTidstabeller_BrugesAf01.Size = new System.Drawing.Size(215, 13);
         this.label_SikkerhedsniveauTidstabeller_BrugesAf01.TabIndex = 0;
         this.label_SikkerhedsniveauTidstabeller_BrugesAf01.Text = "Sikkerhedsniveautidstabellen bliver brugt af:";
         // 
         // button_SikkerhedsniveauTidstabeller_BrugesAf01
         // 
         this.button_SikkerhedsniveauTidstabeller_BrugesAf01.Anchor = System.Windows.Forms.AnchorStyles.Right;
         this.button_SikkerhedsniveauTidstabeller_BrugesAf01.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
         this.button_SikkerhedsniveauTidstabeller_BrugesAf01.ImageList = ImageListBase;
         this.button_SikkerhedsniveauTidstabeller_BrugesAf01.Location = new System.Drawing.Point(469, 3);
         this.button_SikkerhedsniveauTidstabeller_BrugesAf01.Name = "button_SikkerhedsniveauTidstabeller_BrugesAf01";
         this.button_SikkerhedsniveauTidstabeller_BrugesAf01.Size = new System.Drawing.Size(24, 24);
         this.button_SikkerhedsniveauTidstabeller_BrugesAf01.TabIndex = 2;
         this.button_SikkerhedsniveauTidstabeller_BrugesAf01.UseVisualStyleBackColor = true;
         this.button_SikkerhedsniveauTidstabeller_BrugesAf01.Click += new System.EventHandler(this.ButtonSikkerhedsniveauTidstabellerBrugesAf01Click);
         // 
         // tabPage_Tidstabeller4
         // 
         this.tabPage_Tidstabeller4.AutoScroll = true;
         this.tabPage_Tidstabeller4.BackColor = System.Drawing.Color.Transparent;
         this.tabPage_Tidstabeller4.Controls.Add(this.textBox_SikkerhedsniveauTidstabeller_Note1);
         this.tabPage_Tidstabeller4.Location = new System.Drawing.Point(4, 22);
         this.tabPage_Tidstabeller4.Name = "tabPage_Tidstabeller4";
         this.tabPage_Tidstabeller4.ObjectType = Syvoto.UniLock.Common.Types.DataContracts.Enums.UniLockObjectType.Placeholder_Notat_SikkerhedsniveauTidstabel;
         this.tabPage_Tidstabeller4.Padding = new System.Windows.Forms.Padding(3);
         this.tabPage_Tidstabeller4.Size = new System.Drawing.Size(629, 359);
         this.tabPage_Tidstabeller4.TabIndex = 3;
         this.tabPage_Tidstabeller4.Text = "Notat";
         this.tabPage_Tidstabeller4.UseVisualStyleBackColor = true;
         // 
         // textBox_SikkerhedsniveauTidstabeller_Note1
         // 
         this.textBox_SikkerhedsniveauTidstabeller_Note1.Dock = System.Windows.Forms.DockStyle.Fill;
         this.textBox_SikkerhedsniveauTidstabeller_Note1.Location = new System.Drawing.Point(3, 3);
         this.textBox_SikkerhedsniveauTidstabeller_Note1.Multiline = true;
         this.textBox_SikkerhedsniveauTidstabeller_Note1.Name = "textBox_SikkerhedsniveauTidstabeller_Note1";
         this.textBox_SikkerhedsniveauTidstabeller_Note1.Size = new System.Drawing.Size(623, 353);
         this.textBox_SikkerhedsniveauTidstabeller_Note1.TabIndex = 1;
         // 
         // ObjectSecurityTimetables
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScroll = true;
         this.ClientSize = new System.Drawing.Size(984, 562);
         this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
         this.Name = "ObjectSecurityTimetables";
         this.SplitPosition = 150;
         this.Text = "Sikkerhedsniveautidstabeller";
         this.Shown += new System.EventHandler(this.ObjectSecurityTimetablesShown);
         ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
         this.splitContainer1.Panel1.ResumeLayout(false);
         this.splitContainer1.Panel2.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
         this.splitContainer1.ResumeLayout(false);
         this.tpObjectListAll.ResumeLayout(false);
         this.tpObjectTreeAll.ResumeLayout(false);
         this.splitContainer2.Panel1.ResumeLayout(false);
         this.splitContainer2.Panel1.PerformLayout();
         this.splitContainer2.Panel2.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
         this.splitContainer2.ResumeLayout(false);
         this.tabControl_Base1.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.ObjectListAll)).EndInit();
         this.tabControl_SikkerhedsniveauTidstabeller1.ResumeLayout(false);
         this.tabPage_Tidstabeller1.ResumeLayout(false);
         this.groupBox1.ResumeLayout(false);
         this.tableLayoutPanel1.ResumeLayout(false);
         this.tableLayoutPanel1.PerformLayout();
         this.tabPage_Tidstabeller2.ResumeLayout(false);
         this.arpExceptions.ClientArea.ResumeLayout(false);
         this.arpExceptions.ClientArea.PerformLayout();
         this.tlp_Exceptions.ResumeLayout(false);
         this.tlp_Exceptions.PerformLayout();
         this.ExceptionsLayoutPanel.ResumeLayout(false);
         this.ExceptionsLayoutPanel.PerformLayout();
         this.tpSpecialDayCalendar.ResumeLayout(false);
         this.tpSpecialDayCalendar.PerformLayout();
         this.arpSpecialDayCalendar.ClientArea.ResumeLayout(false);
         this.arpSpecialDayCalendar.ClientArea.PerformLayout();
         this.tableLayoutPanel3.ResumeLayout(false);
         this.tableLayoutPanel3.PerformLayout();
         this.gbSpecialDayCalendar.ResumeLayout(false);
         this.gbSpecialDayCalendar.PerformLayout();
         this.tableLayoutPanel2.ResumeLayout(false);
         this.tableLayoutPanel2.PerformLayout();
         this.tabPage_Tidstabeller3.ResumeLayout(false);
         this.tabPage_Tidstabeller3.PerformLayout();
         this.arpUsedBy.ClientArea.ResumeLayout(false);
         this.p_UsedBy.ResumeLayout(false);
         this.sc_UsedBy.Panel1.ResumeLayout(false);
         this.sc_UsedBy.Panel1.PerformLayout();
         ((System.ComponentModel.ISupportInitialize)(this.sc_UsedBy)).EndInit();
         this.sc_UsedBy.ResumeLayout(false);
         this.tlp_UsedBy.ResumeLayout(false);
         this.tlp_UsedBy.PerformLayout();
         ((System.ComponentModel.ISupportInitialize)(this.UsedByList)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
         this.tabPage_Tidstabeller4.ResumeLayout(false);
         this.tabPage_Tidstabeller4.PerformLayout();
         this.ResumeLayout(false);
         this.PerformLayout();

      }

      #endregion
   }
}
