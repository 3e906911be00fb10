/*
 * Drives the control point editor's panels and events. In local DAS mode the local settings can be
 * edited. In group mode the group list is the editable part, and the values that come from the
 * group are disabled, read-only or locked. While the form is being filled, m_Populating stops
 * these mode switches from marking the object changed. OnManyObjectChangesPerInterval sets
 * m_UsedByDirty and m_PersonsDirty, and OnNoObjectChangedPerInterval uses them to reload the tabs.
 * The persons tab loads lazily, and the file also handles license limit checks, jumps to related
 * objects and grid resizing.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.UnilockControls.EventArguments;
using ComboBoxUtil = Syvoto.UniLock.Common.UnilockControls.Forms.ComboBoxUtil;
using PersistenceInfo = Syvoto.UniLock.Common.CommonClassLib.PersistenceInfo;
using Syvoto.UniLock.Common.UnilockCommonResources;
using Winforms = Syvoto.SharedLibrary.Winforms;

namespace Syvoto.UniLock.AdgangsEditor
{
	public partial class ObjectControlpoints : ObjectBase
	{
		#region Methods

		#region VisLib-Panel

		/// <summary>
		/// Runs only when the local radio button is checked and AccessToControls returns true;
		/// otherwise no control changes. The DAS group list is disabled, while the worktime,
		/// stopper, alarm, coupling, prealarm and area controls become editable.
		/// </summary>
		private void OnLocalDASSelected()
		{
			if (rbDASTypeLocal.Checked && AccessToControls())
			{
				groupBox_KPunkter_DAS1.Enabled = true;

				cbxDasGroupList.Enabled = false;
				btnShowEditDASGroups.Enabled = true;

				groupBox_KPunkter_DAS3.Enabled = true;
				label_KPunkter_DAS31.Enabled = true;
				cbxWorktimetable.Enabled = true;
				button_KPunkter_DAS31.Enabled = true;
				// Buytime and decouple-at-worktime-start are enabled only when the selected
				// worktime item's Data is not 1. For example, Data 1 disables both and Data 5
				// enables both. The cast requires a selected item of type ComboBoxItemOid.
				bool onOff = !(((ComboBoxUtil.ComboBoxItemOid)cbxWorktimetable.SelectedItem).Data == 1L);
				cbDecoupleAtWorktimeStart.Enabled = onOff;
				upDownBuytime.Enabled = onOff;
				label_KPunkter_DAS32.Enabled = true;
				label_KPunkter_DAS33.Enabled = true;
				label_KPunkter_DAS34.Enabled = true;
				label_KPunkter_DAS35.Enabled = true;
				cbxStopperTimetable.Enabled = true;
				button_KPunkter_DAS32.Enabled = true;

				// Calls the worktime selection handler directly with a null argument, so its
				// dependent controls are refreshed for the current selection.
				ComboBoxKPunkterDAS31SelectedIndexChanged(cbxWorktimetable, null);
				upDownBuytime.ReadOnly = false;
				// Controls[0] of a NumericUpDown is its spin-button part, so with ReadOnly false
				// the value can be changed by typing or by the arrows.
				upDownBuytime.Controls[0].Enabled = true;

				groupBox_KPunkter_DAS5.Enabled = true;
				label_KPunkter_DAS51.Enabled = true;
				cbReplyFromAlarm.Enabled = true;
				// The input port checkbox and its label follow reply-from-alarm, and the input
				// port number needs both boxes checked.
				cbAlarmInputPort.Enabled = label_KPunkter_DAS52.Enabled = cbReplyFromAlarm.Checked;
				upDownInputPort.Enabled = cbReplyFromAlarm.Checked && cbAlarmInputPort.Checked;
				label_KPunkter_DAS53.Enabled = true;
				cbAlarmOutputPort.Enabled = true;
				upDownOutputPort.Enabled = cbAlarmOutputPort.Checked;
				label_KPunkter_DAS54.Enabled = true;
				cbDelayedUnlock.Enabled = true;
				// Delayed unlock seconds are editable only when delayed unlock is checked and
				// reply-from-alarm is not, so the two settings exclude each other here.
				upDownDelayedUnlock.Enabled = cbDelayedUnlock.Checked && !cbReplyFromAlarm.Checked;
				label_KPunkter_DAS55.Enabled = true;

				groupBox_KPunkter_DAS7.Enabled = true;
				label_KPunkter_DAS71.Enabled = true;
				cbAllowDelayedCoupling.Enabled = true;
				label_KPunkter_DAS72.Enabled = true;
				updownDelayedManualCouplingNumber.Enabled = true;
				label_KPunkter_DAS73.Enabled = true;
				cbDelayedCouplingNumber.Enabled = true;
				updownDelayedCouplingNumber.Enabled = cbDelayedCouplingNumber.Checked;
				label_KPunkter_DAS74.Enabled = true;
				updownDelayedCouplingSeconds.Enabled = true;
				label_KPunkter_DAS75.Enabled = true;

				ul_DasDisarming.Enabled = true;
				ul_DasDisarming.Locked = false;
				updownDelayedManualCouplingNumber.ReadOnly = false;
				updownDelayedManualCouplingNumber.Controls[0].Enabled = true;
				updownDelayedCouplingSeconds.ReadOnly = false;
				updownDelayedCouplingSeconds.Controls[0].Enabled = true;

				// Group box DAS2 is hidden in local mode and shown in group mode.
				groupBox_KPunkter_DAS2.Visible = false;

				groupBox_KPunkter_DAS4.Enabled = true;
				rbReadoutBuytimeAndUnlocking.Enabled = true;
				tbReadoutNoBuytime.Enabled = true;
				tbReadoutWillNotUnlock.Enabled = true;

				groupBox_KPunkter_DAS6.Enabled = true;
				label_KPunkter_DAS61.Enabled = true;
				cbPrealarmByManualCoupling.Enabled = true;
				label_KPunkter_DAS62.Enabled = true;
				cbPrealarmOutputPort.Enabled = true;
				updownPrealarmOutputPort.Enabled = cbPrealarmOutputPort.Checked;
				label_KPunkter_DAS63.Enabled = true;
				upDownPrealarmTime.Enabled = true;
				label_KPunkter_DAS64.Enabled = true;
				label_KPunkter_DAS65.Enabled = true;
				updownPrealarmSignalOn.Enabled = true;
				label_KPunkter_DAS66.Enabled = true;
				updownPrealarmSignalOff.Enabled = true;
				label_KPunkter_DAS67.Enabled = true;
				label17.Enabled = true;
				upDownPrealarmTime.ReadOnly = false;
				upDownPrealarmTime.Controls[0].Enabled = true;
				updownPrealarmSignalOn.ReadOnly = false;
				updownPrealarmSignalOn.Controls[0].Enabled = true;
				updownPrealarmSignalOff.ReadOnly = false;
				updownPrealarmSignalOff.Controls[0].Enabled = true;

				groupBox_KPunkter_DAS8.Enabled = true;
				label_KPunkter_DAS81.Enabled = true;
				label_KPunkter_DAS82.Enabled = true;
				cbx_AutomaticCouplingArea.Enabled = true;

				groupBox_KPunkter_DAS9.Enabled = true;
				rbYellowShowInEightSeconds.Enabled = true;
				rbYellowShowAlways.Enabled = true;

				// While the form is being filled, no dirty check is made, so loading an object
				// does not flag it as changed.
				if (m_Populating)
				{
					return;
				}

				OnDirtyCheck(null, null);
			}
		}

		/// <summary>
		/// Group mode counterpart with the same guard and dirty-check rule as local mode. The group
		/// list is enabled, and fields supplied by the group are disabled or set read-only with
		/// their spin buttons off. ul_DasDisarming is also locked.
		/// </summary>
		private void OnGroupDASSelected()
		{
			if (rbDASTypeGroup.Checked && AccessToControls())
			{
				groupBox_KPunkter_DAS1.Enabled = true;

				cbxDasGroupList.Enabled = true;
				btnShowEditDASGroups.Enabled = true;

				groupBox_KPunkter_DAS3.Enabled = true;
				label_KPunkter_DAS31.Enabled = true;
				cbxWorktimetable.Enabled = false;
				button_KPunkter_DAS31.Enabled = true;
				label_KPunkter_DAS32.Enabled = true;
				cbDecoupleAtWorktimeStart.Enabled = false;
				label_KPunkter_DAS33.Enabled = true;
				upDownBuytime.Enabled = true;
				label_KPunkter_DAS34.Enabled = true;
				label_KPunkter_DAS35.Enabled = true;
				cbxStopperTimetable.Enabled = false;
				button_KPunkter_DAS32.Enabled = true;
				// Buytime stays enabled so its value is readable, but it is read-only and its
				// spinner is off, so it cannot be edited.
				upDownBuytime.ReadOnly = true;
				upDownBuytime.Controls[0].Enabled = false;

				groupBox_KPunkter_DAS5.Enabled = true;
				label_KPunkter_DAS51.Enabled = true;
				cbReplyFromAlarm.Enabled = false;
				// cbReplyFromAlarm is disabled here, but its checked state still decides which
				// dependent controls are enabled.
				cbAlarmInputPort.Enabled = label_KPunkter_DAS52.Enabled = cbReplyFromAlarm.Checked;
				upDownInputPort.Enabled = cbReplyFromAlarm.Checked && cbAlarmInputPort.Checked;
				label_KPunkter_DAS53.Enabled = true;
				cbAlarmOutputPort.Enabled = true;
				upDownOutputPort.Enabled = cbAlarmOutputPort.Checked;
				label_KPunkter_DAS54.Enabled = true;
				cbDelayedUnlock.Enabled = true;
				upDownDelayedUnlock.Enabled = cbDelayedUnlock.Checked && !cbReplyFromAlarm.Checked;
				label_KPunkter_DAS55.Enabled = true;

				groupBox_KPunkter_DAS7.Enabled = true;
				label_KPunkter_DAS71.Enabled = true;
				cbAllowDelayedCoupling.Enabled = false;
				label_KPunkter_DAS72.Enabled = true;
				updownDelayedManualCouplingNumber.Enabled = true;
				label_KPunkter_DAS73.Enabled = true;
				cbDelayedCouplingNumber.Enabled = true;
				updownDelayedCouplingNumber.Enabled = cbDelayedCouplingNumber.Checked;
				label_KPunkter_DAS74.Enabled = true;
				updownDelayedCouplingSeconds.Enabled = true;
				label_KPunkter_DAS75.Enabled = true;

				ul_DasDisarming.Enabled = true;
				ul_DasDisarming.Locked = true;
				updownDelayedManualCouplingNumber.ReadOnly = true;
				updownDelayedManualCouplingNumber.Controls[0].Enabled = false;
				updownDelayedCouplingSeconds.ReadOnly = true;
				updownDelayedCouplingSeconds.Controls[0].Enabled = false;

				groupBox_KPunkter_DAS2.Visible = true;

				groupBox_KPunkter_DAS4.Enabled = true;
				rbReadoutBuytimeAndUnlocking.Enabled = true;
				tbReadoutNoBuytime.Enabled = true;
				tbReadoutWillNotUnlock.Enabled = true;

				groupBox_KPunkter_DAS6.Enabled = true;
				label_KPunkter_DAS61.Enabled = true;
				cbPrealarmByManualCoupling.Enabled = false;
				label_KPunkter_DAS62.Enabled = true;
				cbPrealarmOutputPort.Enabled = true;
				updownPrealarmOutputPort.Enabled = cbPrealarmOutputPort.Checked;
				label_KPunkter_DAS63.Enabled = true;
				upDownPrealarmTime.Enabled = true;
				label_KPunkter_DAS64.Enabled = true;
				label_KPunkter_DAS65.Enabled = true;
				updownPrealarmSignalOn.Enabled = true;
				label_KPunkter_DAS66.Enabled = true;
				updownPrealarmSignalOff.Enabled = true;
				label_KPunkter_DAS67.Enabled = true;
				label17.Enabled = true;
				upDownPrealarmTime.ReadOnly = true;
				upDownPrealarmTime.Controls[0].Enabled = false;
				updownPrealarmSignalOn.ReadOnly = true;
				updownPrealarmSignalOn.Controls[0].Enabled = false;
				updownPrealarmSignalOff.ReadOnly = true;
				updownPrealarmSignalOff.Controls[0].Enabled = false;

				groupBox_KPunkter_DAS8.Enabled = true;
				label_KPunkter_DAS81.Enabled = true;
				label_KPunkter_DAS82.Enabled = true;
				cbx_AutomaticCouplingArea.Enabled = false;

				groupBox_KPunkter_DAS9.Enabled = true;
				rbYellowShowInEightSeconds.Enabled = true;
				rbYellowShowAlways.Enabled = true;

				if (m_Populating)
				{
					return;
				}

				OnDirtyCheck(null, null);
			}
		}

		/// <summary>
		/// Prealarm value changes go through the same dirty check as other edits.
		/// </summary>
		private void UpdownPrealarmSignalOnValueChanged(object sender, EventArgs e)
		{
			OnDirtyCheck(null, EventArgs.Empty);
		}

		private void UpDownPrealarmTimeValueChanged(object sender, EventArgs e)
		{
			OnDirtyCheck(null, EventArgs.Empty);
		}

		#endregion VisLib-Panel

		private void OnLicenseButtonClick(object sender, EventArgs e)
		{
			ShowObjectWindow(UniLockObjectType.License);
		}

		/// <summary>
		/// Handles SingleChange and MultipleObjectChange
		/// </summary>
		private void OnManyObjectChangesPerInterval()
		{
			// Both reload flags are set, and their reload buttons shown, only when an object is
			// being edited and has no unsaved changes; otherwise the flags are left as they are.
			if (IsEditObjectAvailableAndUnchanged)
			{
				SetUsedByDirty(true);
				SetPersonsDirty(true);
			}
		}

		/// <summary>
		/// Handles NoObjectChanged -- will reload Tabpages (UsedBy)
		/// </summary>
		private void OnNoObjectChangedPerInterval()
		{
			// Each reload runs only for a flag set earlier. The persons reload does nothing unless
			// the persons tab is selected, so m_PersonsDirty stays set until the user is on that
			// tab.
			if (m_UsedByDirty)
			{
				btnUsedBy_Clicked(null, EventArgs.Empty);
			}

			if (m_PersonsDirty)
			{
				ButtonReloadPersonsClick(null, EventArgs.Empty);
			}
		}

		protected override void OnPrintObject(object sender, EventArgs e)
		{
			// Opens the print form modally, with the control point being edited preselected.
			Print.ControlPoints.ObjectPrintControlPoints printForm = new Print.ControlPoints.ObjectPrintControlPoints();
			printForm.InitialSelectedDoor = m_EditKPunkt;
			printForm.ShowInTaskbar = false;
			printForm.ShowDialog();
		}

		private void UsedByGroupsList_SelectedRowsChanged(object sender, EventArgs e)
		{
			UpdateJumpButtonIconAndState(UsedByGroupsList, buttonUsedByJump);
		}

		private void buttonUsedByJump_Click(object sender, EventArgs e)
		{
			JumpToSelectedObject(UsedByGroupsList, UniLockObjectType.KeyGroup, 0);
		}

		private void TimetablesUsedInControlpointNodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
		{
			// Double-clicks are ignored when no node is selected or the node carries no Tag.
			if (twTimetablesUsedInControlpoint.SelectedNode == null || twTimetablesUsedInControlpoint.SelectedNode.Tag == null)
			{
				return;
			}

			JumpToTabPageOnSelectedObject();
		}

		private void JumpToTabPageOnSelectedObject()
		{
			if (twTimetablesUsedInControlpoint.SelectedNode != null)
			{
				// The object type is read from the node's selected image index and then mapped to
				// the tab to open in the target editor.
				var objectType = TypeFromImageIndex(twTimetablesUsedInControlpoint.SelectedNode.SelectedImageIndex);
				var objectTabIndex = GetTabPageIndex(objectType);

				JumpToSelectedObject(twTimetablesUsedInControlpoint, objectType, objectTabIndex);
			}
		}

		/// <summary>
		/// Worktimetable maps to tab 1, PrealarmSignal to tab 3, and every other type to tab 0.
		/// </summary>
		private int GetTabPageIndex(UniLockObjectType objectType)
		{
			int tabIndex = 0;
			switch (objectType)
			{
				case UniLockObjectType.Worktimetable:
					tabIndex = 1;
					break;
				case UniLockObjectType.PrealarmSignal:
					tabIndex = 3;
					break;
			}
			return tabIndex;
		}

		private void UpdateTimetableTabPageClick(object sender, EventArgs e)
		{
			// The button is disabled while the synchronous populate runs so it cannot be clicked
			// again. The wait dialog is closed when the populate returns.
			btUpdateTimetableTabPage.Enabled = false;
			var waitModalDialog = Winforms.WaitModalDialog.ShowMarqueeScreenCentered(UnilockResources.Global_UniLockNetTitle, "Henter tidstabeller");
			PopulateTimeTablesRelatedObjects();
			waitModalDialog.Close();
			btUpdateTimetableTabPage.Enabled = true;
		}

		private void SetUsedByDirty(bool dirty)
		{
			// The flag and its reload button's visibility are kept in step.
			m_UsedByDirty = dirty;
			btnReloadUsedBy.Visible = dirty;
		}
		private void SetPersonsDirty(bool dirty)
		{
			m_PersonsDirty = dirty;
			btnReloadPersonsTabPage.Visible = dirty;
		}

		private void ButtonReloadPersonsClick(object sender, EventArgs e)
		{
			LoadAndPopulatePersons(false);
		}
		/// <summary>
		/// After the base deletion, if the focused navigation list is empty, the edit object's name
		/// is cleared.
		/// </summary>
		protected override void PostDeleteObject(long deletedOid, bool selectNext = true)
		{
			base.PostDeleteObject(deletedOid, selectNext);
			if (NumberOfObjects(m_FocusedNavigationCtrl) == 0)
			{
				m_EditKPunkt.ObjectName = string.Empty;
			}
		}

		private void tabControl_KPunkter1_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Reacts only to TabControl senders. The first time the persons tab is shown
			// (m_PersonsShown false), a limited load is made.
			if (sender is TabControl)
			{
				if ((SelectedTab == ControlpointTabPageType.Persons) && !m_PersonsShown)
				{
					LoadAndPopulatePersons(true);
				}

				UpdateDirtyTabPages();
			}
		}

		/// <summary>
		/// With limitPersons true, a quick load runs with no wait dialog and the dirty flag is
		/// kept. With false, a full load runs behind a wait dialog and the persons dirty flag is
		/// cleared afterwards, whether or not the call succeeded.
		/// </summary>
		private void LoadAndPopulatePersons(bool limitPersons)
		{
			if (SelectedTab != ControlpointTabPageType.Persons)
			{
				return;
			}
			Winforms.WaitModalDialog waitModalDialog = null;
			if (!limitPersons)
			{
				waitModalDialog = Winforms.WaitModalDialog.ShowMarqueeScreenCentered(UnilockResources.Global_UniLockNetTitle, "Henter personer med adgang til dette k-punkt");
			}
			// The service call fills the access count, access list and valid and invalid key
			// counts through out fields. PopulatePersons runs only on an ok or empty result.
			if (ULServiceClient.UniqueInstance.Data.GetPersonAndKeyAccessForControlPoint(m_EditKPunkt.OID, limitPersons, out m_PersonsAccessCount, out m_PersonAccesses, out m_NumberOfValidKeys, out m_NumberOfInvalidKeys).IsOkOrEmptyResult)
			{
				PopulatePersons();
			}
			if (!limitPersons)
			{
				waitModalDialog?.Close();
				SetPersonsDirty(false);
			}
		}

		/// <summary>
		/// The tab type comes from the selected page's Tag. This requires a selected tab and a
		/// ControlpointTabPageType in each page's Tag.
		/// </summary>
		private ControlpointTabPageType SelectedTab
		{ get { var index = tabControl_KPunkter1.SelectedIndex; return (ControlpointTabPageType)tabControl_KPunkter1.TabPages[index].Tag; } }

		private void btnUsedBy_Clicked(object sender, EventArgs e)
		{
			LoadAndPopulateUsedBy();
		}
		
		/// <summary>
		/// Checks the number of control points against the licensed maximum
		/// </summary>
		/// <returns>True if license violation</returns>
		private bool CheckForLicenseViolation(CallingMethod callingMethod)
		{
			// Having no current rights counts as a violation, and a demo license is never a
			// violation.
			if (ULLicense.Instance.CurrentRights == null)
			{
				return true;
			}
			if (ULLicense.Instance.LicenseInfo.LicenseAndFileInfo.IsDemo)
			{
				return false;
			}
			// If the MaxNoKpunkter permission is missing, max becomes 0.
			var max = ULLicense.Instance.CurrentRights.GetActivePermission(LicenseRight.MaxNoKpunkter)?.RightValue ?? 0;

			// OnAdd and OnAddEqual pass only while the row count is below max, allowing one more.
			// OnAccept passes while the count is at most max. For example, with max 10, an add
			// passes at 9 rows but fails at 10; an accept passes at 10 rows and fails at 11. Any
			// other calling method is never a violation.
			switch (callingMethod)
				{
				case CallingMethod.OnAdd:
					if (ObjectListAll.NumberOfRows < max)
					{
						return false;
					}
					break;

				case CallingMethod.OnAddEqual:
					if (ObjectListAll.NumberOfRows < max)
					{
						return false;
					}
					break;

				case CallingMethod.OnAccept:
					if (ObjectListAll.NumberOfRows <= max)
					{
						return false;
					}
					break;

				default:
					return false;
			}
			// On a violation, a create message with result MaximumValueExceeded is built for
			// control points, with the module name and max, shown to the user, and true is
			// returned.
			var persistenceMsgNoMax = PersistenceInfo.PersistenceMessageFactory.GetPersistenceMessage(PersistenceInfo.PersistenceAction.Create, UniLockDBResultEnums.MaximumValueExceeded, PersistenceInfo.PersistenceObjectInfoFactory.Fast.Get(UniLockObjectType.ControlPoint), ProgramLicense.GetModuleName(125, 512, LicenseRight.MaxNoKpunkter), max);
			ShowMessageBox(persistenceMsgNoMax);
			return true;
		}

		private void UiOnTabPageSizeChanged(object sender, EventArgs e)
		{
			// Only the panel on the resized page is refitted to its split container's width.
			if (object.Equals(sender, tabPage_UsedBy))
			{
				ResizeBaseControlGridView(p_UsedBy, GetSplitContainerWidthGridView(sc_UsedBy), true);
			}
			else if (object.Equals(sender, tabPage_PersonsAccess))
			{
				ResizeBaseControlGridView(p_PersonsAccess, GetSplitContainerWidthGridView(sc_PersonsAccess), true);
			}
			else if (object.Equals(sender, tabPage_TimeTables))
			{
				ResizeBaseControlGridView(p_Timetables, GetSplitContainerWidthGridView(sc_Timetables), true);
			}
		}

		private void UiOnSplitterMoved(object sender, SplitterEventArgs e)
		{
			// A moved splitter refits all three panels, since any of their containers may have
			// changed width.
			ResizeBaseControlGridView(p_UsedBy, GetSplitContainerWidthGridView(sc_UsedBy), true);
			ResizeBaseControlGridView(p_PersonsAccess, GetSplitContainerWidthGridView(sc_PersonsAccess), true);
			ResizeBaseControlGridView(p_Timetables, GetSplitContainerWidthGridView(sc_Timetables), true);
		}

		private void UiOnMinimumSizeChanged(object sender, MinimumSizeEventArgs e)
		{
			UiOnMinimumSizeChangedBase(sender, e);
		}



		#endregion Methods

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Designer components are disposed only on explicit disposal; base.Dispose always
			// runs.
			if (disposing && (components != null))
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}


	}
}
