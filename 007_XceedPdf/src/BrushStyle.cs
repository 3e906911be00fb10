/*
 * Builds the fixed 8 x 8 hatch tiles once, when the class is first used: each style runs a
 * per-cell rule over every x, y and stores the result row by row. Rules that answer true or false
 * give only 0 and 1; Sphere alone uses the halfway value 2. The PercentNN tiles compare each
 * cell's Bayer entry with a threshold scaled from a percentage to a count out of 64.
 */
using System;

namespace Xceed.Pdf
{
	/// <summary>
	/// The 8 x 8 tile of a hatch brush, as Document builds its tiling pattern from it: Pattern holds
	/// Width x Height values row by row, 0 for the background colour, 1 for the foreground and 2
	/// for the colour halfway between them. The PercentNN tiles spread NN percent foreground pixels
	/// by ordered (Bayer) dithering.
	/// </summary>
	public class BrushStyle
	{
		private static readonly int[] Bayer =
		{
			 0, 32,  8, 40,  2, 34, 10, 42,
			48, 16, 56, 24, 50, 18, 58, 26,
			12, 44,  4, 36, 14, 46,  6, 38,
			60, 28, 52, 20, 62, 30, 54, 22,
			 3, 35, 11, 43,  1, 33,  9, 41,
			51, 19, 59, 27, 49, 17, 57, 25,
			15, 47,  7, 39, 13, 45,  5, 37,
			63, 31, 55, 23, 61, 29, 53, 21
		};

		public static readonly BrushStyle Horizontal = new BrushStyle( ( x, y ) => y == 0 );
		public static readonly BrushStyle Vertical = new BrushStyle( ( x, y ) => x == 0 );
		public static readonly BrushStyle ForwardDiagonal = new BrushStyle( ( x, y ) => x == y );
		public static readonly BrushStyle BackwardDiagonal = new BrushStyle( ( x, y ) => x == 7 - y );
		public static readonly BrushStyle Cross = new BrushStyle( ( x, y ) => x == 0 || y == 0 );
		public static readonly BrushStyle DiagonalCross = new BrushStyle( ( x, y ) => x == y || x == 7 - y );
		public static readonly BrushStyle HorizontalBrick = new BrushStyle( ( x, y ) => y == 0 || y == 4 || ( y < 4 ? x == 0 : x == 4 ) );
		public static readonly BrushStyle DiagonalBrick = new BrushStyle( ( x, y ) => x == 7 - y || ( y >= 4 && x == y - 4 ) );
		public static readonly BrushStyle Divot = new BrushStyle( ( x, y ) => ( y == 1 && x == 2 ) || ( y == 2 && x == 3 ) || ( y == 3 && x == 2 ) || ( y == 5 && x == 6 ) || ( y == 6 && x == 7 ) || ( y == 7 && x == 6 ) );
		/// <summary>
		/// Keeps cells whose doubled distances from the centre 3.5, 3.5 along x and along y add up
		/// to 8; for x = 0 that leaves |2y - 7| = 1, so y = 3 or 4.
		/// </summary>
		public static readonly BrushStyle OutlinedDiamond = new BrushStyle( ( x, y ) => Math.Abs( 2 * x - 7 ) + Math.Abs( 2 * y - 7 ) == 8 );
		public static readonly BrushStyle SolidDiamond = new BrushStyle( ( x, y ) => Math.Abs( 2 * x - 7 ) + Math.Abs( 2 * y - 7 ) <= 8 );
		public static readonly BrushStyle Shingle = new BrushStyle( ( x, y ) => y == 7 - x / 2 || ( x == 0 && y < 4 ) );
		public static readonly BrushStyle Trellis = new BrushStyle( ( x, y ) => y % 2 == 0 && ( x + y ) % 4 < 2 );
		/// <summary>
		/// Math.Round rounds halves to even: at x = 2 the sine is 1 and 1.5 rounds to 2, giving y =
		/// 5; at x = 6 it gives y = 1; at x = 1, 1.06 rounds to 1, giving y = 4.
		/// </summary>
		public static readonly BrushStyle Wave = new BrushStyle( ( x, y ) => y == 3 + ( int ) Math.Round( 1.5 * Math.Sin( Math.PI * x / 4 ) ) );
		public static readonly BrushStyle Weave = new BrushStyle( ( x, y ) => ( x + y ) % 8 == 0 || ( ( x - y + 8 ) % 8 == 4 && x % 4 < 2 ) );
		public static readonly BrushStyle ZigZag = new BrushStyle( ( x, y ) => y == ( x < 4 ? x : 7 - x ) );
		public static readonly BrushStyle Sphere = new BrushStyle( SphereValue );
		public static readonly BrushStyle Percent05 = Percent( 5 );
		public static readonly BrushStyle Percent10 = Percent( 10 );
		public static readonly BrushStyle Percent20 = Percent( 20 );
		public static readonly BrushStyle Percent25 = Percent( 25 );
		public static readonly BrushStyle Percent30 = Percent( 30 );
		public static readonly BrushStyle Percent40 = Percent( 40 );
		public static readonly BrushStyle Percent50 = Percent( 50 );
		public static readonly BrushStyle Percent60 = Percent( 60 );
		public static readonly BrushStyle Percent70 = Percent( 70 );
		public static readonly BrushStyle Percent75 = Percent( 75 );
		public static readonly BrushStyle Percent80 = Percent( 80 );
		public static readonly BrushStyle Percent90 = Percent( 90 );

		private byte[] _pattern;

		/// <summary>
		/// Foreground cells become 1 and all others 0, so these tiles never hold the halfway value.
		/// </summary>
		private BrushStyle( Func<int, int, bool> foreground )
			: this( ( x, y ) => foreground( x, y ) ? ( byte ) 1 : ( byte ) 0 )
		{
		}

		private BrushStyle( Func<int, int, byte> value )
		{
			_pattern = new byte[ Width * Height ];
			for( int y = 0; y < Height; y++ )
				for( int x = 0; x < Width; x++ )
					_pattern[ y * Width + x ] = value( x, y );
		}

		private static BrushStyle Percent( int percent )
		{
			// Integer arithmetic truncates the threshold: Percent(25) gives 1600 / 100 = 16 and
			// Percent(5) gives 320 / 100 = 3, and a cell is foreground when its table entry is
			// below that threshold.
			return new BrushStyle( ( x, y ) => Bayer[ y * 8 + x ] < percent * 64 / 100 );
		}

		// A shaded ball: foreground inside, the halfway colour on its rim.
		private static byte SphereValue( int x, int y )
		{
			// Squared distance from the tile centre: cell 3, 3 gives 0.5 (foreground), 1, 3 gives
			// 6.5 (still foreground), 0, 3 gives 12.5 (rim) and corner 0, 0 gives 24.5
			// (background).
			double d = ( x - 3.5 ) * ( x - 3.5 ) + ( y - 3.5 ) * ( y - 3.5 );
			return d <= 6.5 ? ( byte ) 1 : d <= 12.5 ? ( byte ) 2 : ( byte ) 0;
		}

		public int Width
		{
			get { return 8; }
		}

		public int Height
		{
			get { return 8; }
		}

		/// <summary>
		/// Returns the stored array itself, so a change to it changes the tile for every user of
		/// that shared style.
		/// </summary>
		public byte[] Pattern
		{
			get { return _pattern; }
		}
	}
}
