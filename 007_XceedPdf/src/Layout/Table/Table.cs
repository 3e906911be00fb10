/*
 * A table block that lays out rows of cells from top to bottom and draws them. For each row,
 * Measure gives fixed-width cells their own width and shares the remaining width among the others
 * by WidthPercentage. It measures each cell and takes the tallest as the row height unless the
 * row's height is fixed, then stretches every cell to that height and aligns it. Draw clips to the
 * table, paints the background and lets each cell draw itself.
 */
namespace Xceed.Pdf.Layout.Table
{
	public class Table : Block
	{
		private Spacings _cellSpacings;
		private Borders _cellBorders;
		private Paddings _cellPaddings;
		private System.Drawing.Color _cellColor;

		private RowCollection _rows;


		public Table()
		{
			_cellSpacings = new Spacings();
			_cellBorders = new Borders();
			_cellPaddings = new Paddings();
			_cellColor = System.Drawing.Color.Transparent;

			_rows = new RowCollection();
		}


		public Spacings CellSpacings
		{
			get
			{
				return _cellSpacings;
			}
		}


		public Borders CellBorders
		{
			get
			{
				return _cellBorders;
			}
		}


		public Paddings CellPaddings
		{
			get
			{
				return _cellPaddings;
			}
		}


		public System.Drawing.Color CellColor
		{
			get
			{
				return _cellColor;
			}
			set
			{
				_cellColor = value;
			}
		}


		public RowCollection Rows
		{
			get
			{
				return _rows;
			}
		}


		public Row AddRow()
		{
			Row row = new Row();

			row.Table = this;

			_rows.Add( row );

			return row;
		}


		// Block

		public override void Draw( Graphics graphics )
		{
			Xceed.Pdf.Utils.GraphicsState state = graphics.State;


			System.Drawing.PointF point = this.ClientToView( 0.0F, 0.0F );
			float left = point.X;
			float top = point.Y;

			graphics.SaveClip( left, top, _width, _height );

			DrawBackground( graphics, left, top, _width, _height, _backColor );

			for( int i = 0, n = _rows.Size; i < n; i++ )
			{
				Row row = _rows[ i ];

				CellCollection cells = row.Cells;
				for( int j = 0, m = cells.Size; j < m; j++ )
				{
					Cell cell = cells[ j ];
					cell.Draw( graphics );
				}
			}

			// The borders are drawn after the cells, so they are painted over them.
			DrawBorders( graphics, left, top, _width, _height, _borders );

			graphics.RestoreClip();

			graphics.State = state;
		}


		public override void Measure( Graphics graphics )
		{
			float left = 0.0F;
			// Half of each border width plus the padding is kept clear inside the table's edges.
			float top = _borders.Top.Width / 2.0F + _paddings.Top;
			float width = _width - ( _borders.Left.Width / 2.0F ) - ( _borders.Right.Width / 2.0F ) - _paddings.Left - _paddings.Right;

			float h = 0.0F;

			for( int i = 0, n = _rows.Size; i < n; i++ )
			{
				Row row = _rows[ i ];
				CellCollection cells = row.Cells;

				left = _borders.Left.Width / 2.0F + _paddings.Left;
				top += row.TopSpacing;


				float spacingsWidth = 0.0F;
				float percent = 0.0F;
				float rowHeight = 0.0F;
				for( int j = 0, m = cells.Size; j < m; j++ )
				{
					Cell cell = cells[ j ];

					spacingsWidth += cell.Spacings.Left + cell.Spacings.Right;
					if( cell.WidthIsFixed )
						spacingsWidth += cell.Width;
					else
						percent += cell.WidthPercentage;
				}
				// Spacings and fixed widths come off first, and the flexible cells share the rest
				// by percentage. Example: 200 of content width, three cells with 2 spacing per
				// side and one cell fixed at 50 leave 200 - 12 - 50 = 138, so the two cells at 100
				// get 69 each. With no percentage the divisor falls back to 100, which avoids
				// dividing by zero.
				float freeWidth = width - spacingsWidth;
				if( freeWidth < 0.0F )
					freeWidth = 0.0F;

				if( percent <= 0.0F )
					percent = 100.0F;

				for( int j = 0, m = cells.Size; j < m; j++ )
				{
					Cell cell = cells[ j ];

					left += cell.Spacings.Left;

					cell.Left = left;
					cell.Top = top + cell.Spacings.Top;

					if( !cell.WidthIsFixed )
						cell.Width = ( freeWidth / percent ) * cell.WidthPercentage;

					cell.Measure( graphics );

					h = ( cell.Height + cell.Spacings.Top + cell.Spacings.Bottom );
					if( h > rowHeight )
						rowHeight = h;

					left += ( cell.Width + cell.Spacings.Right );
				}

				// A fixed row keeps its own height even when a cell measured taller.
				if( row.HeightIsFixed )
				{
					rowHeight = row.Height;
				}
				else
				{
					row.Height = rowHeight;
				}

				// This runs only once the row height is known, so every cell fills the row minus
				// its own vertical spacings before Align is called.
				for( int j = 0, m = cells.Size; j < m; j++ )
				{
					Cell cell = cells[ j ];

					cell.Height = rowHeight - cell.Spacings.Top - cell.Spacings.Bottom;
					cell.Align();
				}

				top += ( row.Height + row.BottomSpacing );
			}

			top += ( _borders.Bottom.Width / 2.0F + _paddings.Bottom );

			if( !_heightIsFixed )
				_height = top;
		}


		public override void DropLayout()
		{
			for( int i = 0, n = _rows.Size; i < n; i++ )
			{
				Row row = _rows[ i ];

				row.DropLayout();
			}

			base.DropLayout();
		}
	}
}
