/*
 * Edits the person-group and access-right export options of an exchange driver setup. Init loads
 * the selectable person groups into the object selector. Populate keeps the given setup and copies
 * its flags and selected group ids into the radio buttons, check boxes and selector. Persist
 * writes the controls back into whichever setup it is given, and DirtyCheck compares the controls
 * with the kept setup. Each part is handled only when the setup implements
 * IExportDriverSetupPersonGroups or IExportDriverSetupAccessRights, and the two are checked
 * independently. The group access-rights check box follows the radio buttons: it is editable only
 * while specified persons are chosen, and it is forced on otherwise.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using Syvoto.UniLock.AdgangsEditor.Controls;
using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector;
using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Containers;
using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Standard;
using Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Common.Interfaces;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;
using Syvoto.UniLock.Common.Types.DataExchange.Export.DriverSetup;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid.Columns;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid.Setup;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Common.Controls
{
    public partial class SPSelectGroups : ChildSetupPanel, ISetupPanelUserControl, ISPExchangeViewPopulate<ExchangeDriverSetup>
    {
        /// <summary>
        /// Last value passed to ControlsEnabling; the radio handler reads it so that choosing
        /// specified persons never enables the group access-rights box while the panel is disabled.
        /// </summary>
        private bool m_Enabled;
        /// <summary>
        /// Setup last passed to Populate; DirtyCheck compares against it and Clear writes into it.
        /// While it is null or implements neither interface, only the selector's own dirty state
        /// counts.
        /// </summary>
        private ExchangeDriverSetup m_ExchangeDriverSetup;

        /// <summary>
        /// The selector works on long ids (group OIDs); its Updated event feeds DirtyCheck and jump
        /// requests are handed to NotifyJumpToObject.
        /// </summary>
        public SPSelectGroups()
        {
            InitializeComponent();

            m_Enabled = false;

            osPersonGroups.InitView(new ObjectSelectorView<long>());
            osPersonGroups.View.JumpButtonsVisible = true;
            osPersonGroups.View.AvailableObjectDescription = "Valgbare persongrupper";
            osPersonGroups.View.SelectedObjectDescription = "Valgte persongrupper";
            osPersonGroups.View.Updated += UiOnDirtyChanged;
            osPersonGroups.View.JumpToObject += NotifyJumpToObject;
            osPersonGroups.View.Setup(GetSetup());
        }

        public string GroupsSelectionHeadline
        {
            get => gbGroupsSelection.Text;
            set => gbGroupsSelection.Text = value;
        }

        /// <summary>
        /// An empty or null description hides the label so that it takes no space in the layout.
        /// </summary>
        [Editor(typeof(MultilineStringEditor), typeof(UITypeEditor))]
        public string GroupsSelectionDescription
        {
            get => lGroupsSelectionDescription.Text;
            set
            {
                lGroupsSelectionDescription.Text = value;
                lGroupsSelectionDescription.Visible = !string.IsNullOrEmpty(value);
            }
        }

        public bool PersonsSelectionVisible
        {
            get => tlpPersonsSelection.Visible;
            set => tlpPersonsSelection.Visible = value;
        }

        public string AllPersonsDescription
        {
            get => rbAllPersons.Text;
            set => rbAllPersons.Text = value;
        }

        public string SelectedPersonsDescription
        {
            get => rbSelectedPersons.Text;
            set => rbSelectedPersons.Text = value;
        }

        public bool AccessRightsSelectionVisible
        {
            get => gbAccessRightsSelection.Visible;
            set => gbAccessRightsSelection.Visible = value;
        }

        public string AccessRightsSelectionHeadline
        {
            get => gbAccessRightsSelection.Text;
            set => gbAccessRightsSelection.Text = value;
        }

        [Editor(typeof(MultilineStringEditor), typeof(UITypeEditor))]
        public string AccessRightsSelectionDescription
        {
            get => lAccessRightsSelectionDescription.Text;
            set
            {
                lAccessRightsSelectionDescription.Text = value;
                lAccessRightsSelectionDescription.Visible = !string.IsNullOrEmpty(value);
            }
        }

        /// <summary>
        /// A null sequence returns at once and leaves the selector's current list as it is; each
        /// group becomes an entry keyed by OID, with the selector's shared image and the group's
        /// name.
        /// </summary>
        public void Init(IEnumerable<dbPersonGruppe> groups)
        {
            if (groups == null)
            {
                return;
            }

            List<ObjectInfo<long>> objectInfos = new List<ObjectInfo<long>>();
            foreach (dbPersonGruppe group in groups)
            {
                objectInfos.Add(new ObjectInfo<long>(group.OID, osPersonGroups.View.Image, group.ObjectName));
            }

            ((IObjectSelectorView<long>)osPersonGroups.View).Init(objectInfos);
        }

        /// <summary>
        /// The chained assignments reset both the controls and the kept setup's flags to false.
        /// Turning off specified persons can fire the radio handler, which checks the group
        /// access-rights box, so the assignment to cbAllGroupAccessRights must come after the radio
        /// buttons to leave it false.
        /// </summary>
        public void Clear()
        {
            if (m_ExchangeDriverSetup is IExportDriverSetupPersonGroups exceptedDriverSetup)
            {
                rbSelectedPersons.Checked = exceptedDriverSetup.ExportSelectedPersonGroups = false;
                rbAllPersons.Checked = !rbSelectedPersons.Checked;
                cbAllGroupAccessRights.Checked = exceptedDriverSetup.ExportAllPersonGroups = false;
            }

            osPersonGroups.View.Clear();

            if (m_ExchangeDriverSetup is IExportDriverSetupAccessRights setupAccessRights)
            {
                cbValidityPeriods.Checked = setupAccessRights.ExportValidityPeriods = false;
                cbDirectAccessRights.Checked = setupAccessRights.ExportDirectAccessRights = false;
            }
        }

        /// <summary>
        /// The group access-rights box needs both conditions, e.g. enabled true with "all persons"
        /// chosen leaves it disabled.
        /// </summary>
        public void ControlsEnabling(bool enabled)
        {
            m_Enabled = enabled;
            rbAllPersons.Enabled = m_Enabled;
            rbSelectedPersons.Enabled = m_Enabled;
            osPersonGroups.View.Enabled = m_Enabled;
            cbValidityPeriods.Enabled = m_Enabled;
            cbDirectAccessRights.Enabled = m_Enabled;
            cbAllGroupAccessRights.Enabled = rbSelectedPersons.Checked && m_Enabled;
        }

        /// <summary>
        /// IsPopulating stops DirtyCheck from running on every event the control changes fire; the
        /// finally block clears it and runs one check against the new setup.
        /// </summary>
        public void Populate(ExchangeDriverSetup driverSetup)
        {
            IsPopulating = true;

            try
            {
                // This is assigned before the controls change because the radio handler fired by
                // rbSelectedPersons reads ExportAllPersonGroups from this field.
                m_ExchangeDriverSetup = driverSetup;

                if (m_ExchangeDriverSetup is IExportDriverSetupPersonGroups exportDriverSetup)
                {
                    rbSelectedPersons.Checked = exportDriverSetup.ExportSelectedPersonGroups;
                    rbAllPersons.Checked = !rbSelectedPersons.Checked;
                    ((IObjectSelectorView<long>)osPersonGroups.View).Populate(new HashSet<long>(exportDriverSetup.SelectedPersonGroups));
                    cbAllGroupAccessRights.Checked = exportDriverSetup.ExportAllPersonGroups;
                }
                else
                {
                    // Without group options the panel shows "all persons" with group access rights
                    // checked, the same state the radio handler forces for that choice.
                    rbSelectedPersons.Checked = false;
                    rbAllPersons.Checked = !rbSelectedPersons.Checked;
                    cbAllGroupAccessRights.Checked = true;
                }

                if (m_ExchangeDriverSetup is IExportDriverSetupAccessRights setupAccessRights)
                {
                    cbValidityPeriods.Checked = setupAccessRights.ExportValidityPeriods;
                    cbDirectAccessRights.Checked = setupAccessRights.ExportDirectAccessRights;
                }
                else
                {
                    cbValidityPeriods.Checked = false;
                    cbDirectAccessRights.Checked = false;
                }
            }
            finally
            {
                IsPopulating = false;
                DirtyCheck();
            }
        }

        /// <summary>
        /// Writes into the passed setup, not into the kept one, and returns OK in every case.
        /// </summary>
        public UniLockDBResult Persist(ExchangeDriverSetup driverSetup)
        {
            if (driverSetup is IExportDriverSetupPersonGroups exportDriverSetup)
            {
                exportDriverSetup.ExportSelectedPersonGroups = rbSelectedPersons.Checked;
                ((IObjectSelectorView<long>)osPersonGroups.View).Persist(out List<long> personGroups);
                exportDriverSetup.SelectedPersonGroups = personGroups;
                exportDriverSetup.ExportAllPersonGroups = cbAllGroupAccessRights.Checked;
            }

            if (driverSetup is IExportDriverSetupAccessRights exportSetupAccessRights)
            {
                exportSetupAccessRights.ExportValidityPeriods = cbValidityPeriods.Checked;
                exportSetupAccessRights.ExportDirectAccessRights = cbDirectAccessRights.Checked;
            }

            return UniLockDBResult.OK;
        }

        /// <summary>
        /// Wired only to rbSelectedPersons, so it runs on both checking and unchecking that button.
        /// Choosing specified persons restores the kept ExportAllPersonGroups value; choosing all
        /// persons disables and checks the box. Example: kept value false, user picks all persons,
        /// box becomes checked, and DirtyCheck reports dirty because true differs from false.
        /// </summary>
        private void UiOnRadionButtonCheckedChanged(object sender, System.EventArgs e)
        {
            if (rbSelectedPersons.Checked)
            {
                cbAllGroupAccessRights.Enabled = m_Enabled;
                if (m_ExchangeDriverSetup is IExportDriverSetupPersonGroups exportDriverSetup)
                {
                    cbAllGroupAccessRights.Checked = exportDriverSetup.ExportAllPersonGroups;
                }
            }
            else
            {
                cbAllGroupAccessRights.Enabled = false;
                cbAllGroupAccessRights.Checked = true;
            }

            DirtyCheck();
        }

        private void UiOnCheckBoxCheckedChanged(object sender, System.EventArgs e)
        {
            DirtyCheck();
        }

        private void UiOnDirtyChanged(object sender, System.EventArgs e)
        {
            DirtyCheck();
        }

        /// <summary>
        /// Starts from the selector's dirty state, then ORs in each mismatch between a control and
        /// the kept setup flag. Example: selector clean, cbValidityPeriods checked while
        /// ExportValidityPeriods is false, so IsDirty becomes true.
        /// </summary>
        protected override void DirtyCheck()
        {
            if (IsPopulating)
            {
                return;
            }

            IsDirty = osPersonGroups.View.IsDirty;

            if (m_ExchangeDriverSetup is IExportDriverSetupPersonGroups exportDriverSetup)
            {
                IsDirty |= !(rbSelectedPersons.Checked == exportDriverSetup.ExportSelectedPersonGroups);
                IsDirty |= !(cbAllGroupAccessRights.Checked == exportDriverSetup.ExportAllPersonGroups);
            }

            if (m_ExchangeDriverSetup is IExportDriverSetupAccessRights setupAccessRights)
            {
                IsDirty |= !(cbValidityPeriods.Checked == setupAccessRights.ExportValidityPeriods);
                IsDirty |= !(cbDirectAccessRights.Checked == setupAccessRights.ExportDirectAccessRights);
            }

            base.DirtyCheck();
        }

        /// <summary>
        /// Builds an icon column and a name column headed with the group type's name. The same
        /// column list is used by both grids, and each grid gets its own row template. Typing in a
        /// grid searches rows whose Name starts with the typed text.
        /// </summary>
        private ObjectSelectorSetup GetSetup()
        {
            IULXceedGridSetupFactory setupFactory = new ULXceedGridSetupFactory();
            List<ULXceedColumn> columns = new List<ULXceedColumn>
            {
                setupFactory.ColumnFactory.GetIconColumn("Image", 0),
                setupFactory.ColumnFactory.GetTextColumn("Name", UniLockFormatUtils.ObjectNameFromType(UniLockObjectType.Gruppe))
            };

            ULXceedGridSetup availableObjectGridSetup = new ULXceedGridSetup(
                columns,
                setupFactory.GetDataRowTemplate(columns, true, true),
                false,
                UniLockObjectType.Gruppe)
            {
                RowSearchType = RowSearchType.StartsWith,
                RowSearchFieldName = "Name"
            };
            ULXceedGridSetup selectedObjectGridSetup = new ULXceedGridSetup(
                columns,
                setupFactory.GetDataRowTemplate(columns, true, true),
                false,
                UniLockObjectType.Gruppe)
            {
                RowSearchType = RowSearchType.StartsWith,
                RowSearchFieldName = "Name"
            };

            // The first grid setup is for the available groups, the second for the selected ones.
            return new ObjectSelectorSetup(UniLockObjectType.Gruppe, availableObjectGridSetup, selectedObjectGridSetup);
        }
    }
}
