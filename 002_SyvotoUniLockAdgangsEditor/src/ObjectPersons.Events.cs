/*
 * Event handlers and helpers behind the person editor's group access rights, grid layout and key
 * warnings. To edit a group's validity periods, the code finds or creates the person's membership
 * in m_EditGroupAccessRights and opens a modal dialog on it. When the dialog reports an update,
 * the groups selection view is refreshed with the membership's own exception container or with
 * that of its shared exception period. Shared exception periods are held in
 * m_SharedExceptionPeriods, and the service is queried only while that field is null. The rest
 * builds the group selector's two grid setups, resizes grids on tab, splitter and size changes,
 * and sets the visibility of the PIN and license plate warnings from the four key containers.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector;
using Syvoto.UniLock.AdgangsEditor.ObjectPerson;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
using Syvoto.UniLock.Common.Types.DataContracts;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.ExceptionPeriods;
using Syvoto.UniLock.Common.UnilockControls;
using Syvoto.UniLock.Common.UnilockControls.EventArguments;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid.Columns;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid.Controls;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid.DataCells.Template;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid.DataRows.Template;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid.Setup;
using Syvoto.UniLock.Common.UnilockCommonResources;
using Xceed.Grid;
using Xceed.Grid.Viewers;

namespace Syvoto.UniLock.AdgangsEditor
{
    public partial class ObjectPersons : ObjectBase
    {
        private void UiOnJumpToObject(object sender, ObjectIdEventArgs e)
        {
            // Forwards the request to JumpToSelectedObject, casting the event id to the long
            // object id that call expects.
            JumpToSelectedObject(e.ObjectType, (long)e.Id);
        }

        /// <summary>
        /// Opens the validity period dialog for the group whose id is e.Id; if the shared exception
        /// periods cannot be obtained, nothing is shown.
        /// </summary>
        private void UiOnEditObject(object sender, ObjectIdEventArgs e)
        {
            Dictionary<long, dbSharedExceptionPeriod> sharedExceptionPeriods;

            if (this.GetSharedExceptionPeriods(out sharedExceptionPeriods))
            {
                PersonGroupMembership groupMembership = this.m_EditGroupAccessRights.FirstOrDefault(g => g.GroupOid == (long)e.Id);

                // A person who is not yet a member of this group gets a new membership, added to
                // the edit list before the dialog opens. This gives the dialog an object to
                // populate and lets UiOnTimePeriodsUpdated find it by GroupOid. The added entry
                // stays in the list whatever the dialog result.
                if (groupMembership == null)
                {
                    groupMembership = new PersonGroupMembership { PersonOid = this.m_EditPerson.OID, GroupOid = (long)e.Id };

                    this.m_EditGroupAccessRights.Add(groupMembership);
                }

                Form_EditValidityPeriods form = new Form_EditValidityPeriods();
                // The second argument tells the dialog whether the current license grants the
                // SetValidityPeriods right.
                form.Init(sharedExceptionPeriods, ULLicense.Instance.CurrentRights.HasPermissionTo(LicenseRight.SetValidityPeriods, false), base.WindowManager);
                // The membership is passed by ref, so Populate may reassign the local variable.
                form.Populate(ref groupMembership);

                // Handlers are attached only for the modal lifetime of the dialog; the finally
                // block detaches them even if ShowDialog throws, so the form keeps no references
                // back to this editor.
                try
                {
                    form.Updated += this.UiOnTimePeriodsUpdated;
                    form.JumpToObject += this.UiOnJumpToObject;
                    form.ShowDialog();
                }
                finally
                {
                    form.Updated -= this.UiOnTimePeriodsUpdated;
                    form.JumpToObject -= this.UiOnJumpToObject;
                }
            }
        }

        /// <summary>
        /// Returns true when the dictionary is available. Because of the short-circuit,
        /// LoadAllExceptionPeriods is called only when the cache field is null, and its out
        /// argument fills that field directly. When the load is not IsOk, the out parameter stays
        /// null and false is returned.
        /// </summary>
        private bool GetSharedExceptionPeriods(out Dictionary<long, dbSharedExceptionPeriod> sharedExceptionPeriods)
        {
            sharedExceptionPeriods = null;

            if (m_SharedExceptionPeriods != null || ULServiceClient.UniqueInstance.Data.LoadAllExceptionPeriods(out m_SharedExceptionPeriods).IsOk)
            {
                sharedExceptionPeriods = m_SharedExceptionPeriods;
            }

            return sharedExceptionPeriods != null;
        }

        /// <summary>
        /// Looks up a single shared period by oid; returns false both when the periods cannot be
        /// obtained and when the oid is not a key in the dictionary.
        /// </summary>
        private bool GetSharedExceptionPeriod(out dbSharedExceptionPeriod sharedExceptionPeriod, long periodOid)
        {
            sharedExceptionPeriod = null;

            Dictionary<long, dbSharedExceptionPeriod> exceptionPeriods;

            if (this.GetSharedExceptionPeriods(out exceptionPeriods) && exceptionPeriods.ContainsKey(periodOid))
            {
                sharedExceptionPeriod = exceptionPeriods[periodOid];
            }

            return sharedExceptionPeriod != null;
        }

        /// <summary>
        /// Runs when the dialog reports an update for group e.Id. The container shown starts as the
        /// membership's own ExceptionContainer. It is replaced by the shared period's container
        /// only when the type is UsesSharedExceptionDay, SharedExceptionPeriodId has a value, and
        /// that id is found. For example, with the shared type and id 7 present in the dictionary,
        /// period 7's container is displayed; if 7 is missing, the membership's own container is
        /// used.
        /// </summary>
        private void UiOnTimePeriodsUpdated(object sender, ObjectIdEventArgs e)
        {
            PersonGroupMembership groupMembership = this.m_EditGroupAccessRights.FirstOrDefault(gm => gm.GroupOid == (long)e.Id);

            if (groupMembership != null)
            {
                ExceptionPeriodsContainer container = groupMembership.ExceptionContainer;

                if (groupMembership.ValidityPeriodType == ValidityPeriodType.UsesSharedExceptionDay)
                {
                    if (groupMembership.SharedExceptionPeriodId.HasValue)
                    {
                        dbSharedExceptionPeriod sharedException;

                        if (this.GetSharedExceptionPeriod(out sharedException, groupMembership.SharedExceptionPeriodId.Value))
                        {
                            container = sharedException.ExceptionContainer;
                        }
                    }
                }

                this.m_GroupsSelectionView.UpdateCurrentObject(groupMembership.ValidityPeriodType, container);
            }

            // The dirty check runs even when no membership matched the id.
            this.OnDirtyCheck(null, EventArgs.Empty);
        }

        /// <summary>
        /// Builds the selector for groups with two grids. The options grid shows only an icon and
        /// the group name. The selection grid adds a status icon, from and to date columns, and an
        /// edit icon. The last argument of each column call is its position, 0 to 5.
        /// </summary>
        private ObjectSelectorSetup GetGroupsSelectionSetup()
        {
            IULXceedGridSetupFactory factory = new ULXceedGridSetupFactory();

            List<ULXceedColumn> columns = new List<ULXceedColumn>
                                              {
                                                    factory.ColumnFactory.GetIconColumn("Image", 0),
                                                    factory.ColumnFactory.GetTextColumn(OBJECT_GRID_FIELD_NAME, Common.CommonClassLib.UniLockFormatUtils.ObjectNameFromType(UniLockObjectType.Group), SortDirection.None, ColumnSizeType.Star, 0, 50, 1)
                                              };

            // Both grids search rows by the start of the text in the object name field.
            ULXceedGridSetup optionsGridSetup = new ULXceedGridSetup(columns, factory.GetDataRowTemplate(columns, true, true), false, UniLockObjectType.Group)
                                                    {
                                                        RowSearchType = RowSearchType.Starting,
                                                        RowSearchFieldName = OBJECT_GRID_FIELD_NAME
                                                    };

            // The variable is reused for the selection grid's columns; the options setup was
            // already given the first list object, which this assignment does not change.
            columns = new List<ULXceedColumn>
                          {
                                factory.ColumnFactory.GetIconColumn("Image", 0),
                                factory.ColumnFactory.GetTextColumn(OBJECT_GRID_FIELD_NAME, Common.CommonClassLib.UniLockFormatUtils.ObjectNameFromType(UniLockObjectType.Group), SortDirection.None, ColumnSizeType.Star, 0, 50, 1),
                                factory.ColumnFactory.GetIconColumn("StatusIcon", 2),
                                factory.ColumnFactory.GetTextColumn("PeriodBegin", UnilockResources.FROM, SortDirection.None, ColumnSizeType.Auto, 100, 50, 3),
                                factory.ColumnFactory.GetTextColumn("PeriodEnd", UnilockResources.TO, SortDirection.None, ColumnSizeType.Auto, 100, 50, 4),
                                factory.ColumnFactory.GetIconColumn("EditIcon", 5)
                          };

            List<IDataCellTemplate> dataCellTemplates = new List<IDataCellTemplate>();

            // loop all columns and make a dataCell, add it to the list
            foreach (ULXceedColumn column in columns)
            {
                // The two date columns get editable cells that react to double click and display
                // their value through a date-time viewer.
                if (column.FieldName == "PeriodBegin"
                    || column.FieldName == "PeriodEnd")
                {
                    // The format puts two spaces between the date and the time; the indefinite
                    // text comes from GetIndefiniteText for the column's field name.
                    UlXgDateTimeViewTextBox dateTimeViewer = new UlXgDateTimeViewTextBox
                                                                 {
                                                                     Format = "yyyy-MM-dd  HH:mm",
                                                                     IndefiniteText = GetIndefiniteText(column.FieldName)
                                                                 };

                    dataCellTemplates.Add(
                        new EditableDataCellTemplate
                            {
                                FieldName = column.FieldName,
                                HandleDoubleClick = true,
                                ViewerManager = new CellViewerManager(dateTimeViewer, "Value")
                            });
                }
                else if (column.FieldName == "EditIcon")
                {
                    dataCellTemplates.Add(
                        new CustomDataCellTemplate { FieldName = column.FieldName, HandleClick = true });
                }
                else
                {
                    dataCellTemplates.Add(
                        new CustomDataCellTemplate { FieldName = column.FieldName, HandleDoubleClick = true });
                }
            }

            // The row template is built from the per-column cell templates, in column order.
            DataRowTemplate rowTemplate = DataRowTemplateFactory.Get(dataCellTemplates, true);

            // Unlike the options grid, the selection grid allows column resizing and uses the
            // shared selection colours.
            ULXceedGridSetup selectionGridSetup = new ULXceedGridSetup(
                columns,
                rowTemplate,
                false,
                UniLockObjectType.Group)
                                                      {
                                                          RowSearchType = RowSearchType.Starting,
                                                          RowSearchFieldName = OBJECT_GRID_FIELD_NAME,
                                                          AllowColumnResize = true,
                                                          InactiveSelectionBackColor = ULXceedGridDefinitions.InactiveSelectionBackColor,
                                                          SelectionBackColor = ULXceedGridDefinitions.SelectionBackColor
                                                      };

            return new ObjectSelectorSetup(UniLockObjectType.Group, optionsGridSetup, selectionGridSetup);
        }

        /// <summary>
        /// Returns the resource text for an open-ended begin or end. Any other field name yields
        /// null, though it is called only for the two date fields.
        /// </summary>
        private string GetIndefiniteText(string fieldName)
        {
            if (fieldName == "PeriodBegin")
            {
                return UnilockResources.DEFAULT_INDEFINITE_BEGIN;
            }

            if (fieldName == "PeriodEnd")
            {
                return UnilockResources.DEFAULT_INDEFINITE_END;
            }

            return null;
        }

        /// <summary>
        /// Resizes only the grid that belongs to the tab page whose size changed; size changes from
        /// other senders are ignored.
        /// </summary>
        private void UiOnTabPageSizeChanged(object sender, EventArgs e)
        {
            if (ReferenceEquals(sender, tabPage4))
            {
                ResizeBaseControlGridView(tlp_AccessRights, GetSplitContainerWidthAccessrightsView(), true);
            }
            else if (ReferenceEquals(sender, tabPage5))
            {
                ResizeBaseControlGridView(p_UsedControlpoints, GetSplitContainerWidthGridView(sc_UsedControlpoints), true);
            }
        }

        /// <summary>
        /// A splitter move can affect either tab, so both grids are resized.
        /// </summary>
        private void UiOnSplitterMoved(object sender, SplitterEventArgs e)
        {
            ResizeBaseControlGridView(tlp_AccessRights, GetSplitContainerWidthAccessrightsView(), true);

            ResizeBaseControlGridView(p_UsedControlpoints, GetSplitContainerWidthGridView(sc_UsedControlpoints), true);
        }

        private void UiOnMinimumSizeChanged(object sender, MinimumSizeEventArgs e)
        {
            UiOnMinimumSizeChangedBase(sender, e);
        }

        /// <summary>
        /// The access rights view needs the wider of its two rows. The top row sums two split
        /// containers and the bottom row sums three. For example, top widths 200 + 300 = 500 and
        /// bottom widths 150 + 150 + 150 = 450 give 500.
        /// </summary>
        private int GetSplitContainerWidthAccessrightsView()
        {
            int minimumSizeTop = GetSplitContainerWidthGridView(sc_PersonGroupsA) + GetSplitContainerWidthGridView(sc_PersonGroupsB);

            int minimumSizeBottom = GetSplitContainerWidthGridView(sc_ControlpointsTimetablesA) + GetSplitContainerWidthGridView(sc_ControlpointsTimetablesB) + GetSplitContainerWidthGridView(sc_ControlpointsTimetablesC);

            return minimumSizeBottom > minimumSizeTop ? minimumSizeBottom : minimumSizeTop;
        }

        /// <summary>
        /// Any key change marks the editor for a dirty check and re-evaluates both key-dependent
        /// warnings.
        /// </summary>
        private void KeyContainer_ObjectHasChanged()
        {
            OnDirtyCheck(null, EventArgs.Empty);
            this.ShowOrHideNoActiveKeyWarning();
            this.ShowOrHideLicensePlateWarning();
        }

        private void cbPinCode_CheckedChanged(object sender, EventArgs e)
        {
            // The PIN textbox and the random-PIN button follow the checkbox. The no-active-key
            // warning also depends on it, so it is re-evaluated here.
            btnRandomPin.Enabled = tbPinCode.Enabled = cbPinCode.Checked;
            this.ShowOrHideNoActiveKeyWarning();
        }

        /// <summary>
        /// The warning shows only when a PIN is enabled and none of the four key containers holds
        /// an active key.
        /// </summary>
        private void ShowOrHideNoActiveKeyWarning()
        {
            this.lblNoActiveKeyWarning.Visible = this.cbPinCode.Checked &&
                                                 !this.keyContainerNormal.GetKeyObject().Aktiv &&
                                                 !this.keyContainer2.GetKeyObject().Aktiv &&
                                                 !this.keyContainer3.GetKeyObject().Aktiv &&
                                                 !this.keyContainer4.GetKeyObject().Aktiv;
        }

        /// <summary>
        /// Visible only when BrugAlleCifreTilBeregningAfNoeglekode is false and at least one of the
        /// four key containers has an active key of type TwentyCharacterLicensePlateOnlyDigitsUsed.
        /// Inactive keys of that type do not trigger it.
        /// </summary>
        private void ShowOrHideLicensePlateWarning()
        {
            this.lblLicensePlateWarning.Visible = !this.m_EnvironmentSetup.BrugAlleCifreTilBeregningAfNoeglekode &&
                                                  ((this.keyContainerNormal.GetKeyObject().Aktiv &&
                                                   this.keyContainerNormal.GetKeyObject().NoegleType == KeyCalculationType.TwentyCharacterLicensePlateOnlyDigitsUsed)
                                                  || (this.keyContainer2.GetKeyObject().Aktiv &&
                                                   this.keyContainer2.GetKeyObject().NoegleType == KeyCalculationType.TwentyCharacterLicensePlateOnlyDigitsUsed)
                                                  || (this.keyContainer3.GetKeyObject().Aktiv &&
                                                   this.keyContainer3.GetKeyObject().NoegleType == KeyCalculationType.TwentyCharacterLicensePlateOnlyDigitsUsed)
                                                  || (this.keyContainer4.GetKeyObject().Aktiv &&
                                                   this.keyContainer4.GetKeyObject().NoegleType == KeyCalculationType.TwentyCharacterLicensePlateOnlyDigitsUsed));
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on the disposing path, while base.Dispose runs in both
            // cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
