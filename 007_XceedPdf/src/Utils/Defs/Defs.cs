namespace Xceed.Pdf.Utils.Defs
{
	/// <summary>
	/// Order of the two bytes of a char when chars are read or written as bytes; the Only values
	/// keep one byte per char.
	/// </summary>
	public enum ByteOrder
	{
		HighFirst,
		LowFirst,
		HighOnly,
		LowOnly
	}

	/// <summary>
	/// Dash pattern of stroked lines: the on/off lengths of the PDF dash array and its phase. The
	/// named patterns follow the GDI+ dash styles (lengths in points); Solid has an empty array.
	/// </summary>
	public class PenStyle
	{
		public static readonly PenStyle Solid = new PenStyle( new float[ 0 ], 0 );
		public static readonly PenStyle Dash = new PenStyle( new float[] { 3, 1 }, 0 );
		public static readonly PenStyle Dot = new PenStyle( new float[] { 1, 1 }, 0 );
		public static readonly PenStyle DashDot = new PenStyle( new float[] { 3, 1, 1, 1 }, 0 );
		public static readonly PenStyle DashDotDot = new PenStyle( new float[] { 3, 1, 1, 1, 1, 1 }, 0 );

		private float[] _pattern;
		private float _phase;

		public PenStyle( float[] pattern, float phase )
		{
			_pattern = pattern != null ? pattern : new float[ 0 ];
			_phase = phase;
		}

		public float[] Pattern
		{
			get { return _pattern; }
		}

		public float Phase
		{
			get { return _phase; }
		}
	}
}
