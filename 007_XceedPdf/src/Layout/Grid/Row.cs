/*
 * Holds a grid row's height settings, vertical spacings and its cells. AddCell builds each cell
 * from the owning grid's default spacings, borders, paddings and color, so Grid must be assigned
 * before AddCell is called. DropLayout clears computed heights here and in every cell ahead of a
 * new measure.
 */
namespace Xceed.Pdf.Layout.Grid
{
	public class Row
	{
		private Grid _grid;
		private float _height;
		private bool _heightIsFixed;
		private float _topSpacing;
		private float _bottomSpacing;
		private CellCollection _cells;

		public Row()
		{
			_grid          = null;

			_height        = 0.0f;
			_heightIsFixed = false;

			_topSpacing    = 0.0f;
			_bottomSpacing = 0.0f;

			_cells = new CellCollection();
		}

		public Grid Grid
		{
			get
			{
				return _grid;
			}

			set
			{
				_grid = value;
			}
		} 

		public float Height
		{
			get
			{
				return _height;
			}

			set
			{
				_height = value;
			}
		}

		public bool HeightIsFixed
		{
			get
			{
				return _heightIsFixed;
			}

			set
			{
				_heightIsFixed = value;
			}
		}

		public float TopSpacing
		{
			get
			{
				return _topSpacing;
			}

			set
			{
				_topSpacing = value;
			}
		}

		public float BottomSpacing
		{
			get
			{
				return _bottomSpacing;
			}

			set
			{
				_bottomSpacing = value;
			}
		}

		public CellCollection Cells
		{
			get
			{
				return _cells;
			}
		}

		/// <summary>
		/// Reads _grid's defaults directly, so calling this while Grid is still null throws
		/// NullReferenceException. Note that the new cell's Parent is set to the grid, not to this
		/// row.
		/// </summary>
		public Cell AddCell()
		{
			Cell cell = new Cell();

			cell.Parent = _grid;

			cell.Grid = _grid;

			cell.WidthPercentage = 100.0f;
			cell.Spacings.Value  = _grid.CellSpacings;
			cell.Borders.Value   = _grid.CellBorders;
			cell.Paddings.Value  = _grid.CellPaddings;

			cell.BackColor = _grid.CellColor;

			_cells.Add(cell);

			return cell;
		}

		public void DropLayout()
		{
		  // A fixed height survives the reset; only a computed height goes back to zero.
		  if ( !_heightIsFixed)
		  {
            _height = 0.0f;
		  }

			for (int i = 0, count = _cells.Size; i < count; i++)
			{
				Cell cell = _cells[i];

				cell.DropLayout();
			}
		}
	}
}
