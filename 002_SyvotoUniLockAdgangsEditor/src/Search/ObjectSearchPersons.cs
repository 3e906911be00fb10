/*
 * Runs the person search dialog in one of two modes, chosen by radio buttons: a free-text search
 * or an advanced search over checkbox/textbox pairs plus person-group and control-point combo
 * boxes. On load, the advanced labels and combo boxes are filled from the data service, the dialog
 * is sized to the visible mode, and it is centred over its owner. Each search button asks the
 * service for matches into m_SearchResult and then calls PopulateSearchResult and
 * UpdateSearchResult. In the advanced mode, each checkbox is linked to its textbox by an equal Tag
 * string ("0" to "13"); the two object checkboxes use "14" and "15".
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.UnilockCommonResources;
using Syvoto.UniLock.Common.UnilockControls.Forms.ComboBoxUtil;

namespace Syvoto.UniLock.AdgangsEditor.Search
{
    public partial class ObjectSearchPersons : ObjectSearchUIBase
    {
        #region Constants

        /// <summary>
        /// Appends a colon to a label text, e.g. "Name" becomes "Name:".
        /// </summary>
        private const string COLON_FORMAT = "{0}:";
        /// <summary>
        /// Fallback label for a master data field that has no configured name.
        /// </summary>
        private const string MASTER_DATA_FORMAT = "Stamdatafelt {0}";

        #endregion Constants

        #region Constructors and Destructor

        /// <summary>Konstruktor.</summary>
        /// <param name="parentForm">Forælder (ofte en Person-editor)</param>
        public ObjectSearchPersons(ObjectBase parentForm) {
            // Init needs the controls that InitializeComponent creates, so it must come after it.
            InitializeComponent();
            Init(parentForm);
        }

        #endregion Constructors and Destructor

        /// <summary>
        /// Owner must be set before the dialog is shown, because the position is computed from it.
        /// </summary>
        private void UiOnFormLoad(object sender, EventArgs e) {
            // Labels and combo contents are rebuilt on every load, so they follow the current
            // field-name culture.
            PopulateAdvancedSearch(); // Reset advanced search to new language setting
            UiOnSearchMethodChanged(null, null); // Calculate new size
            // Centres the dialog over its owner, e.g. owner X=100, Width=800 and dialog Width=400
            // give X = 100 + (800-400)/2 = 300.
            Location = new Point(Owner.Location.X + (Owner.Width - this.Width) / 2, Owner.Location.Y + (Owner.Height - this.Height) / 2);
        }

        /// <summary>
        /// Also called with null arguments from the load handler, so it must not use sender or e.
        /// </summary>
        private void UiOnSearchMethodChanged(object sender, EventArgs e) {
            if (rbNormalSearch.Checked) {
                // Swapping AcceptButton makes Enter trigger the search button of the visible mode.
                AcceptButton = btNormalSearch;
                gbNormalSearch.Visible = true;
                gbAdvancedSearch.Visible = false;
            } else {
                AcceptButton = btAdvancedSearch;
                gbNormalSearch.Visible = false;
                gbAdvancedSearch.Visible = true;
            }
            CalculateAndSetDialogSize();
        }

        /// <summary>
        /// If the service call fails, searchOk stays true, so UpdateSearchResult still runs; if it
        /// succeeds, PopulateSearchResult decides.
        /// </summary>
        private void UiOnNormalSearchClick(object sender, EventArgs e) {
            bool searchOk = true;
            m_SearchResult = new dbOIDDictionary();
            // Find using the search-function
            // to find all persons containing the word entered in parameter 'tbSearchFor'
            if (ULServiceClient.UniqueInstance.Data.SearchPersistedULObject(UniLockObjectType.DomPerson, tbSearchFor.Text, out m_SearchResult).IsOk)
                searchOk = PopulateSearchResult();

            if (searchOk) UpdateSearchResult();
        }

        /// <summary>
        /// The criteria are collected before the result is reset, so a failure while collecting
        /// leaves the previous result in place.
        /// </summary>
        private void UiOnAdvancedSearchClick(object sender, EventArgs e) {
            Dictionary<long, string> searchParam;
            Dictionary<UniLockObjectType, long> searchObjects;
            CollectAdvancedSearchCriteria(out searchParam, out searchObjects);

            m_SearchResult = new dbOIDDictionary();
            bool searchOk = true;
            if (ULServiceClient.UniqueInstance.Data.SearchPersistedULObjectAdvanced(searchParam, searchObjects, out m_SearchResult).IsOk)
                searchOk = PopulateSearchResult();
            if (searchOk) UpdateSearchResult();
        }

        private void UiOnSearchForKeyUp(object sender, KeyEventArgs e) {
            // Enter in an empty search box does nothing; any other text starts a normal search.
            if (e.KeyCode == Keys.Return && tbSearchFor.Text != string.Empty) {
                UiOnNormalSearchClick(null, null);
            }
        }

        /// <summary>
        /// Shared by all advanced checkboxes; the two object checkboxes only switch their combo box
        /// and return early.
        /// </summary>
        private void UiOnCheckedChanged(object sender, EventArgs e) {
            CheckBox cb = sender as CheckBox;
            if (cb != null) {
                if (cb == chkPersonGroups) {
                    cbPersonGroups.Enabled = cb.Checked;
                    return;
                } else if (cb == chkControlpoints) {
                    cbControlpoints.Enabled = cb.Checked;
                    return;
                }

                // Single throws if no textbox, or more than one, has the checkbox's Tag, so every
                // SD checkbox needs exactly one textbox with the same Tag.
                TextBox tb = gbAdvancedSearch.Controls
                    .OfType<TextBox>()
                    .Single(n => n.Tag == cb.Tag);
                tb.Enabled = cb.Checked;
                if (!string.IsNullOrEmpty(tb.Text) && cb.Checked)
                    tb.SelectAll();
                // Focus goes to the textbox even when it has just been disabled.
                tb.Focus();
            }
        }

        #region Private Methods

        /// <summary>
        /// Subscribes to the parent's UpdateSearchForm event, so the parent can ask this dialog to
        /// refresh.
        /// </summary>
        private void Init(ObjectBase parentForm) {
            m_ParentForm = parentForm;
            tbSearchFor.Select();
            m_ParentForm.UpdateSearchForm += new Action(UpdateSearchForm);
        }

        /// <summary>
        /// Uses the configured name when the lookup succeeds, otherwise the fallback format with
        /// the field's numeric enum value; a colon is appended in both cases.
        /// </summary>
        private string GetFieldName(DomPersonMasterFieldNamingCollection fieldNames, MasterDataFieldNumber fieldNumber) {
            string fieldName;
            if (!fieldNames.LookupField(fieldNumber, out fieldName))
                fieldName = string.Format(MASTER_DATA_FORMAT, (int)fieldNumber);
            return string.Format(COLON_FORMAT, fieldName);
        }

        private void PopulateAdvancedSearch() {
            DomPersonMasterFieldNamingCollection fieldNames;
            // The field names are loaded for the current field-name culture.
            ULServiceClient.UniqueInstance.Data.LoadPersonMasterFieldNaming(out fieldNames, CultureUtils.GetCurrentFieldNameCulture());
            // lbSD1 is the search-name field (Tag "0"); lbSD2 to lbSD14 hold master data fields F1
            // to F13, one position ahead of their number.
            lbSD1.Text = UnilockResources.SearchName;
            lbSD2.Text = GetFieldName(fieldNames, MasterDataFieldNumber.F1);
            lbSD3.Text = GetFieldName(fieldNames, MasterDataFieldNumber.F2);
            lbSD4.Text = GetFieldName(fieldNames, MasterDataFieldNumber.F3);
            lbSD5.Text = GetFieldName(fieldNames, MasterDataFieldNumber.F4);
            lbSD6.Text = GetFieldName(fieldNames, MasterDataFieldNumber.F5);
            lbSD7.Text = GetFieldName(fieldNames, MasterDataFieldNumber.F6);
            lbSD8.Text = GetFieldName(fieldNames, MasterDataFieldNumber.F7);
            lbSD9.Text = GetFieldName(fieldNames, MasterDataFieldNumber.F8);
            lbSD10.Text = GetFieldName(fieldNames, MasterDataFieldNumber.F9);
            lbSD11.Text = GetFieldName(fieldNames, MasterDataFieldNumber.F10);
            lbSD12.Text = GetFieldName(fieldNames, MasterDataFieldNumber.F11);
            lbSD13.Text = GetFieldName(fieldNames, MasterDataFieldNumber.F12);
            lbSD14.Text = GetFieldName(fieldNames, MasterDataFieldNumber.F13);

            // Load various persisted objects
            PopulatePersistedObjectsControls(UniLockObjectType.DomPersonGroup, lbPersonGroups, cbPersonGroups);
            PopulatePersistedObjectsControls(UniLockObjectType.DomControlpoint, lbControlpoints, cbControlpoints);
        }

        /// <summary>
        /// Lads a list of persisted objects of a single type, and populate the
        /// combo box and rename the label to match what types objects are to be found
        /// in the combo box.
        /// </summary>
        /// <param name="objectType">UniLock-objekttype.</param>
        /// <param name="label">The label.</param>
        /// <param name="comboBox">The combo box.</param>
        private void PopulatePersistedObjectsControls(UniLockObjectType objectType, Label label, ComboBox comboBox) {
            // The label is renamed to the singular definite name of the object type, whether or
            // not the load below succeeds.
            label.Text = string.Format(COLON_FORMAT, UniLockFormatUtils.ObjectNameFromType(objectType, GrammarNouns.Singular, GrammarArticle.Definite));
            dbOIDDictionary dictionary;
            // The combo box is cleared and refilled only when the load succeeds; on failure it
            // keeps its earlier items.
            if (ULServiceClient.UniqueInstance.Data.GetPersistedULOIDDictionary(out dictionary, objectType).IsOk) {
                comboBox.Items.Clear();
                // The first entry, with OID 0, stands for no filter and is preselected, so a newly
                // checked box has a defined selection.
                comboBox.Items.Add(new ComboBoxItemOid(0, UnilockResources.DEFAULT_TEXT_NONE));
                comboBox.SelectedIndex = 0;
                // The remaining entries are sorted by their dictionary Value.
                foreach (var item in dictionary.Elements.OrderBy(p => p.Value)) {
                    comboBox.Items.Add(new ComboBoxItemOid(item));
                }
            }
        }

        /// <summary>
        /// Collects the advanced search criteria.
        /// </summary>
        /// <param name="searchParam">The search param.</param>
        /// <param name="searchObjects">The search objects.</param>
        private void CollectAdvancedSearchCriteria(out Dictionary<long, string> searchParam, out Dictionary<UniLockObjectType, long> searchObjects) {
            // Collect all checkboxes and textboxes
            IEnumerable<CheckBox> cbs = gbAdvancedSearch.Controls.OfType<CheckBox>();
            // Materialised once so that each checkbox's textbox lookup does not re-enumerate the
            // controls.
            List<TextBox> tbs = gbAdvancedSearch.Controls.OfType<TextBox>().ToList();

            searchParam = new Dictionary<long, string>();
            searchObjects = new Dictionary<UniLockObjectType, long>();

            // Unchecked boxes add nothing, so with no boxes checked both dictionaries are returned
            // empty.
            foreach (CheckBox cb in cbs) {
                if (cb.Checked) {
                    if (cb == chkPersonGroups) {
                        AddPersistedObjectOid(ref searchObjects, UniLockObjectType.DomPersonGroup, cbPersonGroups);
                    } else if (cb == chkControlpoints) {
                        AddPersistedObjectOid(ref searchObjects, UniLockObjectType.DomControlpoint, cbControlpoints);
                    } else {
                        // Locate matching textbox
                        UInt32 fieldNr = Convert.ToUInt32(cb.Tag);
                        // Tags are compared as numbers here, e.g. cbSD5 with Tag "4" finds tbSD5
                        // with Tag "4" and adds searchParam[4] = tbSD5.Text; SingleOrDefault
                        // throws if two textboxes share that Tag.
                        TextBox tb = tbs.SingleOrDefault(n => Convert.ToUInt32(n.Tag) == fieldNr);
                        if (tb != null) {
                            // An empty textbox is still sent as an empty string for that field.
                            searchParam.Add(fieldNr, tb.Text);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds the persisted object oid.
        /// </summary>
        /// <param name="searchObjects">The search objects.</param>
        /// <param name="objectType">Type of the object.</param>
        /// <param name="comboBox">The combo box.</param>
        private void AddPersistedObjectOid(ref Dictionary<UniLockObjectType, long> searchObjects, UniLockObjectType objectType, ComboBox comboBox) {
            // Adds the selected item's OID only when that OID's type equals objectType; in every
            // other case nothing is added.
            ComboBoxItemOid item = comboBox.SelectedItem as ComboBoxItemOid;
            if (item != null && UniLockOID.GetTypeFromOID(item.Data) == objectType) {
                searchObjects.Add(objectType, item.Data);
            }
        }

        /// <summary>
        /// Stacks the group boxes from the top with a 10-pixel space between them; only the group
        /// box of the checked mode is positioned.
        /// </summary>
        private void CalculateAndSetDialogSize() {
            int gap = 7;
            int space = 10;
            int formTop = 17;

            // The mode selector always sits at (7, 17); e.g. with a height of 50, the next group
            // box starts at Y = 17 + 50 + 10 = 77.
            gbSearchForm.Location = new Point(gap, formTop);

            int caption = SystemInformation.CaptionHeight;
            int border = SystemInformation.VerticalResizeBorderThickness;

            if (rbNormalSearch.Checked) {
                gbNormalSearch.Location = new Point(gap, gbSearchForm.Location.Y + gbSearchForm.Height + space);
                gbSearchResults.Location = new Point(gap, gbNormalSearch.Location.Y + gbNormalSearch.Height + space);
                // btClose is centred against the current Width, before Size below is changed.
                btClose.Location = new Point((this.Width - btClose.Width) / 2, gbSearchResults.Location.Y + gbSearchResults.Height + space);
                // Height runs to the bottom of btClose plus four spaces, the caption height and
                // one border, so the button stays inside the client area.
                Size = new Size((gap * 2) + gbNormalSearch.Width + space + 2 * border,
                    btClose.Location.Y + btClose.Height + space * 4 + caption + border);
            } else {
                gbAdvancedSearch.Location = new Point(gap, gbSearchForm.Location.Y + gbSearchForm.Height + space);
                gbSearchResults.Location = new Point(gap, gbAdvancedSearch.Location.Y + gbAdvancedSearch.Height + space);
                btClose.Location = new Point((this.Width - btClose.Width) / 2, gbSearchResults.Location.Y + gbSearchResults.Height + space);
                Size = new Size((gap * 2) + gbNormalSearch.Width + space + 2 * border,
                    btClose.Location.Y + btClose.Height + space * 4 + caption + border);
            }
        }

        #endregion Private Methods
    }
}
