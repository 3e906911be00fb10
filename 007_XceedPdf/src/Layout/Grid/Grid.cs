/*
 * Lays out and paints cells arranged in rows over a shared set of columns. Measure first turns the
 * column settings into widths. It then walks the rows top to bottom, placing each cell at the next
 * free column and sizing it across its column span. A SpanManager lets later rows skip columns
 * held by multi-row cells and stretch those cells to meet the rows. Draw only paints what Measure
 * positioned.
 */
using System.Drawing;
using Xceed.Pdf.Layout.Grid;

namespace Xceed.Pdf.Layout.Grid
{
  public class Grid : Block
  {
    private Spacings _cellSpacings;
    private Borders _cellBorders;
    private Paddings _cellPaddings;
    private Color _cellColor;
    private ColumnCollection _columns;
    private RowCollection _rows;

    
    public Grid()
    {
      _cellSpacings = new Spacings();
      _cellBorders = new Borders();
      _cellPaddings = new Paddings();
      _cellColor = Color.Transparent;
      _columns = new ColumnCollection();
      _rows = new RowCollection();
    }


    public Spacings CellSpacings
    {
      get { return _cellSpacings; }
    }


    public Borders CellBorders
    {
      get { return _cellBorders; }
    }


    public Paddings CellPaddings
    {
      get { return _cellPaddings; }
    }


    public Color CellColor
    {
      get { return _cellColor; }
      set { _cellColor = value; }
    }


    public ColumnCollection Columns
    {
      get { return _columns; }
    }


    public RowCollection Rows
    {
      get { return _rows; }
    }


    public Column AddColumn()
    {
      Column column = new Column();
      column.Grid = this;
      _columns.Add(column);
      return column;
    }


    public Row AddRow()
    {
      Row row = new Row();
      row.Grid = this;
      _rows.Add(row);
      return row;
    }


    /// <summary>
    /// Paints the background, then every cell of every row, then the borders last so they lie over
    /// cell content; the clip and graphics state saved first are restored at the end.
    /// </summary>
    public override void Draw(Graphics graphics)
    {
      Utils.GraphicsState backupState = graphics.State;

      PointF offset = ClientToView(0, 0);
      float left = offset.X;
      float top = offset.Y;
      graphics.SaveClip(left, top, _width, _height);

      Block.DrawBackground(graphics, left, top, _width, _height, _backColor);

      for(int rowIndex = 0, rowCount = _rows.Size; rowIndex < rowCount; rowIndex++)
      {
        Row row = _rows[rowIndex];
        CellCollection cells = row.Cells;
        for(int cellIndex = 0, cellCount = cells.Size; cellIndex < cellCount; cellIndex++)
        {
          Cell cell = cells[cellIndex];
          cell.Draw(graphics);
        }
      }

			Block.DrawBorders(graphics, left, top, _width, _height, _borders);
      
      graphics.RestoreClip();
      graphics.State = backupState;
    }


