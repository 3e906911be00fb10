/*
 * Contract for building grid columns. Each call takes the bound field name and returns a
 * ULXceedColumn: an icon column, a text column with title, sort direction, size type and widths, a
 * checkbox column with title and minimum width, or a hidden column of a given value type.
 */
using System;

namespace Syvoto.UniLock.Common.UnilockControls.XceedGrid.Columns
{
    public interface IULXceedColumnFactory
    {
        ULXceedColumn GetIconColumn(string fieldName, int visibleIndex = -1);

        ULXceedColumn GetTextColumn(string fieldName, string title, Xceed.Grid.SortDirection sortDirection = Xceed.Grid.SortDirection.None, ColumnSizeType sizeType = ColumnSizeType.PixelsFixed, double resizeColumnWidth = 0, int minWidth = 50, int visibleIndex = -1);

        ULXceedColumn GetCheckBoxColumn(string fieldName, string title, int minWidth = 50);

        ULXceedColumn GetHiddenColumn(string fieldName, Type type);
    }
}
