/*
 * Shows the people recorded in monitored areas in two grids: the full list on the first tab and a
 * name-filtered list on the second. On load the people are fetched once through the service
 * client, wrapped in view models sorted by name and bound to the first grid; after that,
 * PersonInAreaChanged events add, update or remove view models in that list in place. A search
 * dialog sends its text back through PropertyChanged, and the filtered list is then rebuilt from
 * the full list. The move, empty-all and print actions open dialogs, and the status label counts
 * the rows of whichever tab is selected.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using Syvoto.SharedLibrary;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.SharedLibrary.Winforms;
using Syvoto.UniLock.AdgangsEditor.Area.Dialogs;
using Syvoto.UniLock.AdgangsEditor.Area.ViewModel;
using Syvoto.UniLock.AdgangsEditor.Print.Area;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.Operators;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Types.LiveDataTypes.AreaMonitoring;
using Syvoto.UniLock.Common.UnilockControls;
using Syvoto.UniLock.Common.UnilockControls.Forms;
using Syvoto.UniLock.Common.UnilockControls.OperatorRights;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid.Columns;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid.DataRows.Template;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid.Setup;

using Xceed.Grid;

namespace Syvoto.UniLock.AdgangsEditor.Area
{
    public partial class PersonOverview : OperatorRightsBase, ILayoutForm, IPositionedForm
    {
        #region Members

        /// <summary>
        /// Row height that BindDataAndConfigureGrid applies to the persons grid's row template each
        /// time data is bound.
        /// </summary>
        private const int DefaultRowHeight = 18;

        /// <summary>
        /// Each search replaces this instance, so searchGrid is rebound to the new list every time
        /// it is rebuilt.
        /// </summary>
        private BindingList<AreaMonitoringPersonViewModel> m_FilteredPersonInAreaViewModelList = new BindingList<AreaMonitoringPersonViewModel>();
        /// <summary>
        /// LoadData replaces this instance, so the list bound in the constructor is dropped and the
        /// grid has to be rebound. The change handler edits whichever list this field holds at that
        /// moment.
        /// </summary>
        private BindingList<AreaMonitoringPersonViewModel> m_PersonInAreaViewModelList = new BindingList<AreaMonitoringPersonViewModel>();
        /// <summary>
        /// Last text received from the search dialog; UpdateFilteredPersonList matches names
        /// against it.
        /// </summary>
        private string m_SearchString = "";
        #endregion

        #region ILayoutForm and IPositionForm implementations

        /// <summary>Gets or sets the object type this form handles</summary>
        public UniLockObjectType ObjectType { get; set; } = UniLockObjectType.ReportAreaAdmin;

        /// <summary>Gets or sets the object sub type this form handles</summary>
        public UniLockObjectType SubObjectType { get; set; } = UniLockObjectType.WindowareaOverview;

        /// <summary>Returns the window type for this window</summary>
        public override int WindowNumber => 333;

        /// <summary>Reads operator settings from the form</summary>
        /// <param name="operatorSettings">Operator settings to store the form settings in</param>
        public void GetOperatorSettings(OperatorSettings operatorSettings) {
             // Both grids' layouts are stored, and SetOperatorSettings reads them back in the same
             // order.
             operatorSettings.SaveGridState(personsGrid);
             operatorSettings.SaveGridState(searchGrid);
        }

        /// <summary>Applies operator settings on to the form</summary>
        /// <param name="operatorSettings">Operator settings to set on the form</param>
        public void SetOperatorSettings(OperatorSettings operatorSettings) {
            operatorSettings.LoadGridState(personsGrid);
            operatorSettings.LoadGridState(searchGrid);
        }

        #endregion

        /// <summary>Sets the operators rights on the UI</summary>
        /// <param name="accessRight">Operator rights</param>
        public void SetOperatorRights(AccessRight accessRight) {}
        #region initialization

        /// <summary>
        /// InitializeComponent has to run first so the grids exist; InitGrid then replaces the
        /// designer's header row and row template and binds each grid to its own list.
        /// </summary>
        public PersonOverview() {
            InitializeComponent();
            InitGrid(personsGrid, m_PersonInAreaViewModelList);
            InitGrid(searchGrid, m_FilteredPersonInAreaViewModelList);
        }

        /// <summary>
        /// Replaces the designer's header rows with one sortable header row and switches selection
        /// to MultiExtended, overriding the designer's single selection so several people can be
        /// passed to the move dialog.
        /// </summary>
        private void InitGrid(ULXceedGrid grid, BindingList<AreaMonitoringPersonViewModel> dataSource) {
            grid.FixedHeaderRows.Clear();
            var row = new ULColumnManagerRow(21) {AllowSort = true};
            grid.FixedHeaderRows.Add(row);

            grid.DataRowTemplate = DataRowTemplateFactory.Get(true);

            grid.InitColumnSetups(GetColumnSetups(), false);

            grid.SelectionMode = SelectionMode.MultiExtended;
            grid.DataSource = dataSource;
            // The column is found by the field name given in GetColumnSetups, so this line has to
            // come after InitColumnSetups; the grid starts sorted descending on the last-event
            // column.
            grid.Columns["LastEventFullDescription"].SortDirection = SortDirection.Descending;
        }

        /// <summary>
        /// Three text columns are bound by view model property name, and visibleIndex fixes their
        /// order from 0 to 2. The name and area columns fill the free space; the last-event column
        /// uses MinSize.
        /// </summary>
        private List<ULXceedColumn> GetColumnSetups() {
            IULXceedGridSetupFactory gridSetupFactory = new ULXceedGridSetupFactory();

            return new List<ULXceedColumn> {
                gridSetupFactory.ColumnFactory.GetTextColumn("Name", AdgangsEditorResources.PersonOverview_GetColumnSetups_Person, SortDirection.None, ColumnSizeType.FillSpace, 200, visibleIndex: 0),
                gridSetupFactory.ColumnFactory.GetTextColumn("AreaNames", AdgangsEditorResources.PersonOverview_GetColumnSetups_Område, SortDirection.None, ColumnSizeType.FillSpace, 200, visibleIndex: 1),
                gridSetupFactory.ColumnFactory.GetTextColumn("LastEventFullDescription", AdgangsEditorResources.PersonOverview_GetColumnSetups_Seneste_Hendelse, SortDirection.None, ColumnSizeType.MinSize, 200, visibleIndex: 2),
            };
        }

        /// <summary>
        /// Loads the data synchronously through the shared service client. The out list is turned
        /// into view models and ordered by Name before it is wrapped, so the first grid starts
        /// sorted alphabetically even though its own sort is set on another column.
        /// </summary>
        private void LoadData() {
            ULServiceClient
                .UniqueInstance.
                Data.
                Load_PeopleInArea(out List<LDAreaMonitoringPerson> person);

            var sortedList = person.Select(InitNewViewModel).OrderBy(p => p.Name).ToList();
            m_PersonInAreaViewModelList = new BindingList<AreaMonitoringPersonViewModel>(sortedList);
        }

        /// <summary>
        /// New view models are filled by the same UpdateViewModel that refreshes existing ones, so
        /// both paths copy the same fields.
        /// </summary>
        private static AreaMonitoringPersonViewModel InitNewViewModel(LDAreaMonitoringPerson person) {
            var areaMonitoringPersonViewModel = new AreaMonitoringPersonViewModel();
            UpdateViewModel(areaMonitoringPersonViewModel, person);
            return areaMonitoringPersonViewModel;
        }

        /// <summary>
        /// When LastEvent is null, EventCauseName and EventTime are left unchanged, so a view model
        /// that is being updated keeps the values of its previous event.
        /// </summary>
        private static void UpdateViewModel(AreaMonitoringPersonViewModel areaMonitoringPersonViewModel, LDAreaMonitoringPerson person) {
            areaMonitoringPersonViewModel.SourceObject = person;
            areaMonitoringPersonViewModel.OID = person.OID;
            areaMonitoringPersonViewModel.Name = person.Name;
            areaMonitoringPersonViewModel.AreaNames = person.GetAreaRelationsDisplayString();
            if(person.LastEvent != null) {
                areaMonitoringPersonViewModel.EventCauseName = person.LastEvent.EventCauseName;
                areaMonitoringPersonViewModel.EventTime = person.LastEvent.EventTime;
            }            
        }

        /// <summary>
        /// Clears the binding before assigning the new list, then sets the row height and refreshes
        /// the count label for the new rows.
        /// </summary>
        private void BindDataAndConfigureGrid(BindingList<AreaMonitoringPersonViewModel> model) {
            UnbindData();
            personsGrid.DataSource = model;
            personsGrid.DataRowTemplate.Height = DefaultRowHeight;
            UpdatePersonCountLabel();
        }

        private void UnbindData() {
            personsGrid.DataSource = null;
        }

        /// <summary>
        /// The order matters. The toolbar is set from permissions, the data is loaded and bound,
        /// the layout is restored, and only then is the change event subscribed, so no event
        /// reaches a list that has not been loaded.
        /// </summary>
        protected override void OnLoad(EventArgs eventArgs) {
            base.OnLoad(eventArgs);

            UpdateToolbar();
            
            LoadData();
            BindDataAndConfigureGrid(m_PersonInAreaViewModelList);

            WindowManager.LoadWindowLayout(WindowNumber);
            ULServiceClient.UniqueInstance.EventDispatcher.PersonInAreaChanged += EventDispatcher_PersonInAreaChanged;
        }

        /// <summary>
        /// The license check runs before base.OnShown raises the Shown event.
        /// </summary>
        protected override void OnShown(EventArgs e) {

            AdjustLicense();
            base.OnShown(e);
        }

        /// <summary>
        /// Both buttons are enabled only with Write rights on this ObjectType/SubObjectType pair.
        /// Otherwise each button's text is passed as {0} to a resource format string. The context
        /// menu's move item is not disabled here, so MovePerson_Click checks the rights again.
        /// </summary>
        protected void UpdateToolbar() {
            toolStripButtonEmptyAllAreas.Enabled = OperatorSession.CurrentSession.Permissions.GetForObject(ObjectType, SubObjectType) == AccessRight.Write;
            toolStripButtonMovePerson.Enabled = OperatorSession.CurrentSession.Permissions.GetForObject(ObjectType, SubObjectType) == AccessRight.Write;

            if (!toolStripButtonEmptyAllAreas.Enabled) {
                toolStripButtonEmptyAllAreas.Text = string.Format(AdgangsEditorResources.Area_UpdateToolbar__0_Mangler_operatør_rettighed, toolStripButtonEmptyAllAreas.Text);
                toolStripButtonMovePerson.Text = string.Format(AdgangsEditorResources.Area_UpdateToolbar__0_Mangler_operatør_rettighed, toolStripButtonMovePerson.Text);
            }
        }

        /// <summary>
        /// Unsubscribes from the change event so a closed form no longer receives events; the
        /// dispatcher is checked for null first.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e) {
             if (ULServiceClient.UniqueInstance.EventDispatcher != null) {
                 ULServiceClient.UniqueInstance.EventDispatcher.PersonInAreaChanged -= EventDispatcher_PersonInAreaChanged;
             }
             base.OnClosing(e);
        }

        #endregion

        #region Event handlers

        private void EventDispatcher_PersonInAreaChanged(AreaMonitoringPersonChanged areaMonitoringPersonChange) {
            SafeInvoker.Call(() => {
                                 // Records whether the view was at the first sorted row before the
                                 // change, so it can return to the new first row afterwards; the
                                 // Count check avoids indexing an empty grid.
                                 bool scrollToTopOnUpdate = personsGrid.DataRows.Count > 0 && personsGrid.FirstVisibleRow == personsGrid.GetSortedDataRows(false)[0];
                                 // People are matched by OID. Created and Updated are handled
                                 // alike: an unknown OID is added and a known one is updated in
                                 // place.
                                 var personInArea = m_PersonInAreaViewModelList.FirstOrDefault(a => a.OID == areaMonitoringPersonChange.AreaMonitoringPerson.OID);

                                if (areaMonitoringPersonChange.ObjectState == ObjectChangedEvent.Created || areaMonitoringPersonChange.ObjectState == ObjectChangedEvent.Updated) {
                                    if(personInArea == null) {
                                        m_PersonInAreaViewModelList.Add(InitNewViewModel(areaMonitoringPersonChange.AreaMonitoringPerson));
                                    }
                                    else {
                                        UpdateViewModel(personInArea, areaMonitoringPersonChange.AreaMonitoringPerson);
                                    }
                                }

                                 // A Deleted event for an OID not in the list changes nothing.
                                 // Only the full list changes here; the search tab is rebuilt only
                                 // when the next search string arrives.
                                 if (areaMonitoringPersonChange.ObjectState == ObjectChangedEvent.Deleted && personInArea != null) {
                                     m_PersonInAreaViewModelList.Remove(personInArea);
                                 }

                                 UpdatePersonCountLabel();

                                if (scrollToTopOnUpdate && personsGrid.DataRows.Count > 0) {
                                    personsGrid.GetSortedDataRows(false)[0].BringIntoView();
                                    // After scrolling to the first sorted row,
                                    // Application.DoEvents processes pending window messages
                                    // before the handler returns.
                                    Application.DoEvents();
                                }
                             }, this);
        }

        /// <summary>
        /// Counts the rows of the grid on the selected tab; any other tab index leaves the count at
        /// 0. For example, with three matches on the search tab the resource string is formatted
        /// with 3.
        /// </summary>
        private void UpdatePersonCountLabel() {
            int selectedTabIndex = tabControl1.SelectedIndex;
            int numberOfPeople=0;

            if(selectedTabIndex == 0) {
                numberOfPeople = personsGrid.NumberOfRows;
            } else if(selectedTabIndex == 1) {
                numberOfPeople = searchGrid.NumberOfRows;
            }
            toolStripStatusLabelPersonCount.Text = string.Format(AdgangsEditorResources.PersonOverview_UpdatePersonCountLable__0__Personer, numberOfPeople);
        }

        private void TabControl_SelectedIndexChanged(object sender, EventArgs e) {
            UpdatePersonCountLabel();
        }

        #endregion

        #region Search functionality

        /// <summary>
        /// Each click opens a new non-modal search dialog and subscribes to it, so several open
        /// dialogs can each send search strings.
        /// </summary>
        private void SearchButton_Click(object sender, EventArgs e) {
            var basicSearchDialog = new BasicSearch {Owner = this};
            basicSearchDialog.Show();
            basicSearchDialog.PropertyChanged += SearchDialog_PropertyChanged;
        }

        /// <summary>
        /// Ignores every property except SearchString; the sender is cast to BasicSearch.
        /// </summary>
        private void SearchDialog_PropertyChanged(object sender, PropertyChangedEventArgs e) {
            if (e.PropertyName != "SearchString")
                return;
            m_SearchString = ((BasicSearch) sender).SearchString;
            UpdateFilteredPersonList();
        }

        private void UpdateFilteredPersonList() {
            // Switching tabs raises SelectedIndexChanged, which updates the count label before the
            // list is rebuilt; the label is updated again at the end.
            if(tabControl1.SelectedIndex!=1) {
                tabControl1.SelectTab(1);
            }

            m_FilteredPersonInAreaViewModelList.Clear();
            // Matches names as case-insensitive substrings under the current culture. For example,
            // "an" matches both "Anna" and "Jan", and the result keeps the order of the full list.
            m_FilteredPersonInAreaViewModelList = new BindingList<AreaMonitoringPersonViewModel>(m_PersonInAreaViewModelList.Where(p => p.Name.Contains(m_SearchString, StringComparison.CurrentCultureIgnoreCase)).ToList());
            searchGrid.DataSource = m_FilteredPersonInAreaViewModelList;

            UpdatePersonCountLabel();

        }

        #endregion

        /// <summary>
        /// Takes the selection from the active tab; if nothing is selected, an empty list is passed
        /// to the modal move dialog.
        /// </summary>
        private void MovePerson_Click(object sender, EventArgs e) {
            if (OperatorSession.CurrentSession.Permissions.GetForObject(ObjectType, SubObjectType) == AccessRight.Write) {
                var selectedPeople = GetSelectedPeople();

                new MovePerson {
                                   SelectedPeopleList = selectedPeople,
                                   Owner = this
                               }.ShowDialog();
            } else {
                UMessageBox.Show(AdgangsEditorResources.Global_NoRightsForThis);
            }
        }

        /// <summary>
        /// Selected rows whose SourceObject is not an AreaMonitoringPersonViewModel are skipped; a
        /// tab index other than 0 or 1 returns an empty list.
        /// </summary>
        private List<AreaMonitoringPersonViewModel> GetSelectedPeople() {
            
            var selectedPeople = new List<AreaMonitoringPersonViewModel>();
            int selectedTabIndex = tabControl1.SelectedIndex;
            if (selectedTabIndex == 0)
            {
                foreach (DataRow dataRow in personsGrid.SelectedRows.OfType<DataRow>()) {
                    var person = dataRow.SourceObject as AreaMonitoringPersonViewModel;
                    if (person != null) {
                        selectedPeople.Add(person);
                    }
                }
            }
            else if(selectedTabIndex==1)
            {
                foreach (DataRow dataRow in searchGrid.SelectedRows.OfType<DataRow>()) {
                    var person = dataRow.SourceObject as AreaMonitoringPersonViewModel;
                    if (person != null) {
                        selectedPeople.Add(person);
                    }
                }
            }
            return selectedPeople;
        }

        /// <summary>
        /// Checks write rights again at click time before opening the modal dialog.
        /// </summary>
        private void EmptyAllAreas_Click(object sender, EventArgs e) {
            if (OperatorSession.CurrentSession.Permissions.GetForObject(ObjectType, SubObjectType) == AccessRight.Write) {
                new EmptyAllAreas {
                                      Owner = this
                                  }.ShowDialog();
            } else {
                UMessageBox.Show(AdgangsEditorResources.Global_NoRightsForThis);
            }
        }

        /// <summary>
        /// Prints a copy of the full list, whatever tab or search is active, with AreaSummary set
        /// to null.
        /// </summary>
        private void toolStripButton1_Click(object sender, EventArgs e) {
            new AreaPrint {
                                 AreaSummary = null,
                                 PeopleInArea = m_PersonInAreaViewModelList.ToList(),
                                 Owner = this
                          }.ShowDialog();
        }

        /// <summary>
        /// With the UniLock5 license right, the panel's DisplayRight is set to Hide. Without it,
        /// the license message and window manager are passed to the panel and DisplayRight is set
        /// to NoAccess.
        /// </summary>
        private void AdjustLicense() {
            if (ULLicense.Instance.CurrentRights.HasPermissionTo(LicenseRight.UniLock5, false)) {
                accessRestrictablePanel1.DisplayRight = PageRight.Hide;
            } else {
                accessRestrictablePanel1.LicenseMessage = AdgangsEditorResources.Area_Missing_License_Message;
                accessRestrictablePanel1.WindowManager = WindowManager;
                accessRestrictablePanel1.DisplayRight = PageRight.NoAccess;
            }
        }
    }
}     
