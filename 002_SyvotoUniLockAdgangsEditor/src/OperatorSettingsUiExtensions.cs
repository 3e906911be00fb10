using System.Windows.Forms;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Xceed.Grid;

namespace Syvoto.UniLock.AdgangsEditor
{
    /// <summary>
    /// Keeps a window's splitter positions and grid column widths in the operator's settings,
    /// under the control's Name.
    /// </summary>
    public static class OperatorSettingsUiExtensions
    {
        private const string SplitterDistance = "SplitterDistance";
        private const string Checked = "Checked";

        public static void SaveSplitContainerState(this OperatorSettings settings, SplitContainer splitContainer)
        {
            settings.SetLongValue(splitContainer.Name, SplitterDistance, splitContainer.SplitterDistance);
        }

        /// <summary>
        /// A splitter with no saved position keeps its designed one.
        /// </summary>
        public static void LoadSplitContainerState(this OperatorSettings settings, SplitContainer splitContainer)
        {
            long distance;
            if (settings.TryGetLongValue(splitContainer.Name, SplitterDistance, out distance))
            {
                splitContainer.SplitterDistance = (int)distance;
            }
        }

        public static void SaveCheckBoxState(this OperatorSettings settings, CheckBox checkBox)
        {
            settings.SetBoolValue(checkBox.Name, Checked, checkBox.Checked);
        }

        /// <summary>
        /// A check box with no saved state keeps its designed one.
        /// </summary>
        public static void LoadCheckBoxState(this OperatorSettings settings, CheckBox checkBox)
        {
            bool isChecked;
            if (settings.TryGetBoolValue(checkBox.Name, Checked, out isChecked))
            {
                checkBox.Checked = isChecked;
            }
        }

        /// <summary>
        /// Each column's width is kept under its FieldName.
        /// </summary>
        public static void SaveGridState(this OperatorSettings settings, GridControl grid)
        {
            foreach (Column column in grid.Columns)
            {
                settings.SetLongValue(grid.Name, column.FieldName, column.Width);
            }
        }

        /// <summary>
        /// Columns with no saved width keep their width.
        /// </summary>
        public static void LoadGridState(this OperatorSettings settings, GridControl grid)
        {
            foreach (Column column in grid.Columns)
            {
                long width;
                if (settings.TryGetLongValue(grid.Name, column.FieldName, out width))
                {
                    column.Width = (int)width;
                }
            }
        }
    }
}
