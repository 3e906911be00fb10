using System;
using System.Windows.Forms;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using SyvotoComboBox = Syvoto.UniLock.Common.UnilockControls.Forms.ComboBoxUtil.ComboBoxItemOid;

namespace Syvoto.UniLock.Common.UnilockControls
{
    /// <summary>
    /// Navigates through form according to the <see cref="Control"/> and displays it on tab page according to the
    /// selected <see cref="Control"/> object.
    /// </summary>
    public class PageChanger
    {
        #region vars
        private readonly Forms.IWindowManager<UniLockObjectType> m_Layout;
        #endregion

	    #region creator
        /// <summary>
        /// Initializes the page changer. The <paramref name="layout"/> must contain the methods for showing the object forms,
        /// managing the child windows and the layout saving.
        /// </summary>
        public PageChanger(Forms.IWindowManager<UniLockObjectType> layout)
        {
            m_Layout = layout;
        }
        #endregion

        #region public
        /// <summary>
        /// Switches active tabPage to the object alias page by specified
        /// <see cref="Control"/> and object type.
        /// </summary>
        /// <remarks>
        /// If the user pointed to a component, the form will switch according to
        /// the component control ID and open it on the right page.
        /// </remarks>
        /// <param name="selectorControl">The control, corresponding to which the object form will be displayed.</param>
        /// <param name="columnNumber">The column number of the <see cref="Control"/>.</param>
        /// <param name="objectType">The object type, if OID is not specified in the <paramref name="selectorControl"/>.</param>
        /// <param name="selectTabPage">The tab page index to select.</param>
        /// <returns>The ID of the object whose page will be displayed.</returns>
        public long JumpToSelectedObject(Control selectorControl, int columnNumber, UniLockObjectType objectType, int selectTabPage = 0)
        {
            SelectedObject selectedObject = FindSelectedObject(selectorControl, columnNumber, objectType);
            ShowObjectForm(selectedObject, selectTabPage);
            // Can be 0 when nothing was picked, even though a list window was opened.
            return selectedObject.Oid;
        }

        /// <summary>
        /// Switches active tabPage to the object alias page by specified
        /// <see cref="Control"/> and object type.
        /// </summary>
        /// <remarks>
        /// If the user pointed to a component, the form will switch according to
        /// the component control ID and open it on the right page.
        /// </remarks>
        /// <param name="selectorControl">The control, corresponding to which the object form will be displayed.</param>
        /// <param name="objectType">The object type, if OID is not specified in the <paramref name="selectorControl"/>.</param>
        /// <param name="selectTabPage">The tab page index to select.</param>
        /// <returns>The ID of the object whose page will be displayed.</returns>
        public long JumpToSelectedObject(Control selectorControl, UniLockObjectType objectType, int selectTabPage = 0)
        {
            // This overload always reads the OID from column 1.
            SelectedObject selectedObject = FindSelectedObject(selectorControl, 1, objectType);
            ShowObjectForm(selectedObject, selectTabPage);
            return selectedObject.Oid;
        }

        /// <summary>
        /// Switches active tab page to the object alias page.
        /// </summary>
        /// <param name="objectOid">The object OID.</param>
        /// <param name="selectedTabPage">The tab page index to select.</param>
        // ReSharper disable once MemberCanBePrivate.Global Public API memeber.
        public void JumpToObject(long objectOid, int selectedTabPage = 0)
        {
            ShowObjectForm(objectOid, selectedTabPage);
        }
        #endregion

