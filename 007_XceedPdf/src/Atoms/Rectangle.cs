/*
 * Writes a RectangleF as a bracketed array of four numbers: left, top, right and bottom.
 */
using SysDrawing = System.Drawing;
using Xceed.Pdf.Utils;

namespace Xceed.Pdf.Atoms
{
	public class Rectangle : Atom
	{
		#region data-members

		private SysDrawing.RectangleF			_bounds;
		
		#endregion

		#region construtors and destructor

		public Rectangle() :
			this( new SysDrawing.RectangleF( 0, 0, 0, 0 ) )
		{
		}

		public Rectangle( float left, float top, float width, float height ) :
			this( new SysDrawing.RectangleF( left, top, width, height ) )
		{
		}

		public Rectangle( SysDrawing.RectangleF bounds )
		{
			_bounds = bounds;
		}

		#endregion

		#region public functions

		public SysDrawing.RectangleF Bounds
		{
			get
			{
				return _bounds;
			}
			set
			{
				_bounds = value;
			}
		}

		/// <summary>
		/// RectangleF derives Right as left + width and Bottom as top + height. Bounds of 10, 20,
		/// 100 and 50 therefore write the values 10, 20, 110 and 70.
		/// </summary>
		public override void Write( IOutputStream stream )
		{
			stream.Write( "[ " );
			stream.Write( _bounds.Left );
			stream.Write( " " );
			stream.Write( _bounds.Top );
			stream.Write( " " );
			stream.Write( _bounds.Right );
			stream.Write( " " );
			stream.Write( _bounds.Bottom );
			stream.Write( " ]" );
		}

		#endregion

		#region protected functions
		#endregion

		#region private functions
		#endregion
	}
}
