/*
 * A folder-and-picture chooser dialog: when shown it positions itself, rebuilds the file grid,
 * then fetches the picture folder list from the data service on a worker task and returns to the
 * UI thread through SafeInvoker.Call to build the folder tree. Selecting a tree node shows a wait
 * image, loads that folder's file list on another worker task, fills the grid on the UI thread and
 * selects the row matching m_FileName. Grid selection changes update the path textbox and the
 * preview through LoadPicture. OK or a cell double-click stores GetSelectedFilename in m_FileName,
 * which FileAndPathname exposes. Paths under LegacyPath, the lowercased first folder returned, are
 * shortened to relative form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xceed.Grid;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Imaging;
using Syvoto.UniLock.AdgangsEditor.Properties;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.Interfaces.ServiceContracts;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.Structs;
using Syvoto.UniLock.Common.UnilockCommonResources;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid.Columns;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid.DataCells.Template;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid.DataCells.Value;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid.DataRows.Template;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid.DataRows.Value;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid.Setup;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.Interfaces;

namespace Syvoto.UniLock.AdgangsEditor
{
    public partial class ViewPictures : Form
    {
        #region Values

        /// <summary>
        /// Data provider
        /// </summary>
        readonly IDataService m_Dataprovider;
        /// <summary>
        /// Initial filename for picture (partial path with filename and extension)
        /// </summary>
        string m_InitialFilename = string.Empty;
        /// <summary>
        /// Selected folder type
        /// </summary>
        public FolderType? SearchFolderType { get; set; }
        /// <summary>
        /// Popup position
        /// </summary>
        Point m_Position;
        /// <summary>
        /// Absolut path and filename of example picture
        /// </summary>
        string m_FileName;
        /// <summary>
        /// Installation pathname
        /// </summary>
        string m_LegacyPath = string.Empty;

        #endregion Values

        #region Properies

        /// <summary>
        /// Picture size mode
        /// </summary>
        public PictureBoxSizeMode ImageSizeMode
        {
            get { return PictureBoxExample.SizeMode; }
            set
            {
                PictureBoxExample.SizeMode = value;
                // Only StretchImage gets a single-line border; every other mode, including the
                // Zoom set in the constructor, shows none.
                if (PictureBoxExample.SizeMode == PictureBoxSizeMode.StretchImage)
                {
                    PictureBoxExample.BorderStyle = BorderStyle.FixedSingle;
                }
                else
                {
                    PictureBoxExample.BorderStyle = BorderStyle.None;
                }
            }
        }

        /// <summary>
        /// Popup position
        /// </summary>
        public Point Position
        {
            get { return m_Position; }
            set
            {
                // Setting also moves the form at once; ViewPictures_Shown applies it again only
                // when both coordinates are non-negative and otherwise centers on the parent.
                m_Position = value;
                Location = value;
            }
        }

        /// <summary>
        /// Folder width (0:automatic width)
        /// </summary>
        public int FolderWidth { get; set; }

        /// <summary>
        /// Initial filename for picture (partial path and filename)
        /// </summary>
        public string InitialFilename
        {
            get { return m_InitialFilename; }
            // One assignment sets the initial name, the current selection and the textbox, so
            // FileAndPathname returns the initial name until a selection or OK replaces it.
            set { m_FileName = m_InitialFilename = TextboxPicturePath.Text = value; }
        }

        /// <summary>
        /// Absolut path and filename of example picture
        /// </summary>
        public string FileAndPathname
        {
            // Holds whatever m_FileName last received: the initial name, the first sorted grid
            // row's bare filename, the result of GetSelectedFilename, or empty once the grid has
            // no selected rows.
            get { return m_FileName; }
        }

        /// <summary>
        /// Installation pathname
        /// </summary>
        string LegacyPath
        {
            get { return m_LegacyPath; }
            set
            {
                // The label keeps the given casing, while the stored copy is lowercased so the
                // StartsWith checks against lowercased paths elsewhere can match.
                LabelPictureFolder.Text = string.Format("{0}   {1}", value, UnilockResources.Person_Picture_OnInstallationPc);
                m_LegacyPath = value.ToLower();
            }
        }

        #endregion Properies

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public ViewPictures(IDataService dataProvider)
        {
            // Must run first, because the setters below write to LabelPictureFolder,
            // PictureBoxExample and the form's Location.
            InitializeComponent();

            m_Dataprovider = dataProvider;

            m_FileName = string.Empty;
            LabelPictureFolder.Text = string.Empty;
            SearchFolderType = null;
            // Negative coordinates make ViewPictures_Shown center the dialog on its parent instead
            // of using a fixed spot.
            Position = new Point(-1, -1);
            FolderWidth = 0;
            ImageSizeMode = PictureBoxSizeMode.Zoom;
        }

        #endregion Constructors

        #region Private Functions

        /// <summary>
        /// Add subnodes
        /// </summary>
        /// <param name="ParentPath">Partial path for parent</param>
        /// <param name="ParentID">Pathname id of parent</param>
        /// <param name="PathList">List of pathname</param>
        /// <param name="NewNote">Tree node representing the parent</param>
        void AddSubnodes(string ParentPath, int ParentID, List<PathnameType> PathList, TreeNode NewNote)
        {
            // The folder part of InitialFilename, lowercased, is used to find the node to
            // preselect; "staff\\group\\a.jpg" becomes "staff\\group", while a name with no
            // backslash is kept whole.
            string test = InitialFilename.ToLower();
            int i = test.LastIndexOf('\\');
            if (i >= 0)
            {
                // Remove filename
                test = test.Substring(0, i);

                // Remove trailing backslash
                UniLockFormatUtils.RemoveTrailingBackslash(ref test);
            }

            // Every call scans the whole list for children of ParentID, so each folder is visited
            // once per level of recursion that reaches it.
            foreach (PathnameType Item in PathList)
            {
                if (Item.ParentID == ParentID)
                {
                    // Build relative path
                    string Path = Item.Pathname;
                    // Strips the parent path and its separator so the node shows a relative name,
                    // e.g. parent "c:\\pics" and item "c:\\pics\\staff" give "staff"; the length
                    // check leaves an item equal to its parent untouched instead of letting Remove
                    // overrun.
                    if ((Item.Pathname.ToLower().StartsWith(ParentPath.ToLower())) && (ParentPath.Length + 1 <= Item.Pathname.Length))
                    {
                        Path = Path.Remove(0, ParentPath.Length + 1);
                    }

                    var NewNode = new TreeNode(Path);
                    // The full pathname in Tag is what AfterSelect and GetSelectedFilename read
                    // back later.
                    NewNode.Tag = Item.Pathname;
                    NewNode.ImageIndex = 0;

                    TreeNodeCollection t;
                    if (NewNote == null)
                    {
                        TreeViewFolders.Nodes.Add(NewNode);
                        t = TreeViewFolders.Nodes;
                    }
                    else
                    {
                        NewNote.Nodes.Add(NewNode);

                        t = NewNote.Nodes;
                    }

                    // The suffix match ignores case; when several folders match, the last one
                    // added ends up selected, and each assignment of SelectedNode raises
                    // AfterSelect and so starts a file-list load.
                    if (test.Length > 0)
                    {
                        // Finde aktuel node
                        if (Item.Pathname.EndsWith(test, true, System.Globalization.CultureInfo.CurrentCulture))
                        {
                            int j = t.IndexOf(NewNode);
                            if (j >= 0)
                            {
                                TreeViewFolders.SelectedNode = t[j];
                            }
                        }
                    }

                    // Recurses with this item's full path as the new parent path, so its children
                    // are named relative to it.
                    AddSubnodes(Item.Pathname, Item.ID, PathList, NewNode);
                }
            }
        }

        /// <summary>
        /// Calculate width of tree panel
        /// </summary>
        /// <param name="Nodes">TreeView NodeCollection</param>
        /// <param name="MaxWidth">Width of tree panel</param>
        void CalculateWidth(TreeNodeCollection Nodes, ref int MaxWidth)
        {
            if (Nodes != null)
            {
                // One Graphics object serves each call level and is disposed after that level's
                // loop; recursive calls create their own.
                var g = CreateGraphics();
                Font fnt = TreeViewFolders.Font;

                foreach (TreeNode NewNode in Nodes)
                {
                    // Find width of tree node
                    var Width = (int)g.MeasureString(NewNode.Text, fnt).Width;
                    // Text width plus one indent per level (a root at Level 0 still gets one) plus
                    // two fixed 16-pixel additions; e.g. text 80, Indent 19, Level 1 gives 80 + 38
                    // + 32 = 150.
                    Width = Width + ((NewNode.Level + 1) * TreeViewFolders.Indent) + 16 + 16;

                    if (Width > MaxWidth)
                    {
                        MaxWidth = Width;
                    }

                    // Continue with subnodes    
                    if (NewNode.Nodes.Count > 0)
                    {
                        CalculateWidth(NewNode.Nodes, ref MaxWidth);
                    }
                }

                g.Dispose();
            }
        }

        /// <summary>
        /// Build folder treeview
        /// </summary>
        /// <param name="PathList">List of pathname</param>
        void SetFolderList(List<PathnameType> PathList)
        {
            TreeViewFolders.Nodes.Clear();

            // -1 is the ParentID that marks top-level entries in PathList.
            int ParentID = -1;   // Start 

            // Remove last element from LegacyPath
            string ParentPath = LegacyPath.ToLower();
            // Dropping the last segment lets the top-level node keep its own folder name, e.g.
            // "c:\\pics" gives parent "c:" and node text "pics"; the check is > 0, so a backslash
            // at index 0 does not cut the path to empty.
            int LastBackslash = ParentPath.LastIndexOf('\\');
            if (LastBackslash > 0)
            {
                ParentPath = ParentPath.Substring(0, LastBackslash);
            }
            AddSubnodes(ParentPath, ParentID, PathList, null);

            if (TreeViewFolders.Nodes.Count > 0)
            {
                // Falls back to the first root when no folder matched InitialFilename, so a file
                // list is always requested when the tree has nodes.
                if (TreeViewFolders.SelectedNode == null)
                {
                    TreeViewFolders.SelectedNode = TreeViewFolders.Nodes[0];
                }

                TreeViewFolders.ExpandAll();

                int Width = 0;
                // FolderWidth 0 measures the widest expanded node; any other value, such as the
                // one saved at closing, is used as the splitter distance directly.
                if (FolderWidth == 0)
                {
                    // Bredeste folder i sager.

                    CalculateWidth(TreeViewFolders.Nodes, ref Width);
                }
                else
                {
                    Width = FolderWidth;
                }
                splitContainer1.SplitterDistance = Width;
            }
        }

        private void TreeViewFolders_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // The wait image is centered while the list loads off the UI thread; an exception
            // there is only traced, so the wait image can remain.
            PictureBoxExample.SizeMode = PictureBoxSizeMode.CenterImage;
            PictureBoxExample.Image = Resources.wait30trans;

            Task.Factory.StartNew(() =>
            {
                try
                {
                    AfterSelect(e);
                }
                catch (Exception ex)
                {
                    SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo(ex.Message));
                }

            });
        }
        /// <summary>
        /// Runs on a worker thread: only the service call happens here, and every control access
        /// goes through SafeInvoker.Call with this form.
        /// </summary>
        void AfterSelect(TreeViewEventArgs e)
        {
            List<FilenameType> FileList;
            var selectedPath = (string)e.Node.Tag;
            m_Dataprovider.GetPictureFilenameList(out FileList, selectedPath);

            SafeInvoker.Call(new Action(delegate
            {
                ImageFilesList.RemoveAllRows();
                // Makes the folder relative to LegacyPath so it compares with m_FileName;
                // LegacyPath "c:\\pics", node "c:\\pics\\staff" and file "a.jpg" give
                // "staff\\a.jpg", and a node equal to LegacyPath gives just "a.jpg".
                string SelectedPath = (string)e.Node.Tag;
                SelectedPath = SelectedPath.ToLower();
                if (SelectedPath.StartsWith(LegacyPath))
                {
                    SelectedPath = SelectedPath.Remove(0, LegacyPath.Length);
                    UniLockFormatUtils.RemoveLeadingBackslash(ref SelectedPath);
                }

                DataRow SelectedRow = null;
                int SelectedIndex = -1;
                foreach (FilenameType Item in FileList)
                {
                    // Each row receives the filename twice and a size string formatted by
                    // FileSize.
                    var row = ImageFilesList.CreateAndAddRow(new DataRowValues(new[] {
                        new DataCellValues(Item.Filename, Item.Filename, UniLockFormatUtils.FileSize(Item.Size)) }));

                    var combinedName = Path.Combine(SelectedPath, Item.Filename.ToLower());
                    // Both sides are lowercased, so the match ignores case.
                    if (combinedName.Equals(m_FileName.ToLower()))
                    {
                        SelectedIndex = row.Index;
                        SelectedRow = row;
                    }

                    row.EndEdit();
                }

                // With no match but a row already selected, the first row in sorted order is taken
                // and its bare filename becomes m_FileName.
                if ((SelectedIndex < 0) && (ImageFilesList.SelectedRows.Count > 0))
                {
                    DataRow row = ImageFilesList.GetSortedDataRows(false)[0];
                    m_FileName = (string)row.Cells[0].Value;
                    SelectedIndex = row.Index;
                    SelectedRow = row;
                }

                // When no row was chosen, the preview loads m_FileName directly and is cleared if
                // the service reports failure.
                if (SelectedIndex < 0)
                {
                    byte[] Img;
                    if (m_Dataprovider.LoadPicture(out Img, 
                            true, 
                            m_FileName, 
                            SearchFolderType).IsOk)
                    {
                        PictureBoxExample.Image = ImageConversion.ByteArrayToImage(Img);
                    }
                    else
                    {
                        PictureBoxExample.Image = null;
                    }
                }
                else if (SelectedRow != null)
                {
                    ImageFilesList.ClearSelection();
                    ImageFilesList.ScrollToRow(SelectedRow);
                    SelectedRow.IsSelected = true;
                    ImageFilesList.CurrentRow = SelectedRow;
                }
                // Restores Zoom after the wait image's CenterImage; the border set by
                // ImageSizeMode is not changed here.
                PictureBoxExample.SizeMode = PictureBoxSizeMode.Zoom;
            }), this, null);
        }

        /// <summary>
        /// Get absolut path and filename
        /// </summary>
        /// <returns>Absolut filename</returns>
        string GetSelectedFilename()
        {
            // Returns empty when no node or no grid row is selected; otherwise folder Tag plus the
            // first cell's value, made relative when under LegacyPath, e.g. "c:\\pics\\staff" and
            // "a.jpg" give "staff\\a.jpg".
            string SelectedFilename = string.Empty;
            if (TreeViewFolders.SelectedNode != null)
            {
                SelectedFilename = (string)TreeViewFolders.SelectedNode.Tag;
                if (ImageFilesList.SelectedRows.Count > 0)
                {
                    SelectedFilename = Path.Combine(SelectedFilename, ((CellRow)ImageFilesList.SelectedRows[0]).Cells[0].Value.ToString());

                    if (SelectedFilename.ToLower().StartsWith(LegacyPath))
                    {
                        SelectedFilename = SelectedFilename.Substring(LegacyPath.Length);
                        UniLockFormatUtils.RemoveLeadingBackslash(ref SelectedFilename);
                    }
                }
                else
                {
                    SelectedFilename = string.Empty;
                }
            }
            return SelectedFilename;
        }

        private void ListViewFiles_DoubleClick(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Setup picture grid
        /// </summary>
        void SetupGrid()
        {
            // Replaces the designer's columns and row template with the setup from
            // GetImageFilesGrid, wiring cell double-clicks to close the dialog with OK; it runs on
            // each Shown.
            columnManagerRow1.AllowColumnResize = false;
            columnManagerRow1.AllowSort = false;

            columnManagerRow1.Height = 21;

            var SetupPictureGrid = GetImageFilesGrid();
            SetupPictureGrid.DataRowTemplate.CellDoubleClick += ImageFilesList_CellDoubleclicked;

            ImageFilesList.Columns.Clear();
            ImageFilesList.ReadOnly = SetupPictureGrid.ReadOnly;
            ImageFilesList.AllowCellNavigation = SetupPictureGrid.AllowCellNavigation;
            ImageFilesList.DataRowTemplate = SetupPictureGrid.DataRowTemplate;

            ImageFilesList.InitColumnSetups(SetupPictureGrid.UniLockColumns, true, true);
        }

        /// <summary>
        /// Get image files grid
        /// </summary>
        /// <returns>UniLockGridSetup for picture grid</returns>
        ULXceedGridSetup GetImageFilesGrid()
        {
            IULXceedColumnFactory factory = new ULXceedColumnFactory();

            // The name column is auto-sized and sorted ascending; the size column is unsorted and
            // sized by percentage.
            var UniLockColumns = new List<ULXceedColumn>
            {
                factory.GetTextColumn("ImageName", UnilockResources.FILE_NAME, SortDirection.Ascending, ColumnSizeType.Auto, 0.00, 50, -1),
                factory.GetTextColumn("ImageSize", UnilockResources.SIZE, SortDirection.None, ColumnSizeType.Percentage, 75.00, 50, -1)
            };
            var DataCellTemps = new List<IDataCellTemplate>();

            // The ImageName column gets a template that handles double-clicks; every other column
            // gets the default template, which relies on the list's fixed order of two entries.
            foreach (ULXceedColumn col in UniLockColumns)
            {
                if (col.FieldName == "ImageName")
                {
                    DataCellTemps.Add(new CustomDataCellTemplate { FieldName = UniLockColumns[0].FieldName, HandleDoubleClick = true });
                }
                else
                {
                    DataCellTemps.Add(new DefaultDataCellTemplate { FieldName = UniLockColumns[1].FieldName });
                }
            }

            var datarowtemplate = DataRowTemplateFactory.Get(DataCellTemps, true);

            return new ULXceedGridSetup(UniLockColumns, datarowtemplate, true);
        }

        /// <summary>
        /// Get widrth of panel
        /// </summary>
        private void ViewPictures_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Keeps the user's splitter position in FolderWidth, so a later SetFolderList uses it
            // instead of measuring.
            FolderWidth = splitContainer1.SplitterDistance;
        }

        /// <summary>
        /// When selection changed in grid
        /// </summary>
        private void ImageFilesList_SelectedRowsChanged(object sender, EventArgs e)
        {
            string Path = GetSelectedFilename();
            // Remove production pathname
            if (Path.ToLower().StartsWith(LegacyPath))
            {
                Path = Path.Remove(0, LegacyPath.Length);
                UniLockFormatUtils.RemoveLeadingBackslash(ref Path);
            }
            TextboxPicturePath.Text = Path;

            byte[] Img;
            // An empty path skips the service call and clears the preview.
            if ((!string.IsNullOrEmpty(Path)) && m_Dataprovider.LoadPicture(out Img, true, Path, SearchFolderType).IsOk)
            {
                PictureBoxExample.Image = ImageConversion.ByteArrayToImage(Img);
            }
            else
            {
                PictureBoxExample.Image = null;
            }

            // Clearing m_FileName when nothing is selected makes FileAndPathname return empty.
            if (ImageFilesList.RowsSelected == 0)
            {
                m_FileName = string.Empty;
            }

        }

        /// <summary>
        /// OK button pressed
        /// </summary>
        private void ButtonOK_Click(object sender, EventArgs e)
        {
            // The designer gives this button DialogResult.OK, so the form closes after the chosen
            // name is stored.
            m_FileName = GetSelectedFilename();
        }

        /// <summary>
        /// Cell double clicked
        /// </summary>
        private void ImageFilesList_CellDoubleclicked(DataCell obj)
        {
            // Stores the selection the same way OK does, then closes with an OK result.
            ButtonOK_Click(null, EventArgs.Empty);
            DialogResult = DialogResult.OK;
            Close();
        }

        private void ViewPictures_Shown(object sender, EventArgs e)
        {
            if ((Position.X >= 0) && (Position.Y >= 0))
            {
                Location = Position;
            }
            else
            {
                CenterToParent();
            }
            // Lets pending window messages, such as the move or centering, be processed before
            // grid setup and the background load.
            Application.DoEvents();

            SetupGrid();

            bool hasAccess = false;
            PictureBoxExample.Image = Resources.wait30trans;
            PictureBoxExample.BackColor = Color.White;
            PictureBoxExample.SizeMode = PictureBoxSizeMode.CenterImage;
            Task.Factory.StartNew(() => 
            {
                try
                {
                    hasAccess = OnShow(hasAccess);
                }
                catch (Exception ex)
                {
                    SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo(ex.Message));
                }

            });
        }

        /// <summary>
        /// Runs on a worker thread; the service's IsOk decides access. LegacyPath must be set
        /// before SetFolderList, which derives the tree's parent path from it; with an empty list
        /// it stays unchanged and the tree stays empty.
        /// </summary>
        private bool OnShow(bool hasAccess)
        {
            List<PathnameType> path;
            hasAccess = m_Dataprovider.GetPictureFolderList(out path, SearchFolderType).IsOk;

            SafeInvoker.Call(new Action(delegate
            {
                if (hasAccess)
                {
                    if (path.Count > 0)
                    {
                        LegacyPath = path[0].Pathname;
                    }

                    SetFolderList(path);
                    ActiveControl = ImageFilesList;
                }
                else
                {
                    // On failure the wait image is removed and the user sees a warning message
                    // box.
                    PictureBoxExample.Image = null;
                    MessageBox.Show("Der er ikke adgang til billedmappen", "Adgang nægtet", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }), this, null);
            return hasAccess;
        }
        #endregion Private Functions
    }
}