    public override void Measure(Graphics graphics)
    {
			float dx;
			float dy = _borders.Top.Width/2 + _paddings.Top;
      float availableWidth = _width - _borders.Left.Width/2 - _borders.Right.Width/2 - _paddings.Left - _paddings.Right;
      float blockHeight = 0;
      Column column = null;
      float totalWidthFixed = 0;
      float totalWidthPercentage = 0;
      float resultingWidthFixed = 0;
      int columnIndex;
      int columnCount = _columns.Size;

      // Initialize totalWidth and totalPercentage
      for(columnIndex = 0; columnIndex < columnCount; columnIndex++)
      {
        column = _columns[columnIndex];
        // Each column's side spacings count as fixed space whether or not its width is fixed.
        totalWidthFixed += column.LeftSpacing + column.RightSpacing;
        if(column.WidthIsFixed)
        {
          totalWidthFixed += column.Width;
        }
        else
        {
          totalWidthPercentage += column.WidthPercentage;
        }
      }

      // Recalculate sizes taking into account percentage values and available width
      resultingWidthFixed = availableWidth - totalWidthFixed;
      if(resultingWidthFixed < 0) resultingWidthFixed = 0;

      // Flexible columns share the leftover width in proportion to their percentages: 390 left
      // with 25 and 75 gives 97.5 and 292.5, and 30 with 30 still splits it evenly. Using 100 for
      // a zero total only avoids dividing by zero; all-zero percentages still give zero widths.
      if(totalWidthPercentage <= 0)
      {
        totalWidthPercentage = 100;
      }

      for(columnIndex = 0; columnIndex < columnCount; columnIndex++)
      {
        column = _columns[columnIndex];
        if(!column.WidthIsFixed)
        {
          column.Width = resultingWidthFixed/totalWidthPercentage * column.WidthPercentage;
        }
      }

      // Per column it keeps the covering cell and a counter set from that cell's RowSpan; a
      // positive counter marks the column as taken.
      SpanManager spanManager = new SpanManager(columnCount);

      for(int rowIndex = 0, rowCount = _rows.Size; rowIndex < rowCount; rowIndex++)
			{
				Row row = _rows[rowIndex];
				CellCollection cells = row.Cells;
        // Taken before this row's cells are registered, so it reflects spans set by earlier rows.
        CellCollection activeCells = spanManager.ActiveCells();

				dx = _borders.Left.Width/2 + _paddings.Left;
				dy += row.TopSpacing;
        float rowHeight = 0;

        columnIndex = 0;
        int cellCount = cells.Size;
        // Stops when cells or columns run out, so cells past the last free column get no position
        // or size.
        for(int cellIndex = 0; (columnIndex < columnCount) && (cellIndex < cellCount); cellIndex++)
        {
          // Starts at 1 to enter the loop. Each taken column is stepped over with its width and
          // both spacings, leaving columnIndex on the first free column.
          int skip = 1;
          while(skip > 0 && columnIndex < columnCount)
          {
            column = _columns[columnIndex];
            skip = spanManager[columnIndex].SkipCounter;
            if(skip > 0)
            {
              dx += column.LeftSpacing + column.Width + column.RightSpacing;
              columnIndex++;
            }
          }

          Cell cell = cells[cellIndex];
          int colSpan = cell.ColSpan;
          int rowSpan = cell.RowSpan;
          float cellWidth = 0;

          // A span running past the last column is cut at the grid edge. The width covers the gaps
          // inside the span: columns 100 and 50 with spacing 4 per side give 100+4+4+50 = 158,
          // while dx moves only past the first left spacing.
          for(int colSpanIndex = 0; (colSpanIndex < colSpan) && (columnIndex < columnCount); columnIndex++, colSpanIndex++)
          {
					  column = _columns[columnIndex];
            spanManager[columnIndex].SkipCounter = rowSpan;
            spanManager[columnIndex].Cell = cell;

            if(colSpanIndex == 0)
            {
					    dx += column.LeftSpacing;
            }

            cellWidth += column.Width;
            if(colSpanIndex < colSpan - 1)
            {
              cellWidth += column.RightSpacing;
            }

            if(colSpanIndex > 0)
            {
              cellWidth += column.LeftSpacing;
            }
          }

          dx += cell.Spacings.Left;
					cell.Left = dx;
          cell.Top = dy + cell.Spacings.Top;
          cell.Width = cellWidth - cell.Spacings.Left - cell.Spacings.Right;
					cell.Measure(graphics);

          blockHeight = cell.Height + cell.Spacings.Top + cell.Spacings.Bottom;
          if(rowSpan == 1 && rowHeight < blockHeight)
          {
            rowHeight = blockHeight;
          }

				  // column is the last one the span covered, so its right spacing closes the
				  // cell's slot.
				  dx += cell.Width + cell.Spacings.Right + column.RightSpacing;
        }

        if(row.HeightIsFixed)
        {
          rowHeight = row.Height;
        }
        else
        {
          row.Height = rowHeight;
        }

        // Find the height of the cells that end on this row
        cellCount = activeCells.Size;
        float maxRawHeight = dy + rowHeight;
        // A fixed row height is kept; spanning cells that reach further are then resized below to
        // end at the row bottom.
        if(!row.HeightIsFixed)
        {
          for(int cellIndex = 0; cellIndex < cellCount; cellIndex++)
          {
            Cell cell = activeCells[cellIndex];
            float cellRawHeight = cell.Top + cell.Height + cell.Spacings.Bottom;

            if(maxRawHeight < cellRawHeight)
            {
              maxRawHeight = cellRawHeight;
            }
          }
        }

        // Adjust the height of the cells that end on this row
        for(int cellIndex = 0; cellIndex < cellCount; cellIndex++)
        {
          Cell cell = activeCells[cellIndex];
          cell.Height = maxRawHeight - cell.Top - cell.Spacings.Bottom;
          cell.Align();
        }

        // rowHeight now includes growth from spanning cells, and this row's single-row cells are
        // stretched to it so the row's cells share one bottom edge.
        rowHeight = maxRawHeight - dy;

        // Adjust the height of the cells that end on next row if any
        if(rowHeight > 0)
        {
          cellCount = cells.Size;
          for(int cellIndex = 0; cellIndex < cellCount; cellIndex++)
          {
            Cell cell = cells[cellIndex];
            if(cell.RowSpan == 1)
            {
              cell.Height = rowHeight - cell.Spacings.Top - cell.Spacings.Bottom;
              cell.Align();
            }
          }
          row.Height = rowHeight;
        }

        spanManager.Next();
        
				dy += row.Height + row.BottomSpacing;
			}
			
			// The height includes half the top and bottom border widths and both paddings, the
			// same inset the first row started from.
			dy += _borders.Bottom.Width/2 + _paddings.Bottom;

      if(!_heightIsFixed)
      {
        _height = dy;
      }
    }


    public override void DropLayout()
    {
			for(int columnIndex = 0, columnCount = _columns.Size; columnIndex < columnCount; columnIndex++)
      {
        Column column = _columns[columnIndex];
        column.DropLayout();
      }

			for(int rowIndex = 0, rowCount = _rows.Size; rowIndex < rowCount; rowIndex++)
			{
				Row row = _rows[rowIndex];
				row.DropLayout();
			}

      base.DropLayout();
		}
  }
}
