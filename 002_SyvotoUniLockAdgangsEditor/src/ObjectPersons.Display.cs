/*
 * Holds the person window's helpers that load installation setups from the service client and fill
 * the derived parts of the screen. Each setup loader falls back to an empty list, or leaves the
 * labels as they are, when the service gives nothing, so later code can use the setups without
 * null checks. MasterDataTextBoxes and MasterDataLabels pair the thirteen master data fields by
 * position, with index i standing for field number i + 1; the search name generation and the field
 * naming both depend on that order. ShowDoors rebuilds the door list only while m_DoorDirty is
 * set.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Syvoto.UniLock.Common.CommonClassLib.PersonSearchName;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.LiveDataTypes;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid.DataCells.Value;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid.DataRows.Value;
using Syvoto.UniLock.AdgangsEditor.Controls.TimePeriods;

namespace Syvoto.UniLock.AdgangsEditor
{
    /// <summary>
    /// The person window's loading of its setups (field names, search name, groups, picture
    /// path) and the parts of the screen that show derived values (picture, validity, counts,
    /// doors).
    /// </summary>
    public partial class ObjectPersons
    {
        private TreeViewNavigationHelperType m_NavigationHelper;

        /// <summary>
        /// Builds a new array on each read, in field order: index 0 is field 1 and index 12 is
        /// field 13.
        /// </summary>
        private TextBox[] MasterDataTextBoxes => new[]
        {
            tbFirstName_Data1, tbLastname_Data2, textBox_Personer_Stamdata3, textBox_Personer_Stamdata4, textBox_Personer_Stamdata5,
            textBox_Personer_Stamdata6, textBox_Personer_Stamdata7, textBox_Personer_Stamdata8, textBox_Personer_Stamdata9,
            textBox_Personer_Stamdata10, textBox_Personer_Stamdata11, textBox_Personer_Stamdata12, textBox_Personer_Stamdata13
        };

        private Label[] MasterDataLabels => new[]
        {
            label_Personer_Stamdata1, label_Personer_Stamdata2, label_Personer_Stamdata3, label_Personer_Stamdata4, label_Personer_Stamdata5,
            label_Personer_Stamdata6, label_Personer_Stamdata7, label_Personer_Stamdata8, label_Personer_Stamdata9,
            label_Personer_Stamdata10, label_Personer_Stamdata11, label_Personer_Stamdata12, label_Personer_Stamdata13
        };

        /// <summary>
        /// Disposes the old picture after swapping it out, except when the same instance is set
        /// again, since disposing it would destroy the image now on screen. Passing null clears the
        /// box and disposes the old picture.
        /// </summary>
        private void SetPersonImage(Image image)
        {
            Image previous = pictureBox_Personer_Stamdata1.Image;
            pictureBox_Personer_Stamdata1.Image = image;
            if (previous != null && !ReferenceEquals(previous, image))
            {
                previous.Dispose();
            }
        }

        /// <summary>The periods can be edited only while validity control is on.</summary>
        private void SetValidityPeriodControlsEnabled()
        {
            ultpValidityPeriods.Enabled = m_ValidityCheckPeriod.Checked;
        }

        /// <summary>
        /// A person without validity control is always valid; with it, only while one of the
        /// periods is running now.
        /// </summary>
        private void SetCurrentValidity()
        {
            // When validity control is off, the person is valid straight away. When it is on, the
            // periods are asked only if the view is a ValidityPeriodsView with a container;
            // otherwise the person shows as invalid.
            bool valid = !m_ValidityCheckPeriod.Checked;
            if (!valid && ultpValidityPeriods.View is ValidityPeriodsView view && view.PeriodsContainer != null)
            {
                valid = view.PeriodsContainer.GetPeriodStatus() == PeriodStatus.Active;
            }

            m_GyldighedTextStatus.Text = valid ? AdgangsEditorResources.Validity_Valid : AdgangsEditorResources.Validity_Invalid;
        }

        private void ShowNumberOfDoorsAndTimeTables()
        {
            // Each label shows the current row count of its grid.
            lblSelectedNumberOfDoorsAndTimeTables.Text = string.Format(AdgangsEditorResources.ObjectPerson_SelectedNumberOfDoorsAndTimeTables, ValgteKPunktTabel.NumberOfRows);
            lblAvailableNumberOfDoors.Text = string.Format(AdgangsEditorResources.ObjectPerson_AvailableNumberOfDoors, ValgbareKPunkter.NumberOfRows);
            lblAvailableNumberOfTimeTables.Text = string.Format(AdgangsEditorResources.ObjectPerson_AvailableNumberOfTimeTables, ValgbareTidstabeller.NumberOfRows);
        }

        /// <summary>The master data labels show the field names set up for the installation (Danish names).</summary>
        private void LoadAndSetMasterFieldNaming()
        {
            // If the load fails, comes back empty or gives null, every label keeps its designer
            // text.
            if (!ULServiceClient.UniqueInstance.Data.LoadPersonMasterFieldNaming(out m_FieldNames, FieldNameCulture.FieldShowCultureDK).IsOkOrEmptyResult || m_FieldNames == null)
            {
                return;
            }

            Label[] labels = MasterDataLabels;
            for (int i = 0; i < labels.Length; i++)
            {
                string fieldName;
                // Field numbers start at 1, so label 0 is looked up as field 1. A field with no
                // name or an empty name keeps its current label.
                if (m_FieldNames.LookupField(i + 1, out fieldName) && !string.IsNullOrEmpty(fieldName))
                {
                    labels[i].Text = fieldName;
                }
            }
        }

        private void LoadSearchNameSetup()
        {
            List<DomPersonMasterFieldSetup> searchNameSetups;
            // Cleared first, so a failed load leaves no setups rather than the previous ones.
            m_SearchNameSetups.Clear();
            if (ULServiceClient.UniqueInstance.Data.LoadPersonSearchNameSetup(out searchNameSetups).IsOkOrEmptyResult && searchNameSetups != null)
            {
                m_SearchNameSetups.AddRange(searchNameSetups);
            }
        }

        private void LoadAllGroups()
        {
            List<dbPersonGruppe> groups;
            // Only a null list is replaced, with an empty one; the result code is not read.
            ULServiceClient.UniqueInstance.Data.LoadPersistedULPersonGrupper(out groups);
            m_AllGroups = groups ?? new List<dbPersonGruppe>();
        }

        private void LoadPicturePathSetup()
        {
            ULServiceClient.UniqueInstance.Data.LoadPersonPicturePathSetup(out m_PicturePathSetups);
            if (m_PicturePathSetups == null)
            {
                m_PicturePathSetups = new List<DomPersonMasterFieldSetup>();
            }
        }

        /// <summary>
        /// Takes the installation's way of making search names; unless it is None, the search name
        /// follows the master data fields as they are typed.
        /// </summary>
        private void SetupSearchNameFormatterTextSources()
        {
            m_CurrentSearchNameFormatterMode = EnvironmentSetup.AutoUdfyldPersonnavn;
            foreach (TextBox textBox in MasterDataTextBoxes)
            {
                // Removing the handler before adding it keeps one subscription per box when this
                // runs again, so each change makes the name only once.
                textBox.TextChanged -= OnSearchNameSourceChanged;
                textBox.TextChanged += OnSearchNameSourceChanged;
            }
        }

        private void OnSearchNameSourceChanged(object sender, EventArgs e)
        {
            // No name is generated while the form is being filled or while the mode is None.
            if (m_Populating || (AutoGenerateSearchname)m_CurrentSearchNameFormatterMode == AutoGenerateSearchname.None)
            {
                return;
            }

            GenerateSearchName();
        }

        /// <summary>Makes the search name from the master data on screen, as the installation has set it up.</summary>
        private void GenerateSearchName()
        {
            var masterData = new LDPersonMasterData();
            TextBox[] textBoxes = MasterDataTextBoxes;
            for (int i = 0; i < textBoxes.Length; i++)
            {
                // The trimmed text of box i goes in as field i + 1, so the thirteen boxes fill
                // fields 1 to 13.
                masterData[(MasterDataFieldNumber)(i + 1)] = textBoxes[i].Text.Trim();
            }

            var mode = (AutoGenerateSearchname)m_CurrentSearchNameFormatterMode;
            // None is mapped to FirstnameSurname, so a direct call still produces a name. If no
            // generator is returned, the name box is left unchanged.
            IPersonSearchNameGenerator generator = PersonSearchNameGeneratorFactory.GetGenerator(
                mode == AutoGenerateSearchname.None ? AutoGenerateSearchname.FirstnameSurname : mode, m_SearchNameSetups);
            if (generator != null)
            {
                tbObjectName.Text = generator.GetSearchName(masterData);
            }
        }

        private void ShowAccessRights()
        {
            ShowNumberOfDoorsAndTimeTables();
        }

        /// <summary>Lists the doors the person can open (own rights and groups' rights), when they have changed.</summary>
        private void ShowDoors()
        {
            // Skipped when nothing has changed since the last build.
            if (!m_DoorDirty)
            {
                return;
            }

            // The door names are fetched the first time they are needed and kept for later calls.
            if (m_EditControlPointOidDictionary == null)
            {
                ULServiceClient.UniqueInstance.Data.GetPersistedULOIDDictionary(out m_EditControlPointOidDictionary, UniLockObjectType.ControlPoint);
            }

            Image doorImage = ImageListBase.Images[ImageIndexFromType(UniLockObjectType.KPunkt)];
            Image timetableImage = ImageListBase.Images[ImageIndexFromType(UniLockObjectType.TidstabelKPunkt)];

            // Rebuilds the list with one row per effective right, holding its door and its
            // timetable. A door id that is not in the dictionary shows no name, and a missing
            // timetable id is looked up as 0.
            KPunktAccessList.DataRows.Clear();
            foreach (dbEffektivAdgangsRettighed right in m_EditEffectiveAccessRights.Values)
            {
                string doorName = string.Empty;
                m_EditControlPointOidDictionary?.Elements.TryGetValue(right.ControlPointOid, out doorName);
                KPunktAccessList.CreateAndAddRow(new DataRowValues(
                    new DataCellValues(right.ControlPointOid, doorImage, doorName),
                    new DataCellValues(right.TidstabelOid, timetableImage, FindTimetableName(right.TidstabelOid ?? 0))));
            }

            lblNumberOfAccessibleDoors.Text = string.Format(AdgangsEditorResources.ObjectPerson_NumberOfAccessibleDoors, KPunktAccessList.NumberOfRows);
            // Cleared only after the rows and the count are in place.
            m_DoorDirty = false;
        }
    }
}
