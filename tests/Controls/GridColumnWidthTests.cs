/*
 * Drags a ULXceedGrid column wider while the grid's width rules include one for a field that has
 * no column. Two percentage columns are set up, and a rule for Note is added after the form is
 * shown. Widening Name must still record a positive resize width for that column.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid.Columns;
using Xunit;

namespace UniLock.Tests.Controls
{
    /// <summary>
    /// The list grids' column width rules while the user drags a column wider.
    /// </summary>
    public class GridColumnWidthTests
    {
        [Fact]
        public void DraggingAColumnWorksWhileARuleNamesAFieldTheGridDoesNotShow()
        {
            using (var form = new Form { Width = 600, Height = 300 })
            {
                var grid = new ULXceedGrid { Dock = DockStyle.Fill };
                form.Controls.Add(grid);
                var columns = new ULXceedColumnFactory();
                grid.InitColumnSetups(new List<ULXceedColumn>
                {
                    columns.GetTextColumn("Name", "Navn", global::Xceed.Grid.SortDirection.None, ColumnSizeType.Percentage, 50, 50),
                    columns.GetTextColumn("Info", "Info", global::Xceed.Grid.SortDirection.None, ColumnSizeType.Percentage, 30, 50)
                }, true);
                form.Show();
                // Note is not among the columns passed to InitColumnSetups, so this rule names a
                // field the grid does not show.
                grid.SetAutoColumnWidth("Note", new ColumnWidth { SizeType = ColumnSizeType.Percentage, ResizeColumnWidth = 20, MinWidth = 50 });

                grid.Columns["Name"].Width = grid.Columns["Name"].Width + 20;

                Assert.True(grid.ColumnWidths["Name"].ResizeColumnWidth > 0);
            }
        }
    }
}
