/*
 * A table row that holds its cells, its height and the spacing above and below it. AddCell builds
 * each cell from the owning table's cell defaults, so Table must be set first, as Table.AddRow
 * does. DropLayout clears the measured height unless it is fixed, and then calls DropLayout on
 * every cell.
 */
namespace Xceed.Pdf.Layout.Table
{
	public class Row
	{
		private Table _table;
		private float _height;
		private bool _heightIsFixed;
		private float _topSpacing;
		private float _bottomSpacing;
		private CellCollection _cells;


		public Row()
		{
			_table = null;
			_height = 0.0F;
			_heightIsFixed = false;
			_topSpacing = 0.0F;
			_bottomSpacing = 0.0F;
			_cells = new CellCollection();
		}


		public Table Table
		{
			get
			{
				return _table;
			}
			set
			{
				_table = value;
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


		public Cell AddCell()
		{
			Cell cell = new Cell();

			cell.Parent = _table;
			cell.Table = _table;

			// With every cell at 100, Table.Measure splits the row's free width equally. Example:
			// three such cells give a divisor of 300, so each gets a third.
			cell.WidthPercentage = 100.0F;

			cell.Spacings.Value = _table.CellSpacings;

			cell.Borders.Value = _table.CellBorders;
			cell.Paddings.Value = _table.CellPaddings;
			cell.BackColor = _table.CellColor;

			_cells.Add( cell );

			return cell;
		}


		public void DropLayout()
		{
			if( !_heightIsFixed )
				_height = 0.0F;

			for( int i = 0, n = _cells.Size; i < n; i++ )
			{
				Cell cell = _cells[ i ];

				cell.DropLayout();
			}
		}
	}
}