        #region private
        /// <summary>
        /// Finds the selected object OID by specified control.
        /// </summary>
        /// <param name="selectorControl">The control that will be processed to get the selected object.</param>
        /// <param name="columnNumber">The column number of the <see cref="Control"/>.</param>
        /// <param name="objectType">The object type, if OID is not specified in the <paramref name="selectorControl"/>.</param>
        /// <returns>The object type and OID pair.</returns>
        private SelectedObject FindSelectedObject(Control selectorControl, int columnNumber, UniLockObjectType objectType)
        {
            // 0 means no object was found. ShowObjectForm then falls back to the list window for
            // objectType.
            long oid = 0;

            if (selectorControl is XceedGrid.ULXceedGrid)
            {
                XceedGrid.ULXceedGrid grid = (XceedGrid.ULXceedGrid)selectorControl;
                if (grid.SelectedRows.Count > 0)
                {
                    Xceed.Grid.DataRow row = (Xceed.Grid.DataRow)grid.SelectedRows[0];
                    if (row != null)
                    {
                        // Convert.ToInt64 turns a null Tag into 0, which leads to the list window
                        // rather than an exception.
                        oid = Convert.ToInt64(row.Cells[columnNumber].Tag);
                    }
                }
                else if (grid.DataRows.Count > 0)
                {
                    // When rows exist but none is selected, only the object type is taken from the
                    // first row in sort order. The OID stays 0, so the list of items of that type
                    // opens instead of one item's window.
                    Xceed.Grid.DataRow row = grid.GetSortedDataRows(false)[0];
                    if (row != null)
                    {
                        objectType = UniLockOID.GetTypeFromOID(Convert.ToInt64(row.Cells[columnNumber].Tag));
                    }
                }
            }
            else if (selectorControl is ListView)
            {
                ListView lv = (ListView)selectorControl;
                if (lv.Items.Count > 0)
                {
                    ListViewItem lvi = null;

                    ListView.SelectedListViewItemCollection selectedItems = lv.SelectedItems;
                    if (selectedItems.Count > 0)
                    {
                        lvi = selectedItems[0];
                    }

                    // Nothing is selected, so the first item stands in for the selection.
                    if (lvi == null)
                    {
                        lvi = lv.Items[0];
                    }

                    if (lvi?.Tag != null)
                    {
                        // Items with a null Tag leave the OID at 0. Any non-null Tag must be a
                        // boxed long, or the cast throws.
                        oid = (long) lvi.Tag;
                    }
                }
            }
            else if (selectorControl is TreeView)
            {
                TreeView tree = (TreeView)selectorControl;
                // Unlike the other controls, a tree has no first-item fallback. With no selected
                // node the list window opens.
                if (tree.SelectedNode?.Tag != null)
                {
                    oid = (long) tree.SelectedNode.Tag;
                }
            }
            else if (selectorControl is DirtyCheckGridView)
            {
                DirtyCheckGridView grid = (DirtyCheckGridView)selectorControl;
                if (grid.Rows.Count > 0)
                {
                    if (grid.VirtualMode)
                    {
                        // In virtual mode the row cells come from GetRowData. With no selected
                        // row, the first row (index 0) is used.
                        int index = grid.SelectedRows.Count > 0 ? grid.SelectedRows[0].Index : 0;
                        var rows = grid.GetRowData(index);
                        // Column 1 is hard-coded here, not columnNumber. The Tag must hold a boxed
                        // long; a null Tag or another type throws on unboxing.
                        oid = (long)rows[1].Tag;
                    }
                    else
                    {
                        // Uses the first selected row, or else the first row. Column 1's Tag must
                        // be a boxed long, as above.
                        oid = grid.SelectedRows.Count > 0 ? (long) grid.SelectedRows[0].Cells[1].Tag : (long) grid.Rows[0].Cells[1].Tag;
                    }
                }
            }
            else if (selectorControl is DataGridView)
            {
                DataGridView grid = (DataGridView)selectorControl;
                if (grid.Rows.Count > 0)
                {
                    // Same rule as the plain grid branch: column 1, with a boxed long Tag, and the
                    // first row when nothing is selected.
                    oid = grid.SelectedRows.Count > 0 ? (long) grid.SelectedRows[0].Cells[1].Tag : (long) grid.Rows[0].Cells[1].Tag;
                }
            }
            else if (selectorControl is ComboBox)
            {
                ComboBox cmb = (ComboBox)selectorControl;

                SyvotoComboBox cmbOid = cmb.SelectedItem as SyvotoComboBox;
				// 'cmb.SelectedItem' not 'always false'.
                if (cmbOid == null && cmb.Items.Count > 0)
                {
                    // Nothing valid is selected, so the first item is used if it is a
                    // ComboBoxItemOid. Otherwise the OID stays 0.
                    cmbOid = cmb.Items[0] as SyvotoComboBox;
                }

                if (cmbOid != null)
                {
                    oid = cmbOid.Data;
                }
            }

            // A control of any other type yields OID 0 with the caller's objectType unchanged.
            return new SelectedObject(objectType, oid);
        }

        /// <summary>
        /// Displays the <see cref="Forms.ObjectForms.ObjectForm"/> on the required page.
        /// </summary>
        private void ShowObjectForm(SelectedObject selectedObject, int selectTabPage = 0)
        {
            bool isHasSelected = false;
            // An OID of 0 skips the detail window and goes straight to the list.
            if (selectedObject.Oid != 0)
            {
                isHasSelected = ShowObjectForm(selectedObject.Oid, selectTabPage);
            }

            // Открытие окна менеджера, если объект не выбран или его окно не открылось.
            if (!isHasSelected)
            {
                // This also runs when a non-zero OID was found but its window did not open, so the
                // user always gets at least the list.
                m_Layout.ShowObjectForm(selectedObject.ObjectType, Forms.ObjectViewKind.ObjectList, selectTabPage, false);
            }
        }

        private bool ShowObjectForm(long selectedObjectOid, int selectedTabPage = 0)
        {
            var objectForm = m_Layout.ShowObjectForm(selectedObjectOid, Forms.ObjectViewKind.ObjectList,
                selectedTabPage);

            // A null form means the window for this OID could not be shown, which the caller
            // treats as "not selected".
            return objectForm != null;
        }
        #endregion
        
        #region classes
        /// <summary>
        /// Contains an info about the selected object.
        /// </summary>
        private class SelectedObject
        {
            public SelectedObject(UniLockObjectType objectType, long oid)
            {
                ObjectType = objectType;
                Oid = oid;
            }

            /// <summary>
            /// Gets the type of the object.
            /// </summary>
            public UniLockObjectType ObjectType { get; private set; }

            /// <summary>
            /// Gets the object OID.
            /// </summary>
            public long Oid { get; private set; }
        }
        #endregion
    }
}
