// Stand-in for the Xceed Grid library (not served by any registry): the grid's enumerations and
// small event types, as the code uses them.
using System;

namespace Xceed.Grid
{
    /// <summary>Where a row sits in the grid: the grid itself, its body, its fixed header or footer, a group's header or footer.</summary>
    public enum RowLocation
    {
        Main,
        Body,
        FixedHeader,
        FixedFooter,
        GroupHeader,
        GroupFooter,
    }

    /// <summary>How an image fills its area (background images, report header and footer images).</summary>
    public enum ImageStyle
    {
        Stretch,
        Tile,
        AutoFill,
    }

    public enum SortDirection
    {
        None,
        Ascending,
        Descending,
        /// <summary>Sorted ascending, and descending after the next header click (as Ascending is).</summary>
        AscendingThenDescending = Ascending,
    }

    public enum HorizontalAlignment
    {
        Default,
        Left,
        Center,
        Right,
    }

    public enum VerticalAlignment
    {
        Default,
        Top,
        Center,
        Bottom,
        Middle = Center,
    }

    public enum GridScrollBars
    {
        None,
        Horizontal,
        Vertical,
        Both,
        /// <summary>The vertical scroll bar always shows; the horizontal one when needed.</summary>
        ForcedVertical,
    }

    public enum UIVirtualizationMode
    {
        None,
        Rows,
    }

    public enum AutoHeightMode
    {
        None,
        AllContent,
        Minimum,
    }

    public enum ShowFixedColumnSplitter
    {
        Always,
        Never,
        WhenFixedColumnsExist,
    }

    [Flags]
    public enum CellEditorDisplayConditions
    {
        None = 0,
        FocusedCell = 1,
        CurrentRow = 2,
        MouseOverCell = 4,
        MouseOverRow = 8,
        Always = 16,
    }

    /// <summary>When cells with an error description are shown in the error colours.</summary>
    public enum ErrorBehaviors
    {
        None,
        DisplayWhenVisible,
    }

    public enum FeatureID
    {
        /// <summary>Printing, print preview and export (PDF, images) of grid reports.</summary>
        Export2PrintAndPDF,
    }

    public class ColumnAddedEventArgs : EventArgs
    {
        public ColumnAddedEventArgs(Column column)
        {
            Column = column;
        }

        public Column Column { get; }
    }

    public class ColumnRemovedEventArgs : EventArgs
    {
        public ColumnRemovedEventArgs(Column column)
        {
            Column = column;
        }

        public Column Column { get; }
    }

    public delegate void ColumnAddedEventHandler(object sender, ColumnAddedEventArgs e);

    public delegate void ColumnRemovedEventHandler(object sender, ColumnRemovedEventArgs e);

    /// <summary>Raised for each row the grid makes from its data source, before the row is shown.</summary>
    public class AddingDataRowEventArgs : EventArgs
    {
        public AddingDataRowEventArgs(DataRow dataRow)
        {
            DataRow = dataRow;
        }

        public DataRow DataRow { get; }
    }

    public delegate void AddingDataRowEventHandler(object sender, AddingDataRowEventArgs e);

    public class EditLeftEventArgs : EventArgs
    {
        public EditLeftEventArgs(bool commit)
        {
            Commit = commit;
        }

        /// <summary>False when the edit was cancelled and the cell kept its value.</summary>
        public bool Commit { get; }
    }

    public delegate void EditLeftEventHandler(object sender, EditLeftEventArgs e);

    /// <summary>Painting arguments: Graphics is moved so that ClientRectangle starts at 0,0.</summary>
    public class GridPaintEventArgs : EventArgs
    {
        public GridPaintEventArgs(System.Drawing.Graphics graphics, System.Drawing.Rectangle clientRectangle)
        {
            Graphics = graphics;
            ClientRectangle = clientRectangle;
        }

        public System.Drawing.Graphics Graphics { get; }
        public System.Drawing.Rectangle ClientRectangle { get; }
    }

    /// <summary>The grid's licence: no key is made or shipped, so a key can only come from the caller.</summary>
    public static class Licenser
    {
        private static string s_LicenseKey = string.Empty;

        public static string LicenseKey
        {
            get => s_LicenseKey;
            set => s_LicenseKey = value ?? throw new ArgumentNullException(nameof(LicenseKey));
        }

        /// <summary>
        /// No key scheme comes with this build, so there is no key that validates: every feature
        /// behind the licence is refused.
        /// </summary>
        internal static bool IsValid(FeatureID feature)
        {
            return false;
        }
    }
}
