/*
 * Builds preconfigured ULXceedColumn instances for icon, text, check box and hidden columns. Each
 * method first fills a ColumnWidth object and then sets the matching Xceed column properties, so
 * the two width descriptions agree. The public text method forwards to a private overload that
 * also takes a read-only flag, and always passes true for it.
 */
using System;
using System.Drawing;
using Xceed.Grid;


namespace Syvoto.UniLock.Common.UnilockControls.XceedGrid.Columns
{
    public class ULXceedColumnFactory : IULXceedColumnFactory
    {
        /// <summary>
        /// Icon columns hold Image values and have no title. Equal minimum and maximum widths lock
        /// them at 19 wide. A visibleIndex of -1 or less leaves the grid's own column order in
        /// place.
        /// </summary>
        public ULXceedColumn GetIconColumn(string fieldName, int visibleIndex = -1)
        {
            ColumnWidth columnWidth = new ColumnWidth
            {
                SizeType = ColumnSizeType.PixelsFixed,
                ResizeColumnWidth = 19,
                MinWidth = 19
            };

            ULXceedColumn iconColumn = new ULXceedColumn(fieldName, typeof(Image), columnWidth)
            {
                Title = string.Empty,
                MinWidth = 19,
                MaxWidth = 19,
                ReadOnly = true
            };

            if (visibleIndex > -1)
                iconColumn.VisibleIndex = visibleIndex;

            return iconColumn;
        }

        /// <summary>
        /// With all defaults, a text column gets a fixed size type, a resize width of 0, a minimum
        /// width of 50 and the default sort direction. It is always read-only.
        /// </summary>
        public ULXceedColumn GetTextColumn(string fieldName, string title, SortDirection sortDirection = default(SortDirection),
            ColumnSizeType sizeType = ColumnSizeType.PixelsFixed, double resizeColumnWidth = 0,
            int minWidth = 50, int visibleIndex = -1)
        {
            return GetTextColumn(fieldName, title, true, sortDirection, sizeType, resizeColumnWidth, minWidth, visibleIndex);
        }

        /// <summary>
        /// Check box columns hold bool values, are editable and are fixed. minWidth sets both the
        /// resize width and the minimum width, so 50 gives 50 and 50.
        /// </summary>
        public ULXceedColumn GetCheckBoxColumn(string fieldName, string title, int minWidth = 50)
        {
            ColumnWidth columnWidth = new ColumnWidth
            {
                SizeType = ColumnSizeType.PixelsFixed,
                ResizeColumnWidth = minWidth,
                MinWidth = minWidth
            };

            ULXceedColumn checkBoxColumn = new ULXceedColumn(fieldName, typeof(bool), columnWidth)
            {
                Title = title,
                Fixed = true,
                ReadOnly = false
            };

            return checkBoxColumn;
        }

        /// <summary>
        /// Hidden columns keep the field in the grid with zero widths and Visible set to false, so
        /// the field exists but is not shown.
        /// </summary>
        public ULXceedColumn GetHiddenColumn(string fieldName, Type type)
        {
            ColumnWidth columnWidth = new ColumnWidth
            {
                SizeType = ColumnSizeType.PixelsFixed,
                ResizeColumnWidth = 0,
                MinWidth = 0
            };

            return new ULXceedColumn(fieldName, type, columnWidth)
            {
                Title = string.Empty,
                MinWidth = 0,
                MaxWidth = 0,
                ReadOnly = true,
                Visible = false
            };
        }

        /// <summary>
        /// Unlike the icon column, this sets no MaxWidth. The same minWidth goes into both
        /// ColumnWidth and the Xceed column.
        /// </summary>
        private ULXceedColumn GetTextColumn(string fieldName, string title, bool readOnly, SortDirection sortDirection,
            ColumnSizeType sizeType, double resizeColumnWidth, int minWidth, int visibleIndex)
        {
            ColumnWidth columnWidth = new ColumnWidth
            {
                SizeType = sizeType,
                ResizeColumnWidth = resizeColumnWidth,
                MinWidth = minWidth
            };

            ULXceedColumn textColumn = new ULXceedColumn(fieldName, typeof(String), columnWidth)
            {
                Title = title,
                SortDirection = sortDirection,
                MinWidth = minWidth,
                ReadOnly = readOnly
            };

            // Same rule as for icon columns: only a non-negative index overrides the grid's column
            // order.
            if (visibleIndex > -1)
                textColumn.VisibleIndex = visibleIndex;

            return textColumn;
        }
    }
}
